using System;
using System.Collections.Generic;

/// <summary>
/// Finds a trigger's block in the story script and shows it as a guide dialog.
/// </summary>
public class GuideStoryChapter
{
    /// <summary>
    /// Fills p from the first block whose "@" tag line is cond with the values vals: the text
    /// without its "@" and "$" lines, its "Role:Text" lines as dialog pages, and the "$" action.
    /// </summary>
    public static bool FindStroyScript(ref GuideDialog.Param p, GuideStory.Cond cond, params int[] vals)
    {
        string strDlg;
        if (!GuideStory.FindStroyScript(out strDlg, cond, vals))
            return false;

        string player = PlayerData.MyData == null ? CreateLordsPanel.RoleName : TownMain.MasterName;
        int occupation = PlayerData.MyData == null ? CreateLordsPanel.RoleOccupation : TownMain.MasterInfo.iOccupation;
        List<string> content = new List<string>();
        foreach (string line in strDlg.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            if (line.StartsWith("@"))
                continue;
            if (line.StartsWith("$"))
            {
                string[] todo = line.Substring(1).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                p.after = (GuideDialog.AfterDlg)((int)GuideStory.dictTodo[todo[0]]);
                if (todo.Length > 1)
                    p.param = int.Parse(todo[1]);
                continue;
            }
            content.Add(line.Replace("%player", player));
            string[] strs = line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            if (strs.Length < 2)
                continue;
            string role = strs[0];
            string image = string.Empty;
            if (role == UILabelEx.Get("主角"))
            {
                role = player;
                image = "DynamicPrefabs/Bust/bsx_" + occupation;
            }
            else
            {
                string[] strsRoleName = role.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                role = strsRoleName[0];
                if (strsRoleName.Length > 1)
                    image = "DynamicPrefabs/Bust/" + strsRoleName[1];
            }
            p.dlgList.Add(GuideDialog.CreateDialog(role, image, strs[1].Replace("%player", player), null));
        }
        p.content = string.Join("\n", content.ToArray());
        return true;
    }

    /// <summary>
    /// A battle-start story always ends by starting the battle.
    /// </summary>
    public static void CreateStory(GuideStory.Cond cond, GuideDialog.Param p)
    {
        if (cond == GuideStory.Cond.战斗开始)
            p.after = GuideDialog.AfterDlg.StartBattle;
        GuideDialog.Show(p, cond == GuideStory.Cond.战斗开始);
    }
}
