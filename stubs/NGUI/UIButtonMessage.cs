// Replacement for NGUI 2.x's UIButtonMessage: on its trigger, sends its function name with the button to its target.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    /// <summary>
    /// There is no OnHover handler here, so the OnMouseOver and OnMouseOut triggers never send,
    /// unlike NGUI, which sends them from OnHover.
    /// </summary>
    public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease }

    public GameObject target;
    public string functionName;
    public Trigger trigger = Trigger.OnClick;
    public bool includeChildren = false;

    void OnPress(bool isPressed)
    {
        if (enabled && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))) Send();
    }

    void OnClick()
    {
        if (enabled && trigger == Trigger.OnClick) Send();
    }

    void Send()
    {
        if (string.IsNullOrEmpty(functionName)) return;
        if (target == null) target = gameObject;
        if (!includeChildren)
        {
            target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
            return;
        }
        foreach (Transform t in target.GetComponentsInChildren<Transform>())
            t.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}
