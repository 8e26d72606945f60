using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The story dialog: shows a story's lines one page at a time (role, bust and text). A click turns
/// the page; after the last one it closes and runs the story's action.
/// </summary>
public class GuideDialog : MonoBehaviour
{
    public enum AfterDlg
    {
        None,
        GuideTask,
        TipTask,
        GuideDoTask,
        TipDoTask,
        GuideFinishTask,
        TipFinshTask,
        GuideGetPrize,
        TipGetPrize,
        StartBattle,
        WndFunction,
        PlayOpeningBattleAnimation,
        CreateRole,
        EnterWorld,
    }

    public class Dialog
    {
        public string role;
        public string image;
        public string text;
        public Action onClose;
    }

    public class Param
    {
        public List<Dialog> dlgList = new List<Dialog>();
        public AfterDlg after;
        public int param;
        public string content = string.Empty;
    }

    public const string PATH = "DynamicPrefabs/WindowPrefab/GuideDialog";

    public UILabel lbRole;
    public UILabel lbText;
    public GameObject goBust;

    Param mParam;
    int mPage;

    /// <summary>
    /// One page: image is the bust prefab's path, or empty for none; onClose runs when the page is
    /// turned.
    /// </summary>
    public static Dialog CreateDialog(string role, string image, string text, Action onClose)
    {
        Dialog dlg = new Dialog();
        dlg.role = role;
        dlg.image = image;
        dlg.text = text;
        dlg.onClose = onClose;
        return dlg;
    }

    public static void Show(Param p, bool bBattle)
    {
        if (p.dlgList.Count == 0)
        {
            RunAfter(p);
            return;
        }
        AssetBundleLoader.AddChild(GameObject.Find(MasterWnd.strRoot), PATH, null, delegate(GameObject go)
        {
            GuideDialog dlg = go.GetComponent<GuideDialog>();
            dlg.mParam = p;
            dlg.ShowPage(0);
        });
    }

    void ShowPage(int page)
    {
        mPage = page;
        Dialog dlg = mParam.dlgList[page];
        lbRole.text = dlg.role;
        lbText.text = dlg.text;
        GlobalMethod.DestroyChildren(goBust.transform);
        if (!string.IsNullOrEmpty(dlg.image))
            AssetBundleLoader.AddChild(dlg.image, goBust);
    }

    void OnClick()
    {
        Dialog dlg = mParam.dlgList[mPage];
        if (dlg.onClose != null)
            dlg.onClose();
        if (mPage + 1 < mParam.dlgList.Count)
        {
            ShowPage(mPage + 1);
            return;
        }
        Destroy(gameObject);
        RunAfter(mParam);
    }

    /// <summary>
    /// The task guides have no screen in this client; their action ends with the dialog.
    /// </summary>
    static void RunAfter(Param p)
    {
        switch (p.after)
        {
            case AfterDlg.StartBattle:
                DuplicateMessage.LoadBattle();
                break;
            case AfterDlg.PlayOpeningBattleAnimation:
                OpeningStory.Create();
                break;
        }
    }
}
