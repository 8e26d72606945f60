using System;
using System.Collections.Generic;

/// <summary>
/// Finds a trigger's block in the story script and shows it as a guide dialog.
/// </summary>
public class GuideStoryChapter
{
    /// <summary>
    /// Fills p.content from the first block whose "@" tag line is cond with the values vals: the
    /// block without its "@" lines, as GuideStory.CreateStory reads it.
    /// </summary>
    public static bool FindStroyScript(ref GuideDialog.Param p, GuideStory.Cond cond, params int[] vals)
    {
        string strDlg;
        if (!GuideStory.FindStroyScript(out strDlg, cond, vals))
            return false;

        string player = PlayerData.MyData == null ? CreateLordsPanel.RoleName : TownMain.MasterName;
        List<string> content = new List<string>();
        foreach (string line in strDlg.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            if (!line.StartsWith("@"))
                content.Add(line.Replace("%player", player));
        }
        p.content = string.Join("\n", content.ToArray());
        return true;
    }

    /// <summary>
    /// Shows the block FindStroyScript found as a guide dialog.
    /// </summary>
    public static void CreateStory(GuideStory.Cond cond, GuideDialog.Param p)
    {
        GuideStory.CreateStory(cond, p.content);
    }
}
