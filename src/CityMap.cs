using UnityEngine;

/// <summary>
/// The town's tile grid in "City/CityEvent" space.
/// </summary>
public static class CityMap
{
    /// <summary>
    /// Depth follows height: what stands lower on the map is drawn in front.
    /// </summary>
    public static Vector3 AdjustZ(Vector3 pos)
    {
        pos.z = pos.y * 0.1f;
        return pos;
    }
}
