using System;

/// <summary>A slot of the reward and package lists, told when it has been created.</summary>
public class MSlot : BaseSlot
{
    public delegate void DelegateCreated(MSlot slot);

    public void AddObj(object data)
    {
        AddObj((ValueType)data, null);
    }
}
