/*
 * Shows story dialogs written in a chapter script. Task and battle hooks ask GuideStoryChapter for
 * a script that matches a condition and its numbers, then hand that script on to be shown. The
 * chapter text is cached in static fields. FindStroyScript cuts the text into blocks between "<--"
 * and "-->". CreateStory turns a block's "Role:Content" lines into GuideDialog entries, stopping
 * at a "$" action line.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuideStory
{
    /// <summary>
    /// Condition tags written after "@" in scripts; each value is a separate bit.
    /// </summary>
    public enum Cond {
        none            = 0x000,

        触发任务         = 0x001,
        接受任务         = 0x002,
        进行任务         = 0x004,
        达成任务         = 0x008,
        提交任务         = 0x010,
        战斗开始         = 0x020,
        战斗胜利         = 0x040,
        战斗失败         = 0x080,
        战斗平局         = 0x100,
        片头动画         = 0x200,
        开场对话         = 0x400
    };

    /// <summary>
    /// Maps a tag as written in a script to its boxed Cond; FindStroyScript unboxes it to int
    /// before passing it to CheckCond.
    /// </summary>
    public static readonly Dictionary<string, object> dictCond = new Dictionary<string, object> {
        { "触发任务", Cond.触发任务 },
        { "接受任务", Cond.接受任务 },
        { "进行任务", Cond.进行任务 },
        { "达成任务", Cond.达成任务 },
        { "提交任务", Cond.提交任务 },
        { "战斗开始", Cond.战斗开始 },
        { "战斗胜利", Cond.战斗胜利 },
        { "战斗失败", Cond.战斗失败 },
        { "战斗平局", Cond.战斗平局 },
        { "片头动画", Cond.片头动画 },
        { "开场对话", Cond.开场对话 }
    };
    	
    /// <summary>
    /// Maps the action name after "$" to the GuideDialog.AfterDlg stored in param.after; a name
    /// that is not listed here makes CreateStory throw.
    /// </summary>
    public static readonly Dictionary<string, object> dictTodo = new Dictionary<string, object> {
        { "引导任务",     GuideDialog.AfterDlg.GuideTask },
        { "提示任务",     GuideDialog.AfterDlg.TipTask },
        { "引导执行任务", GuideDialog.AfterDlg.GuideDoTask },
        { "提示执行任务", GuideDialog.AfterDlg.TipDoTask },
        { "引导完成任务", GuideDialog.AfterDlg.GuideFinishTask },
        { "提示完成任务", GuideDialog.AfterDlg.TipFinshTask },
        { "引导领取任务", GuideDialog.AfterDlg.GuideGetPrize },
        { "提示领取任务", GuideDialog.AfterDlg.TipGetPrize },
        { "启动战斗",     GuideDialog.AfterDlg.StartBattle },
        { "开启功能",     GuideDialog.AfterDlg.WndFunction },
        { "开场战斗动画", GuideDialog.AfterDlg.PlayOpeningBattleAnimation },
        { "创建角色",     GuideDialog.AfterDlg.CreateRole },
        { "进入副本",     GuideDialog.AfterDlg.EnterWorld }
    };

	static string currChapter;
	static string storyContent;

	public static string ReadChatperByName(string strChatper) {
		// The file is read only while the cache is empty. When AssetBundleLoader.Singleton exists,
		// the file is decompressed with CLZF2 and decoded as UTF-8; otherwise it is read as plain
		// text.
		if(storyContent == null || storyContent == string.Empty) {
            string path = UpdateScene.GetDataPath() + "/story/";
            if(currChapter != strChatper || string.IsNullOrEmpty(storyContent)) {
				currChapter = strChatper;
                if(AssetBundleLoader.Singleton) {
                    storyContent = System.Text.Encoding.UTF8.GetString(CLZF2.DllDecompress(System.IO.File.ReadAllBytes(path + strChatper + ".bytes" )));
                } else {
                    storyContent = System.IO.File.ReadAllText(path + strChatper + ".bytes" );
                }
			}
		}
		
		return storyContent;
	}
	
	public struct Dialog {
	    public string Role;
	    public string Content;
	};

    /// <summary>
    /// Lines starting with "@" are skipped. A "$" line sets the follow-up action and an optional
    /// integer, then ends parsing; for example, "$启动战斗 12" gives StartBattle with param 12. Every
    /// other line must hold "Role:Content", or an error is logged and nothing is shown.
    /// </summary>
    public static void CreateStory(Cond cond, string strData) {
		string[] lines = strData.Split(new char[]{'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries);
		GuideDialog.Param param;
		param = new GuideDialog.Param();
		param.dlgList = new List<GuideDialog.Dialog>();
		for(int i = 0; i < lines.Length; ++i) {
			string[] strs = null;
			if(lines[i].StartsWith("@")) {
				continue;
			}
			if(lines[i].StartsWith("$")) {
				strs = lines[i].Substring(1).Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
				if(strs != null) {
					param.after = (GuideDialog.AfterDlg)((int)dictTodo[strs[0]]);
					if(strs.Length > 1) {
						param.param = int.Parse(strs[1]);
					}
				}
				break;
			}
			// Content is the text between the first and second ':'; anything after a second ':' is
			// dropped.
			strs = lines[i].Split(new char[]{':'}, StringSplitOptions.RemoveEmptyEntries);
			if(strs.Length < 2) {
				Debug.LogError("Story: Parse Script Error.");
				return;
			}
			string role = strs[0];
			// %player becomes the character name, taken from CreateLordsPanel while
			// PlayerData.MyData is null and from TownMain after that.
			string cont = strs[1].Replace("%player", PlayerData.MyData == null ? CreateLordsPanel.RoleName : TownMain.MasterName);
			string image = string.Empty;
			// The localized protagonist name gets the player's bust, "bsx_" plus the occupation.
			// Other roles may be written "Name|Image", so "Elder|npc_3" gives role "Elder" and
			// image "DynamicPrefabs/Bust/npc_3"; a bare name gets no image.
			if(role == UILabelEx.Get("主角")) {
				role = (PlayerData.MyData == null ? CreateLordsPanel.RoleName : TownMain.MasterName);
				image = "DynamicPrefabs/Bust/bsx_" + (PlayerData.MyData == null ? CreateLordsPanel.RoleOccupation : TownMain.MasterInfo.iOccupation);
			} else {
				string[] strsRoleName = role.Split(new char[]{'|'}, StringSplitOptions.RemoveEmptyEntries);
				role = strsRoleName[0];
				if(strsRoleName.Length > 1) {
					image = "DynamicPrefabs/Bust/" + strsRoleName[1];
				} else {
					image = string.Empty;
				}
			}
			param.dlgList.Add(GuideDialog.CreateDialog(role, image, cont, null));
		}
		// A battle-start dialog always ends in StartBattle, overriding any "$" action, and it is
		// the only dialog shown with true.
		if(cond == Cond.战斗开始) {
			param.after = GuideDialog.AfterDlg.StartBattle;
		}
		GuideDialog.Show(param, cond == Cond.战斗开始);
	}
	
	/// <summary>
	/// Each hook below looks up a script for its condition and ID, and shows it only when one is
	/// found.
	/// </summary>
	public static void ToggleTask(int taskID) {
		GuideDialog.Param param;
		param = new GuideDialog.Param();
		if (GuideStoryChapter.FindStroyScript(ref param, Cond.触发任务, taskID)) {
            GuideStoryChapter.CreateStory(Cond.触发任务, param);
		}
	}

	public static bool AcceptTask(int taskID) {
		GuideDialog.Param param;
		param = new GuideDialog.Param();
		bool bSuccess = GuideStoryChapter.FindStroyScript(ref param, Cond.接受任务, taskID);
		if(bSuccess) {
			GuideStoryChapter.CreateStory(Cond.接受任务, param);
		}
		return bSuccess;
	}
	
	public static void AccomplishSubTask(int subTaskID) {
		GuideDialog.Param param;
		param = new GuideDialog.Param();
		if(GuideStoryChapter.FindStroyScript(ref param, Cond.达成任务, subTaskID)) {
            GuideStoryChapter.CreateStory(Cond.达成任务, param);
		}
	}
	
	public static void FinishTask(int taskID) {
		GuideDialog.Param param;
		param = new GuideDialog.Param();
		if(GuideStoryChapter.FindStroyScript(ref param, Cond.提交任务, taskID)) {
            GuideStoryChapter.CreateStory(Cond.提交任务, param);
		}
	}
	
	public static void StartBattle(int WorldID, int DungeonID) {
		GuideDialog.Param param;
		param = new GuideDialog.Param();
		if(GuideStoryChapter.FindStroyScript(ref param, Cond.战斗开始, WorldID + 1, DungeonID + 1)) {
            GuideStoryChapter.CreateStory(Cond.战斗开始, param);
		} else {
			DuplicateMessage.LoadBattle();
		}
	}
	
	/// <summary>
	/// Result 2 is a win, 1 a loss and 3 a draw; any other value shows nothing.
	/// </summary>
	public static void FinishBattle(int WorldID, int DungeonID, int Result) {
		Cond cond = 0;
		switch (Result) {
		case 2:	cond = Cond.战斗胜利; break;
		case 1:	cond = Cond.战斗失败; break;
		case 3:	cond = Cond.战斗平局; break;
		default: return;
		}
		
		GuideDialog.Param param;
		param = new GuideDialog.Param();
		if(GuideStoryChapter.FindStroyScript(ref param, cond, WorldID + 1, DungeonID + 1)) {
            GuideStoryChapter.CreateStory(cond, param);
		}
	}
    public static void OpeningDialog(int step)
    {
        GuideDialog.Param param;
        param = new GuideDialog.Param();
        if (GuideStoryChapter.FindStroyScript(ref param, Cond.开场对话, step))
        {
            GuideStoryChapter.CreateStory(Cond.开场对话, param);
        }
    }

	/// <summary>
	/// Returns in strDlg the first block whose "@&lt;cond&gt;" line has exactly as many numbers as
	/// val, each equal in order. Other "@" lines in that block are extra requirements checked by
	/// CheckCond; if one fails, the whole search ends with false.
	/// </summary>
	internal static bool FindStroyScript(out string strDlg, Cond cond, params int[] val) {
		string logTitle = string.Empty;
		foreach(var v in val) {
			logTitle = logTitle + " " + v;
		}
		Debug.Log(cond.ToString() + logTitle);
		strDlg = null;
		string strChapter = ReadChatperByName("Chapter-1");
		int n = 0;
		int e = 0;
		strDlg = null;
		// Each pass starts where the previous block ended; n marks the body after "<--" and e
		// marks the closing "-->".
		for(;; n = e) {
			n = strChapter.IndexOf("<--", n);
			if(n < 0) {
				break;
			}
			n = n + "<--".Length;
			e = strChapter.IndexOf("-->", n);
			if(e < 0) {
				break;
			}
			string strMessage = strChapter.Substring(n, e - n).Trim();
			int idx = strMessage.IndexOf("@" + cond);
			if(idx < 0) {
				continue;
			}
			
			int newlineIdx = strMessage.IndexOf("\n", idx);
			string strCond = strMessage.Substring(idx, newlineIdx - idx).Trim();
			string[] cds = strCond.Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
			if(val.Length != cds.Length - 1) {
				continue;
			}
			bool same = true;
			for(int i = 1; i < cds.Length; ++i) {
				if(val[i - 1] != int.Parse(cds[i])) {
					same = false;
					break;
				}
			}
			if(!same) {
				continue;
			}
			string[] strCds = strMessage.Split(new char[]{'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries);
			if(strCds == null) {
				continue;
			}
			for(int i = 1; i < strCds.Length; ++i) {
				if(strCds[i].StartsWith("@")) {
					cds = strCds[i].Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
					int[] conds = new int[cds.Length - 1];
					string logCond = string.Empty;
					for(int ii = 1; ii < cds.Length; ++ii) {
						conds[ii - 1] = int.Parse(cds[ii]);
						logCond = logCond + " " + conds[ii - 1];
					}
					if(!CheckCond((int)dictCond[cds[0].Substring(1)], conds)) {
						return false;
					}
				}
			}
			strDlg = strMessage;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Only 进行任务 with a single value is handled, and it is true while that task ID is in
	/// TASKS.m_taskData; every other case returns false.
	/// </summary>
	public static bool CheckCond(int cond, int[] val) {
		switch((Cond)cond) {
		case Cond.进行任务:
			if(val != null && val.Length == 1) {
				return TASKS.m_taskData.ContainsKey(val[0]);
			}
			break;
		}
		
		return false;
	}
}
