/*
 * Gives an NGUI window a click collider, an optional drag handle and a full-screen mask, plus
 * scale animations and sounds for opening and closing. Start builds the collider and the mask.
 * OnOpen bounces the scale up to 1.05 and back to 1; only when that bounce finishes are the close
 * button and, for Cancel windows, the mask wired to OnClose. OnClose shrinks the window to 0.7 and
 * destroys it when that tween ends.
 */
using UnityEngine;

public class UIWindow : MonoBehaviour
{
    public enum BlockType
    {
        Modal = 0,
        Cancel =1
    }
    const float minSacle = 1f;
    const float maxScale =1.05f;
    const float delScale = 0.7f;
    const float tweenDura =0.1f;

    public Transform cachedTransform
    {
        get
        {
            if (mTrans == null)
            {
                mTrans = transform;
            }
            return mTrans;
        }

    }
    public Transform Self;

    public GameObject buttonClose;

    public BlockType blockType;

    public bool Draggable;

    public float maskAlpha = 1f;

    private Transform mTrans;

    private UISprite spMark;

    void Start()
    {
        InitWindow();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void InitWindow()
    {
        if (!Self)
            Self = transform;
        // Measures the bounds of all widgets under this transform in Self's space; Self defaults
        // to this transform.
        Bounds localbounds = NGUIMath.CalculateRelativeWidgetBounds(transform, Self);
        BoxCollider box = gameObject.GetComponent<BoxCollider>();
        if (box == null)
        {
            box = gameObject.AddComponent<BoxCollider>();
        }
        box.center = new Vector3(localbounds.center.x, localbounds.center.y, 1f);
        box.size = new Vector3(localbounds.size.x, localbounds.size.y, 0f);
        if (Draggable)
        {
            UIDragObject drag = gameObject.AddComponent<UIDragObject>();
            drag.target = cachedTransform;
            drag.restrictWithinPanel = true;
        }
        UIPanel panelmask = NGUITools.AddChild<UIPanel>(gameObject);
        panelmask.name = "_Mask";
        panelmask.transform.localPosition = new Vector3(0f, 0f, 2f);
        spMark = NGUITools.AddSprite(panelmask.gameObject, null, "win_bantouming");
        AssetBundleLoader.LoadAtlas("Atlas/UI/UICommon", spMark, delegate(UIAtlas atlas, UISprite sp)
        {
            sp.name = "spBack";
            // The 9999 scale and the matching collider let the mask cover the whole screen, so
            // clicks outside the window land on the mask.
            sp.cachedTransform.localScale = new Vector3(9999f, 9999f, 1f);
            sp.alpha = this.maskAlpha;
            box = spMark.gameObject.AddComponent<BoxCollider>();
            box.size = new Vector3(9999f, 9999f, 0f);
        });
    }

    /// <summary>
    /// Second half of the open bounce: the scale goes from 1.05 back to 1 over 0.05 seconds, and
    /// then OnShowFinished runs.
    /// </summary>
    void OnScaleFinish(UITweener tween)
    {
        TweenScale.Begin(this.gameObject, 0.05f, Vector3.one).onFinished = OnShowFinished;
    }

    protected virtual void OnShowFinished(UITweener tween)
    {
        GlobalMethod.RegistObjectMessage(buttonClose, gameObject, "OnClose", UIButtonMessage.Trigger.OnClick);
        // Modal windows give the mask no handler, so only the close button closes them.
        if(blockType == BlockType.Cancel)
         GlobalMethod.RegistObjectMessage(spMark.gameObject, gameObject, "OnClose", UIButtonMessage.Trigger.OnClick);
    }

    void OnHideFinished(UITweener tween)
    {
        // Runs when the close tween ends; the object is destroyed only at that point.
        Destroy(gameObject);
    }

    protected virtual void OnOpenSound()
    {
        AudioMain.PlaySoundAudio(AudioMain.AUDIO_NAME_OPEN);
    }

    protected virtual void OnOpenAnimation()
    {
        cachedTransform.localScale = Vector3.one * minSacle;
        // Starts from scale 1 and grows to 1.05 over 0.05 seconds before OnScaleFinish runs.
        TweenScale.Begin(this.gameObject, 0.05f, Vector3.one * maxScale).onFinished = OnScaleFinish;
    }

    protected virtual void OnCloseSound()
    {
        AudioMain.PlaySoundAudio(AudioMain.AUDIO_NAME_CLOSE);
    }

    protected virtual void OnCloseAnimation()
    {
        TweenScale.Begin(this.gameObject, tweenDura, Vector3.one * delScale).onFinished = OnHideFinished;
    }

    protected virtual void OnOpen()
    { 
        OnOpenSound();
        OnOpenAnimation();
    }

    protected virtual void OnClose()
    {
        OnCloseSound();
        OnCloseAnimation();
    }
}
