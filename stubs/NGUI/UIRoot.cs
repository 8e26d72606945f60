// Replacement for NGUI 2.x's UIRoot: the root of the UI, scaled each frame so that the screen height
// it is laid out for spans the camera's view (2 units high).
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;

    void Update()
    {
        float size = 2f / manualHeight;
        transform.localScale = new Vector3(size, size, size);
    }
}
