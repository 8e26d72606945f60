using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The guide prompts: a list on screen of the town events waiting for the player (a chest, a
/// worker's event), one line each, until the event is handled.
/// </summary>
public class GuidePrompt
{
    public const string PATH = "DynamicPrefabs/PromptList";
    const float LineHeight = 30;

    public static GameObject PromptPanel;

    static List<KeyValuePair<MonoBehaviour, UILabel>> mPrompts = new List<KeyValuePair<MonoBehaviour, UILabel>>();

    public static void PromptChestEvent(MonoBehaviour treasure)
    {
        AddPrompt("宝箱事件", treasure);
    }

    public static void PromptWorkerEvent(MonoBehaviour worker)
    {
        AddPrompt("工人事件", worker);
    }

    /// <summary>
    /// The event of owner has been handled, removed or timed out: its prompt goes.
    /// </summary>
    public static void RefreshPrompt(string kind, MonoBehaviour owner)
    {
        for (int i = mPrompts.Count - 1; i >= 0; --i)
        {
            if (mPrompts[i].Key == owner && mPrompts[i].Value.name == kind)
            {
                Object.Destroy(mPrompts[i].Value.gameObject);
                mPrompts.RemoveAt(i);
            }
        }
        Layout();
    }

    public static void RemoveAll()
    {
        foreach (KeyValuePair<MonoBehaviour, UILabel> prompt in mPrompts)
            Object.Destroy(prompt.Value.gameObject);
        mPrompts.Clear();
    }

    static void AddPrompt(string kind, MonoBehaviour owner)
    {
        RefreshPrompt(kind, owner);
        if (PromptPanel == null)
            PromptPanel = AssetBundleLoader.AddChild(PATH, GameObject.Find(MasterWnd.strRoot));
        UILabel entry = NGUITools.AddChild<UILabel>(PromptPanel);
        entry.name = kind;
        entry.text = UILabelEx.Get(kind);
        mPrompts.Add(new KeyValuePair<MonoBehaviour, UILabel>(owner, entry));
        Layout();
    }

    static void Layout()
    {
        for (int i = 0; i < mPrompts.Count; ++i)
            mPrompts[i].Value.transform.localPosition = new Vector3(0, -LineHeight * i, 0);
    }
}
