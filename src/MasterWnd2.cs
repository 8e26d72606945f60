/*
 * Opens a window prefab from the dynamic prefab folder under a root UI object, and keeps at most
 * one such window in a shared static slot. Create loads the prefab through a callback, names it,
 * and calls OnOpen and then Init on its MasterWnd2 component. Init closes whichever window held
 * the slot before and then claims the slot. OnDestroy frees the slot, and the static UpdateDisplay
 * and Destroy act on whichever window holds it.
 */
using UnityEngine;

public class MasterWnd2 : BaseWnd { 

	public static UIPanel RootPanel		=	null;
	public const string   strRoot = "PanelUI 1 Window";
	protected static MasterWnd2 m_instance;

    public GameObject btnExit;
    public Transform Block;

    private UISprite spMark;

    /// <summary>
    /// 创建窗体
    /// </summary>
    public static void Create(string strPrefab, GameObject parent = null, object param = null, EventBlocker.EventBlockType blockType = EventBlocker.EventBlockType.Cancel)
    {
        MasterWnd2 currWnd = null;
        if (parent == null)
        {
            parent = GameObject.Find(strRoot);
        }
        AssetBundleLoader.AddChild(parent, "DynamicPrefabs/" + strPrefab, param, delegate(GameObject go)
        {
            go.transform.localPosition = new Vector3(0, 0, -20);
            if (go != null)
            {
                go.transform.localPosition = new Vector3(0, 0, -20);
                // Keeps only the part after the last slash, so "Clan/WndShop" becomes "WndShop";
                // with no slash, LastIndexOf gives -1 and the whole name is kept.
                go.name = strPrefab.Substring(strPrefab.LastIndexOf('/') + 1);
                currWnd = go.GetComponent<MasterWnd2>();
                currWnd.OnOpen();
                currWnd.Init(blockType);
            }
        });
    }

    /// <summary>
    /// 初始化窗口
    /// </summary>
    protected virtual void Init(EventBlocker.EventBlockType blockType = EventBlocker.EventBlockType.Cancel)
    {
        if (m_instance != null)
        {
            if (m_instance != this)
            {
                m_instance.OnButtonExit(null);
            }
            else
            {
                // A second Init on the window that already holds the slot stops here, so its exit
                // handlers are not registered twice.
                return;
            }
            AudioMain.PlaySoundAudio(AudioMain.AUDIO_NAME_TAG_SHIFT);
        }
        m_instance = this;
        MasterWnd.InitCollider(gameObject, "OnButtonExit");
        GlobalMethod.RegistObjectMessage(btnExit, this.gameObject, "OnButtonExit", UIButtonMessage.Trigger.OnClick);
    }

    protected virtual void OnDestroy()
    {
        // Only the current holder clears the slot, so destroying a window that was already
        // replaced leaves its successor registered.
        if (m_instance == this)
        {
            m_instance = null;
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public static MasterWnd2 InstanceEx
    {
        get { return m_instance; }
    }

    public virtual void OnButtonExit(GameObject go)
    {
        OnClose();
    }


    public virtual void UpdateDisplay(object obj)
    {

    }

    public static void UpdateDisplay<T>(object obj) where T : MasterWnd2
    {
        // The cast gives null when no window is open or the open one is not a T, and then nothing
        // is forwarded.
        T inst = m_instance as T;
        if (inst != null)
        {
            inst.UpdateDisplay(obj);
        }
    }

    public static void Destroy()
    {
        if (m_instance != null)
        {
            m_instance.OnButtonExit(null);
        }
    }
}
