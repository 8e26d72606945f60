// Replacement for NGUI 2.x's UIDragObject: the settings of an object that follows drags.
using UnityEngine;

public class UIDragObject : MonoBehaviour
{
    public enum DragEffect { None, Momentum, MomentumAndSpring }

    public Transform target;
    public Vector3 scale = Vector3.one;
    public float momentumAmount = 35f;
    public bool restrictWithinPanel = false;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
}
