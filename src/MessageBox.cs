/*
 * Builds the box from a prefab under the master window root and wires both buttons to OnOK and
 * OnCancel on the box itself. The two Show overloads differ only in how the answer is delivered:
 * either a named message to a GameObject with an optional parameter, or a delegate. Answer
 * destroys the box and then runs whichever delivery was set.
 */
using UnityEngine;

/// <summary>
/// A question over the windows. The text is "title&amp;body"; the OK button sends okFunc to
/// okTarget (or calls onOk), the cancel button likewise, and either closes the box.
/// </summary>
public class MessageBox : MonoBehaviour
{
    /// <summary>
    /// YN labels the buttons yes and no. CONFIRM and F_CONFIRM both use confirm and cancel.
    /// </summary>
    public enum MB
    {
        YN,
        CONFIRM,
        F_CONFIRM
    }

    public const string PATH = "DynamicPrefabs/UIToast/MessageBox";

    public UILabel lbTitle;
    public UILabel lbText;
    public GameObject btnOK;
    public GameObject btnCancel;
    public UILabel lbOK;
    public UILabel lbCancel;

    GameObject okTarget;
    string okFunc;
    object okParam;
    GameObject cancelTarget;
    string cancelFunc;
    object cancelParam;
    System.Action onOk;
    System.Action onCancel;

    /// <summary>
    /// A null cancelTarget or an empty cancelFunc makes cancel just close the box.
    /// </summary>
    public static void Show(MB type, string text, GameObject okTarget, string okFunc, object okParam = null, GameObject cancelTarget = null, string cancelFunc = null, object cancelParam = null)
    {
        MessageBox box = Create(type, text);
        box.okTarget = okTarget;
        box.okFunc = okFunc;
        box.okParam = okParam;
        box.cancelTarget = cancelTarget;
        box.cancelFunc = cancelFunc;
        box.cancelParam = cancelParam;
    }

    public static void Show(MB type, string text, System.Action onOk, System.Action onCancel = null)
    {
        MessageBox box = Create(type, text);
        box.onOk = onOk;
        box.onCancel = onCancel;
    }

    /// <summary>
    /// Not enough diamonds: OK opens the recharge window.
    /// </summary>
    public static void ShosLackDiamond(string text)
    {
        // No cancel action is given, so cancel only closes the box.
        Show(MB.CONFIRM, text + "&" + UILabelEx.Get("您的钻石不足，是否进行充值?"), delegate() { MasterWnd.Create("WndCharge"); });
    }

    public static void ShosLackDiamond(int iLack)
    {
        ShosLackDiamond(UILabelEx.Format("钻石不足，还差{0}钻石", iLack));
    }

    static MessageBox Create(MB type, string text)
    {
        GameObject go = AssetBundleLoader.AddChild(PATH, GameObject.Find(MasterWnd.strRoot));
        go.transform.localPosition = new Vector3(0, 0, -100);
        MessageBox box = go.GetComponent<MessageBox>();
        // Turns the two characters backslash and n into a real line break before splitting.
        text = text.Replace("\\n", "\n");
        int split = text.IndexOf('&');
        // Splits at the first '&'. "Warn&Low" gives the title "Warn" and the body "Low". With no
        // '&', split is -1, the title is empty, and Substring(0) keeps the whole text as the body.
        box.lbTitle.text = split < 0 ? string.Empty : text.Substring(0, split);
        box.lbText.text = text.Substring(split + 1);
        box.lbOK.text = UILabelEx.Get(type == MB.YN ? "是" : "确定");
        box.lbCancel.text = UILabelEx.Get(type == MB.YN ? "否" : "取消");
        GlobalMethod.RegistObjectMessage(box.btnOK, go, "OnOK");
        GlobalMethod.RegistObjectMessage(box.btnCancel, go, "OnCancel");
        return box;
    }

    void OnOK()
    {
        Answer(okTarget, okFunc, okParam, onOk);
    }

    void OnCancel()
    {
        Answer(cancelTarget, cancelFunc, cancelParam, onCancel);
    }

    void Answer(GameObject target, string func, object param, System.Action action)
    {
        // Unity's Destroy takes effect only after the current frame's update, so the calls below
        // still run.
        Destroy(gameObject);
        if (target != null && !string.IsNullOrEmpty(func))
        {
            // A null param sends the message with no argument.
            if (param != null)
                target.SendMessage(func, param);
            else
                target.SendMessage(func);
        }
        if (action != null)
            action();
    }
}
