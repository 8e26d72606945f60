using UnityEngine;

/// <summary>
/// Sends "OnLongpress" to its object when a press is held for fTime seconds.
/// </summary>
public class Longpress : MonoBehaviour
{
    public float fTime = 0.5f;

    float mPressTime = -1f;

    void OnPress(bool isPressed)
    {
        mPressTime = isPressed ? Time.time : -1f;
    }

    void Update()
    {
        if (mPressTime >= 0f && Time.time - mPressTime >= fTime)
        {
            mPressTime = -1f;
            SendMessage("OnLongpress", SendMessageOptions.DontRequireReceiver);
        }
    }
}
