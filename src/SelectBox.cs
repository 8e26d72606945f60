/*
 * Builds the two-choice box from its prefab under the root window, fills its labels and stores a
 * target and a message name for each choice; both buttons are wired to handlers on the box itself.
 * Only the title goes through UILabelEx.Get; the text and the choice labels are shown as given.
 */
using UnityEngine;

/// <summary>
/// An event with two choices; each button sends its function to its target and closes the box.
/// </summary>
public class SelectBox : MonoBehaviour
{
    public const string PATH = "DynamicPrefabs/UIToast/SelectBox";

    public UILabel lbTitle;
    public UILabel lbText;
    public GameObject btnChoice1;
    public GameObject btnChoice2;
    public UILabel lbChoice1;
    public UILabel lbChoice2;

    GameObject target1;
    string func1;
    GameObject target2;
    string func2;

    public static void CreateEventQ(string title, string text, string choice1, string choice2, GameObject t1, string f1, GameObject t2, string f2)
    {
        GameObject go = AssetBundleLoader.AddChild(PATH, GameObject.Find(MasterWnd.strRoot));
        go.transform.localPosition = new Vector3(0, 0, -100);
        SelectBox box = go.GetComponent<SelectBox>();
        box.lbTitle.text = UILabelEx.Get(title);
        box.lbText.text = text;
        box.lbChoice1.text = choice1;
        box.lbChoice2.text = choice2;
        box.target1 = t1;
        box.func1 = f1;
        box.target2 = t2;
        box.func2 = f2;
        GlobalMethod.RegistObjectMessage(box.btnChoice1, go, "OnChoice1");
        GlobalMethod.RegistObjectMessage(box.btnChoice2, go, "OnChoice2");
    }

    void OnChoice1()
    {
        // Unity carries out Destroy at the end of the frame, so the message is still sent from
        // here. The null test also skips a target that has already been destroyed, and a target
        // without the named method makes SendMessage log an error.
        Destroy(gameObject);
        if (target1 != null)
            target1.SendMessage(func1);
    }

    void OnChoice2()
    {
        Destroy(gameObject);
        if (target2 != null)
            target2.SendMessage(func2);
    }
}
