/*
 * Only one menu exists at a time. The static Create destroys any earlier menu, adds an empty child
 * and stores the atlas and sprite names, and the instance Create then builds the background and
 * items from them and shows the menu. Each item object is named after its key, which lets
 * OnItemClick return go.name and EnableItem find the item through mItems. Because Destroy waits
 * for the end of the frame, the old menu's OnDestroy runs after mInstance already points at the
 * new one, and the check there keeps the new one.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shared pop-up menu of the list rows: a column of items over a background. A click on an
/// enabled item hides the menu and tells onSelectionChange the item's text.
/// </summary>
public class UIFloatMenu : MonoBehaviour
{
    public delegate void OnSelectionChange(string item);

    static UIFloatMenu mInstance;

    public OnSelectionChange onSelectionChange;
    public GameObject target;

    UIAtlas mAtlas;
    string mBgSprite;
    string mItemSprite;
    UISprite mBg;
    Dictionary<string, GameObject> mItems = new Dictionary<string, GameObject>();

    public static UIFloatMenu Instance
    {
        get { return mInstance; }
    }

    public bool IsOpen
    {
        get { return gameObject.activeSelf; }
    }

    public static void Create(GameObject parent, UIAtlas atlas, string bgSprite, string itemSprite)
    {
        if (mInstance != null)
            Destroy(mInstance.gameObject);
        GameObject go = NGUITools.AddChild(parent);
        go.name = "UIFloatMenu";
        mInstance = go.AddComponent<UIFloatMenu>();
        mInstance.mAtlas = atlas;
        mInstance.mBgSprite = bgSprite;
        mInstance.mItemSprite = itemSprite;
    }

    /// <summary>
    /// Builds the items, size high each, and shows the menu.
    /// </summary>
    public void Create(UIFont font, float size, params string[] items)
    {
        // Layout with size 20 and 3 items: the background is 120 wide and 30*3+10 = 100 tall,
        // centred 50 below the origin so its top edge sits at 0; item i is 100 wide and 25 tall,
        // centred at -30*i - 20, which gives -20, -50 and -80. Calling this again on the same menu
        // adds another background and more items, and a repeated key points at the newer item.
        mBg = NGUITools.AddSprite(gameObject, mAtlas, mBgSprite);
        mBg.cachedTransform.localScale = new Vector3(size * 6, (size + 10) * items.Length + 10, 1f);
        mBg.cachedTransform.localPosition = new Vector3(0, -mBg.cachedTransform.localScale.y / 2, 1f);
        for (int i = 0; i < items.Length; i++)
        {
            UISprite sp = NGUITools.AddSprite(gameObject, mAtlas, mItemSprite);
            sp.name = items[i];
            sp.cachedTransform.localScale = new Vector3(size * 5, size + 5, 1f);
            sp.cachedTransform.localPosition = new Vector3(0, -(size + 10) * i - size / 2 - 10, 0);
            UILabel label = NGUITools.AddChild<UILabel>(sp.gameObject);
            label.font = font;
            // The label shows the UILabelEx.Get form of the key, but the object keeps the raw key
            // as its name, so onSelectionChange receives the key rather than the shown text.
            label.text = UILabelEx.Get(items[i]);
            NGUITools.AddWidgetCollider(sp.gameObject);
            GlobalMethod.RegistObjectMessage(sp.gameObject, gameObject, "OnItemClick");
            mItems[items[i]] = sp.gameObject;
        }
        Show();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public static void Close()
    {
        if (mInstance != null)
            mInstance.Hide();
    }

    /// <summary>
    /// A disabled item is greyed out and takes no clicks.
    /// </summary>
    public void EnableItem(string item, bool bEnable)
    {
        GameObject go;
        // Unknown item names are ignored. For a known item, turning off the collider added in
        // Create is what stops its clicks.
        if (!mItems.TryGetValue(item, out go))
            return;
        go.GetComponent<Collider>().enabled = bEnable;
        GlobalMethod.SetGameObjectColor(go, bEnable ? Color.white : Color.grey);
    }

    void OnItemClick(GameObject go)
    {
        // Hide only deactivates the object and keeps the items, so Show reopens the same menu
        // without rebuilding it.
        Hide();
        if (onSelectionChange != null)
            onSelectionChange(go.name);
    }

    void OnDestroy()
    {
        if (mInstance == this)
            mInstance = null;
    }
}
