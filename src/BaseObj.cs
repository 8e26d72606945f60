using System;
using UnityEngine;

/// <summary>An object that sits in a slot (an item, a skill, a team member): the value it shows.</summary>
public class BaseObj : MonoBehaviour
{
    ValueType mVal;
    public ValueType Val { get { return mVal; } }

    public virtual void Init(ValueType d)
    {
        mVal = d;
    }
}
