using System.Collections;
using UnityEngine;

/// <summary>
/// The game's main windows. Only one is open at a time (Wnd); opening another closes it.
/// </summary>
public class MasterWnd : BaseWnd
{
    public const string strRoot = "PanelUI 1 Window";

    static MasterWnd m_wnd;
    static bool m_bCreating;

    /// <summary>
    /// A window to open again once the window now open closes.
    /// </summary>
    public static string lastWindow;

    public UILabel WindowName;

    public static MasterWnd Wnd
    {
        get { return m_wnd; }
    }

    public static bool Creating
    {
        get { return m_bCreating; }
    }

    public static T GetInstance<T>() where T : MasterWnd
    {
        return m_wnd as T;
    }

    /// <summary>
    /// Opens the window; when it is open already, it is only updated.
    /// </summary>
    public static void Create(string strPrefab, GameObject parent = null, AssetBundleLoader.DelegateAdded onFinish = null)
    {
        if (m_wnd != null && m_wnd.name == strPrefab.Substring(strPrefab.LastIndexOf('/') + 1))
        {
            m_wnd.UpdateDisplay(null);
            if (onFinish != null)
                onFinish(m_wnd.gameObject);
            return;
        }
        CreateNew(strPrefab, parent, onFinish);
    }

    /// <summary>
    /// Always builds the window anew, closing the one open before.
    /// </summary>
    public static void CreateNew(string strPrefab, GameObject parent = null, AssetBundleLoader.DelegateAdded onFinish = null)
    {
        if (m_wnd != null)
        {
            MasterWnd old = m_wnd;
            m_wnd = null;
            lastWindow = null;
            old.OnClose();
        }
        if (parent == null)
        {
            parent = GameObject.Find(strRoot);
        }
        m_bCreating = true;
        AssetBundleLoader.AddChild(parent, "DynamicPrefabs/" + strPrefab, null, delegate(GameObject go)
        {
            go.transform.localPosition = new Vector3(0, 0, -20);
            go.name = strPrefab.Substring(strPrefab.LastIndexOf('/') + 1);
            MasterWnd wnd = go.GetComponent<MasterWnd>();
            m_wnd = wnd;
            InitCollider(go, "OnButtonExit");
            wnd.OnOpen();
            wnd.StartCoroutine(wnd.InitDisplay());
            m_bCreating = false;
            if (onFinish != null)
                onFinish(go);
        });
        m_bCreating = false;
    }

    /// <summary>
    /// A full-screen collider behind the window; a click on it sends func to the window.
    /// </summary>
    public static void InitCollider(GameObject wnd, string func, bool includeChildren = false)
    {
        Transform trans = wnd.transform.Find("_Collider");
        GameObject go = trans != null ? trans.gameObject : NGUITools.AddChild(wnd);
        go.name = "_Collider";
        go.transform.localPosition = new Vector3(0, 0, 1);
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null)
            box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(9999f, 9999f, 0f);
        GlobalMethod.RegistObjectMessage(go, wnd, func, UIButtonMessage.Trigger.OnClick, includeChildren);
    }

    /// <summary>
    /// Once the window has opened, its close button goes to OnButtonExit with the button, as the
    /// collider behind it does, so the window's exit checks run.
    /// </summary>
    protected override void OnShowFinished(UITweener tween)
    {
        base.OnShowFinished(tween);
        GlobalMethod.RegistObjectMessage(buttonClose, gameObject, "OnButtonExit", UIButtonMessage.Trigger.OnClick);
    }

    public virtual void OnButtonExit(GameObject go)
    {
        OnClose();
    }

    protected override void OnClose()
    {
        if (m_wnd == this)
        {
            m_wnd = null;
            base.OnClose();
            if (!string.IsNullOrEmpty(lastWindow))
            {
                string strLast = lastWindow;
                lastWindow = null;
                Create(strLast);
            }
            return;
        }
        base.OnClose();
    }

    protected virtual void OnDestroy()
    {
        if (m_wnd == this)
            m_wnd = null;
    }

    /// <summary>
    /// The smithy opens at the master grade that row 901 of the value table gives; before that its
    /// windows close with a note.
    /// </summary>
    protected void CheckSmithyFunc()
    {
        CheckFuncOpen(901, "铁匠铺尚未开启");
    }

    /// <summary>
    /// The daily activity opens at the master grade that row 902 of the value table gives; before
    /// that its windows close with a note.
    /// </summary>
    protected void CheckDailyFunc()
    {
        CheckFuncOpen(902, "日常活动尚未开启");
    }

    void CheckFuncOpen(int valueRangeID, string note)
    {
        G_ValueRange open = new G_ValueRange();
        ScriptInfo.GetValueRange(valueRangeID, ref open);
        if (TownMain.GetMasterInfo().iGrade < open.fMinVal)
        {
            Toast.Show(UILabelEx.Get(note), null, Toast.PATH);
            OnButtonExit(null);
        }
    }

    protected virtual IEnumerator InitDisplay()
    {
        yield break;
    }

    public virtual void UpdateDisplay(object obj)
    {
    }

    public void UpdateDisplay()
    {
        UpdateDisplay(null);
    }

    public virtual void ShowItemTip(object obj)
    {
    }
}
