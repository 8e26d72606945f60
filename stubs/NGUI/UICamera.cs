// Replacement for NGUI 2.x's UICamera: turns a touch on a collider into NGUI's events (the host names the object touched).
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static RaycastHit lastHit;
    public static Camera currentCamera;
    static GameObject mSel;

    // The object that received OnSelect(true) last; changing it tells the old one OnSelect(false).
    public static GameObject selectedObject
    {
        get { return mSel; }
        set
        {
            if (mSel == value) return;
            if (mSel != null) Notify(mSel, "OnSelect", false);
            mSel = value;
            if (mSel != null) Notify(mSel, "OnSelect", true);
        }
    }

    void Awake()
    {
        currentCamera = GetComponent<Camera>();
    }

    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    // Stand-in API for the host: a touch pressed and released on go. Only an active object with an
    // enabled collider is hit; it gets OnPress(true), OnSelect(true), OnPress(false) and OnClick.
    public static void Click(GameObject go)
    {
        Collider col = go != null && go.activeInHierarchy ? go.GetComponent<Collider>() : null;
        if (col == null || !col.enabled) return;
        lastHit = new RaycastHit { collider = col };
        Notify(go, "OnPress", true);
        selectedObject = go;
        Notify(go, "OnPress", false);
        Notify(go, "OnClick", null);
    }
}
