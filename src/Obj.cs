using System;

/// <summary>A slot object holding one struct of type T.</summary>
public class Obj<T> : BaseObj where T : struct
{
    protected T mData;
    public T Data { get { return mData; } }

    public virtual void Init(T d)
    {
        mData = d;
        base.Init(d);
    }

    public override void Init(ValueType d)
    {
        Init((T)d);
    }
}
