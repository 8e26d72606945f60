using UnityEngine;

/// <summary>
/// The world map's screen: the clipping panel and the map that scrolls in it.
/// </summary>
public class ScreenAuto : MonoBehaviour
{
    public UIPanel panelMap;
    public Transform map;

    public void MapPosChange(Vector3 pos)
    {
        map.localPosition = pos;
    }
}
