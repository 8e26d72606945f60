using System.Collections.Generic;

/// <summary>
/// The windows waiting to pop up, one after another as each is closed.
/// </summary>
public static class PopupWnd
{
    static Queue<string> queue = new Queue<string>();

    public static int queuedWnds()
    {
        return queue.Count;
    }

    /// <summary>
    /// Opens the next waiting window.
    /// </summary>
    public static void Dequeue()
    {
        if (queue.Count > 0)
            MasterWnd.Create(queue.Dequeue());
    }
}
