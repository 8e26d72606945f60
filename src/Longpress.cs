using UnityEngine;

/// <summary>Sends "OnLongpress" to its object once a press has been held long enough.</summary>
public class Longpress : MonoBehaviour
{
    const float duration = 0.5f;

    bool mPressed;
    float mPressTime;

    void OnPress(bool pressed)
    {
        mPressed = pressed;
        mPressTime = Time.time;
    }

    void Update()
    {
        if (mPressed && Time.time - mPressTime >= duration)
        {
            mPressed = false;
            SendMessage("OnLongpress", SendMessageOptions.DontRequireReceiver);
        }
    }
}
