using System;

/// <summary>
/// The tasks the player holds, by task id.
/// </summary>
public class TASKS
{
    public static XMap<int, ValueType> m_taskData = new XMap<int, ValueType>();
}
