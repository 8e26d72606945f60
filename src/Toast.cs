using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A short text over the screen that fades out. While the turntable spins, toasts wait in a
/// queue until the spin ends.
/// </summary>
public class Toast : MonoBehaviour
{
    public const string PATH = "DynamicPrefabs/UIToast/Toast";
    public const string strRoot = "Anchor/PanelUI 3 Toast";

    public UILabel m_lbText;

    static Queue<string> queue = new Queue<string>();

    public static void Show(string text, GameObject parent = null, string prefab = PATH)
    {
        if (MasterData.Status == MasterData.MasterStatus.STAT_TURNTABLE)
        {
            queue.Enqueue(text);
            return;
        }
        if (parent == null)
            parent = GameObject.Find(strRoot);
        AssetBundleLoader.AddChild(parent, prefab, text, null);
    }

    /// <summary>
    /// Drops the waiting toasts.
    /// </summary>
    public static void ClearQueue()
    {
        queue.Clear();
    }

    /// <summary>
    /// Shows the waiting toasts.
    /// </summary>
    public static void Dequeue()
    {
        while (queue.Count > 0 && MasterData.Status != MasterData.MasterStatus.STAT_TURNTABLE)
            Show(queue.Dequeue());
    }

    /// <summary>
    /// Toasts what the player gained (or lost) between the two records.
    /// </summary>
    public static void Rewarded(ref CMD_G_MasterData before, ref CMD_G_MasterData after)
    {
        Rewarded(UILabelEx.Get("金币"), after.iGold - before.iGold);
        Rewarded(UILabelEx.Get("钻石"), after.iDiamond - before.iDiamond);
        Rewarded(UILabelEx.Get("体力"), after.iStamina - before.iStamina);
    }

    public static void Rewarded(int itemId, int count)
    {
        G_ItemBase itemBase = new G_ItemBase();
        ScriptInfo.GetItemBase(itemId, ref itemBase);
        Rewarded(Converter.Bytes2String(itemBase.szName), count);
    }

    static void Rewarded(string name, int count)
    {
        if (count > 0)
            Show(UILabelEx.Format("获得{0} x{1}", name, count));
        else if (count < 0)
            Show(UILabelEx.Format("消耗{0} x{1}", name, -count));
    }

    void Ready(object param)
    {
        m_lbText.text = (string)param;
        TweenAlpha.Begin(m_lbText.gameObject, 2f, 0f).onFinished = OnFadeFinished;
    }

    void OnFadeFinished(UITweener tween)
    {
        Destroy(gameObject);
    }
}
