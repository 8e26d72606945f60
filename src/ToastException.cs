using System;

/// <summary>
/// A refusal that is shown to the player as a toast: thrown where a check fails, shown by Handle.
/// </summary>
public class ToastException : Exception
{
    public ToastException(string message) : base(message)
    {
    }

    public void Handle()
    {
        Toast.Show(Message, null, "DynamicPrefabs/UIToast/Toast");
    }
}
