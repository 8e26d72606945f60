using System;
using UnityEngine;

/// <summary>
/// A list cell holding one object made from a value (the prefab strObj names). With MvToggle set
/// to OnLongpressed a long press lifts the object into the shared sub panel (Unit.goTemp) to be
/// dragged; releasing drops it (see Slot).
/// </summary>
public class BaseSlot : Unit
{
    public MoveToggle MvToggle = MoveToggle.None;
    public bool bActivate;
    public Vector3 ObjPosition = Vector3.zero;
    protected UIDragObject dragObj;

    public BaseObj Obj { get; protected set; }

    public virtual string strObj { get { return null; } }

    /// <summary>Gives d to the object, making it first under parent (this slot when null).</summary>
    public virtual BaseObj AddObj(ValueType d, GameObject parent)
    {
        if (parent == null)
            parent = gameObject;
        if (Obj == null || Obj.transform.parent != parent.transform)
        {
            RemoveObj(null);
            GameObject go = AssetBundleLoader.AddChild(strObj, parent);
            go.transform.localPosition = ObjPosition;
            Obj = go.GetComponent<BaseObj>();
        }
        Obj.Init(d);
        return Obj;
    }

    /// <summary>Destroys go, or this slot's object when go is null.</summary>
    public virtual void RemoveObj(GameObject go)
    {
        if (go == null && Obj != null)
            go = Obj.gameObject;
        if (Obj != null && go == Obj.gameObject)
            Obj = null;
        Destroy(go);
    }

    protected virtual void OnClick()
    {
        if (bActivate)
            Toggle(true);
    }

    protected virtual void OnLongpress()
    {
        if (MvToggle != MoveToggle.OnLongpressed || Obj == null)
            return;
        CreateSubPanel(cachedTransform.parent.gameObject);
        Obj.transform.parent = goTemp.transform;
        if (dragObj != null)
            dragObj.target = Obj.transform;
        GetDragging = Obj.gameObject;
        Obj = null;
    }
}
