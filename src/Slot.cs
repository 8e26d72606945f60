using UnityEngine;

/// <summary>A BaseSlot whose object is a TObj made from a TData.</summary>
public class Slot<TObj, TData> : BaseSlot where TObj : BaseObj where TData : struct
{
    public new TObj Obj { get { return base.Obj as TObj; } }

    public virtual void AddObj(TData d, GameObject parent = null)
    {
        base.AddObj(d, parent);
    }

    /// <summary>The dragged object was released over col; by default it goes back into this slot.</summary>
    protected virtual void ReleaseItem(TObj it, Collider col)
    {
        it.transform.parent = cachedTransform;
        it.transform.localPosition = ObjPosition;
        base.Obj = it;
        GetDragging = null;
    }

    void OnPress(bool pressed)
    {
        if (!pressed && GetDragging != null)
            ReleaseItem(GetDragging.GetComponent<TObj>(), UICamera.lastHit.collider);
    }
}
