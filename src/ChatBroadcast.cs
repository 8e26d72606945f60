/*
 * Turns broadcast chat text into display text. ParseTextToKeyword finds tags of the form
 * <type:field:...:word>. Each tag is rendered by the parser that mParseFuncs registers for its
 * numeric type, and the result replaces the tag text. ParseTxt(string, list) then replaces every
 * {n} placeholder with the localized text named in mTxtInfo, and ParseTxt(string) runs both steps
 * in that order. Most parsers read an id from the tag, look up a name in the game tables and wrap
 * it with ChatMessage.PackKeyword, returning empty text when the lookup fails. All work is done by
 * static methods over two static tables, which the shown code only reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Start and Update are empty; the component holds no state of its own.
/// </summary>
public class ChatBroadcast : MonoBehaviour
{
    /// <summary>
    /// One parsed tag. For "&lt;1:1001:Tom&gt;", sKeyType is ["1","1001","Tom"] and sWord is "Tom":
    /// the last field is kept in both places. offset is the index just after the '&lt;'.
    /// </summary>
    public struct KeywordStruct
    {
        public string sWord;
        public List<string> sKeyType;    // 0必须是type
        public int offset;
    }

    /// <summary>
    /// The values are the numbers written in a tag's first field, and they pick the parser in
    /// mParseFuncs. NULL (0) is also what a non-numeric type field parses to.
    /// </summary>
    public enum KeywordType
    {
        NULL = 0,
        User,
        Props,
        Duplicate,
        TeamDuplicate,
        Turntable,
        /// <summary>
        /// Has no entry in mParseFuncs, so tags with this code go to the NULL fallback parser.
        /// </summary>
        ValueOrString,
        ResSpotArea,
        ResSpotSpot,
        Rank,
        ClickGiftsBag,
        Vip,
        Enchant,
        GoldGuard,
        ElementTower,               
        FightTeamBoss,
        WorldBoss,
        ResDecode,
    }

    /// <summary>
    /// Hex RGB colors passed to PackKeyword or written into [RRGGBB]text[-] markup: links use
    /// COLOR_LINK and player names use COLOR_NAME.
    /// </summary>
    private const string COLOR_LINK = "00FF00";
    private const string COLOR_NAME = "005fc1";

    /// <summary>
    /// Shape shared by every tag parser: it takes the parsed tag and returns the text that replaces
    /// it, empty when nothing should be shown.
    /// </summary>
    private delegate string ParseKeywordFunc(KeywordStruct keyword);
    /// <summary>
    /// Placeholder table applied after tag replacement. Each "{n}" in the text is replaced by
    /// UILabelEx.Get of its value, so the values are keys for localized text. The closing brace
    /// keeps "{1}" from matching inside "{10}", so the order of replacement does not matter.
    /// </summary>
    public static readonly Dictionary<string, object> mTxtInfo = new Dictionary<string, object>()
    {
        {"{1}", "获得新称号："},
        {"{2}", "在击杀怪物时意外发现了"},
        {"{3}", "经过不懈的努力，终于击杀了精英难度的"},
        {"{4}", "通关"},
        {"{5}", "后，发现了妖魔的宝库，得到了"},
        {"{6}", "在冒险过程中意外发现了"},
        {"{7}", "进行祭祀时受到幸运女神眷顾，意外获得了"},
        {"{8}", "完成了首次充值，领取了价值"},
        {"{9}", "的首充礼包奖励"},
        {"{10}", "购买了价值"},
        {"{11}", "的限购礼包，实力快速提升"},
        {"{12}", "在转动"},
        {"{13}", "时，幸运的获得了"},
        {"{14}", "在竞技场大杀四方，达成了"},
        {"{15}", "连胜，谁能阻止TA！"},
        {"{16}", "，成功获得了"},
        {"{17}", "的"},
        {"{18}", "的占领权！"},
        {"{19}", "创建了"},
        {"{20}", "战队，欢迎大家加入！"},
        {"{21}", "战队发布了英雄招募榜，有兴趣的玩家快去瞧瞧吧"},
        {"{22}", "开启"},
        {"{23}", "时，幸运的获得了"},
        {"{24}", "合成了"},
        {"{25}", "实力大增"},
        {"{26}", "战斗力排名第"},
        {"{27}", "上线啦！"},
        {"{28}", "在竞技场蛮力爆发，达到了"},
        {"{29}", "连胜！"},
        {"{30}", "终结了"},
        {"{31}", "的惊人"},
        {"{32}", "经过浴血奋战，通过了组队副本"},
        {"{33}", "恭喜"},
        {"{34}", "成为了尊贵的"},
        {"{35}", "开启了"},
        {"{36}", "穿戴"},
        {"{37}", "隆重登场！"},
        {"{38}", "战队打败了"},
        {"{39}", "，成功抢夺了"},
        {"{40}", "位的魔化附魔，实力得到巨大的提升！"},
        {"{41}", "等级排名第"},
        {"{42}","战队"},
        {"{43}", "在竞技场达到了20连胜，部落人民表示压力山大！" },
        {"{44}", "在竞技场大杀四方，达到了30连胜，我和我的小伙伴们都惊呆了！" },
        {"{45}", "在竞技场所向披靡，达到了40连胜，已经无人可挡了！" },
        {"{46}", "达到了50连胜，成功的主宰了竞技场，君临天下" },
        {"{47}", "达到了60连胜，超凡入圣，成为部落战神！" },
        {"{48}", "达到了" },
        {"{49}", "连胜，超越了神的杀戮，上天下地，唯我独尊！" },
        {"{50}","攻击了你的元素塔占领点"},
        {"{51}","抢占了你的元素塔占领点"},
        {"{52}","快去报仇吧."},
        {"{53}","打败了"},
        {"{54}","成为了"},
        {"{55}","经过激烈的战斗终于击败了"},
        {"{56}","在击败"},
        {"{57}","的战斗意外获得了"},
        {"{58}","将他的"},
        {"{59}","战队提升到了"},
        {"{60}","级"},
        {"{61}","成功击败了"},
        {"{62}","的守卫怪物，威风八面！"},
        {"{63}","恭喜玩家"},
        {"{64}","第一个通过了"},
        {"{65}","第二个通过了"},
        {"{66}","第三个通过了"},
        {"{67}","，真是无人可挡！"},
        {"{68}","获得了一个"},
        {"{69}","将他的战争旗帜提升到第"},
        {"{70}","成功升级到"},
        {"{71}","新的占领者，霸气外漏！"},
        {"{72}","连胜，我和我的小伙伴都震惊了！"},
        {"{73}","你的"},
        {"{74}","连胜,被"},
        {"{75}","终结了！复仇吧，少年！"},
        {"{76}","经过不断的努力终于达成了附魔全部达到"},
        {"{77}","级，并获得了神灵的奖励"},
        {"{78}","在"},
        {"{79}","的带领下在与"},
        {"{80}","战斗中坚韧不屈。对"},
        {"{81}","造成了大量伤害，现在"},
        {"{82}","还剩余 10% 血量。"},
        {"{83}","战队的"},
        {"{84}","拼死一击勇敢的击败了"},
        {"{85}","对"},
        {"{86}","造成了最后一击。"},
        {"{87}","战队全体成员将获得一份神秘奖励。"},
        {"{88}","造成了最后一击，将获得一份神秘奖励。"},
        {"{89}","将"},
        {"{90}","实力大幅提升！"},
        {"{91}","实力无人能挡！"},
        {"{92}","实力已经近神！"},
        {"{93}","达到满级，实力已经超神！"},
        {"{94}","土豪"},
        {"{95}","使用"},
        {"{96}","祝全服玩家劳动节快乐！祝大家都能把努力和汗水变成明天成功的果实！这是"},
        {"{97}","次送出祝福！劳动诚可贵，身体价更高!再次祝大家健康快乐！"},
        {"{98}","的51限购礼包，实力快速提升"},	
    };

    /// <summary>
    /// <Type:KeyTxt:KeyTxt>
    /// </summary>
    private static XMap<int, ChatBroadcast.ParseKeywordFunc> mParseFuncs = new XMap<int,ParseKeywordFunc>
        {
            {
                (int)KeywordType.User,
                ParseKeywordName              
            },
            {
                (int)KeywordType.Props,
                ParseKeywordProps
            },
            {
                (int)KeywordType.Duplicate,
                ParseKeywordDuplicate
            },
            {
                (int)KeywordType.TeamDuplicate,
                ParseKeywordTeamDuplicate
            },
            {
                (int)KeywordType.Turntable,
                ParseKeywordTurntable
            },

            {
                (int)KeywordType.ResSpotArea,
                ParseKeywordResSpotArea
            },
            {
                (int)KeywordType.ResSpotSpot,
                ParseKeywordResSpotName
            },
            {
                (int)KeywordType.Rank,
                ParseKeywordRank
            },
            {
                (int)KeywordType.ClickGiftsBag,
                ParsekeywordGiftsBag
            },
            {
                (int)KeywordType.Vip,
                ParseKeywordVip
            },
            {
                (int)KeywordType.Enchant,
                ParseKeywordEnchant
            },
            {
                (int)KeywordType.GoldGuard,
                ParseKeywordGoldGuard
            },
            {
                (int)KeywordType.ElementTower,
                ParseKeywordElementTower
            },
            {
                (int)KeywordType.FightTeamBoss,
                ParseKeywordFightTeamBoss
            },
            {
                (int)KeywordType.WorldBoss,
                ParseKeywordWorldBoss
            },
            {
                (int)KeywordType.ResDecode,
                ParseKeywordRes
            },
            {
                (int)KeywordType.NULL,
                ParseKeyword
            }
        };

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Expects &lt;type:gameid:name&gt;: sKeyType[1] is the game id and sWord is the name. The pair
    /// goes to ChatMessage.CollectUserInfo first, so it is recorded whether or not a link is made.
    /// </summary>
    public static string ParseKeywordName(KeywordStruct keyword)
    {
        int gameid = 0;
        // A non-numeric id leaves gameid at 0.
        int.TryParse(keyword.sKeyType[1], out gameid);
        ChatMessage.CollectUserInfo(keyword.sWord, (uint)gameid);

        string msg = string.Empty;
        // Other players get a clickable name link keyed by their id. The local player's own name
        // is only colored, with no link.
        if (gameid != PlayerInfo.m_dwGameID)
        {
            msg = ChatMessage.PackKeyword("用户", keyword.sKeyType[1], keyword.sWord, COLOR_NAME);
        }
        else
        {
            msg = "[" + COLOR_NAME + "]" + keyword.sWord + "[-]";
        }
        return msg;
    }

    /// <summary>
    /// Treats sWord as an item id. When the item table has it, the result is the item's linked name
    /// inside 【】 brackets, colored by Item.ColorValue and closed by [-]. An unknown id yields empty
    /// text, which removes the tag.
    /// </summary>
    public static string ParseKeywordProps(KeywordStruct keyword)
    {
        string msg = string.Empty;
        G_ItemBase baseEx = new G_ItemBase();
        int index = 0;
        int.TryParse(keyword.sWord, out index);
        if (ScriptInfo.GetItemBase(index, ref baseEx))
        {
            msg = "【" + Item.ColorValue(ref baseEx) + ChatMessage.PackKeyword("物品", keyword.sWord, ChatInput.BytesToString(baseEx.szName), string.Empty) + "[-]】";
        }
        return msg;
    }

    public static string ParseKeywordDuplicate(KeywordStruct keyword)
    {
        string msg = string.Empty;
        int id = 0;
        int.TryParse(keyword.sWord, out id);
        // For id 201003: type = 2 - 1 = 1, chapter = 1003 / 1000 - 1 = 0, and difficult = 3 - 1 =
        // 2. The lookup below then receives (1, 3, 1): chapter and difficulty are passed as
        // written in the id, and only type is shifted down by one.
        int chapter = id % 100000 / 1000 - 1;
        int difficult = id % 1000 - 1;
        int type = id / 100000 - 1;
        G_FightingScene scene = new G_FightingScene();
        // A result above zero means the scene was found; otherwise the tag becomes empty text.
        if (ScriptInfo.GetFightingScene(chapter + 1, difficult + 1, type, ref scene) > 0)
        {
            msg = ChatMessage.PackKeyword("其他", keyword.sWord, ChatInput.BytesToString(scene.cSceneName), COLOR_LINK);
        }
        return msg;
    }

    /// <summary>
    /// Here id is chapter * 1000 + difficulty, and both are shifted down by one before the lookup:
    /// id 3002 gives chapter 2 and difficult 1.
    /// </summary>
    public static string ParseKeywordTeamDuplicate(KeywordStruct keyword)
    {
        string msg = string.Empty;
        int id = 0;
        int.TryParse(keyword.sWord, out id);
        int chapter = id / 1000 - 1;
        int difficult = id % 1000 - 1;
        G_TeamDuplicate scene = new G_TeamDuplicate();
        if (ScriptInfo.GetTeamDuplicate(chapter, difficult, ref scene) > 0)
        {
            // The display text is the scene name followed by a localized difficulty label in
            // parentheses. One label is used for difficult > 0 and the other for 0 or less.
            msg = ChatMessage.PackKeyword("其他", keyword.sWord, ChatInput.BytesToString(scene.cSceneName) + "(" + UILabelEx.Get(difficult > 0 ? "精英" : "普通") + ")", COLOR_LINK);
        }
        return msg;
    }

    /// <summary>
    /// sWord 0, 1 or 2 selects one of three wheel names, and any other value yields empty text. The
    /// link key is a fixed panel path rather than the id.
    /// </summary>
    public static string ParseKeywordTurntable(KeywordStruct keyword)
    {
        string msg = string.Empty;
        int id = 0;
        int.TryParse(keyword.sWord, out id);

        List<string> turntableInfo = new List<string>() { "优秀转盘", "卓越转盘", "史诗转盘" };
        if (id >= 0 && id < turntableInfo.Count)
        {
            msg = ChatMessage.PackKeyword("转盘", "Activities/TurntablePanel", turntableInfo[id], COLOR_LINK);
        }
        return msg;
    }

    /// <summary>
    /// Two chained lookups: the id finds a resource scene, and that scene's iAreaID finds the area
    /// whose name is shown. Failure at either step gives empty text. The link key stays the
    /// original id.
    /// </summary>
    public static string ParseKeywordResSpotArea(KeywordStruct keyword)
    {
        string msg = string.Empty;
        int id = 0;
        int.TryParse(keyword.sWord, out id);
        G_ResourceScene sence = new G_ResourceScene();
        if (ScriptInfo.G_GetResourceScene(id, ref sence) > 0)
        {
            G_ResourceArea area = new G_ResourceArea();
            if (ScriptInfo.G_GetResourceArea(sence.iAreaID, ref area) > 0)
            {
                msg = ChatMessage.PackKeyword("其他", keyword.sWord, ChatInput.BytesToString(area.cName), COLOR_LINK);
            }
        }
        return msg;
    }

    /// <summary>
    /// Splits the id into thousands and remainder to find the spot; 12005 gives (12, 5). It then
    /// shows the name of the spot's quality entry, not a name of the spot itself.
    /// </summary>
    public static string ParseKeywordResSpotName(KeywordStruct keyword)
    {
        string msg = string.Empty;
        int id = 0;
        int.TryParse(keyword.sWord, out id);
        G_ResourceSpot spot = new G_ResourceSpot();
        if (ScriptInfo.G_GetResourceSpot(id / 1000, id % 1000, ref spot) > 0)
        {
            G_ResourceQuality quality = new G_ResourceQuality();
            if (ScriptInfo.G_GetResourceQuality(spot.iQuality, ref quality) > 0)
            {
                msg = ChatMessage.PackKeyword("其他", keyword.sWord, ChatInput.BytesToString(quality.cName), COLOR_LINK);
            }
        }
        return msg;
    }

    /// <summary>
    /// Unlike most lookups here, GetRankStatus returns a bool; false leaves the tag empty.
    /// </summary>
    public static string ParseKeywordRank(KeywordStruct keyword)
    {
        string msg = string.Empty;
        int id = 0;
        int.TryParse(keyword.sWord, out id);
        G_RankStatus rank = new G_RankStatus();
        if (ScriptInfo.GetRankStatus(id, ref rank))
        {
            msg = ChatMessage.PackKeyword("其他", keyword.sWord, ChatInput.BytesToString(rank.strName), COLOR_LINK);
        }
        return msg;
    }

    /// <summary>
    /// Ids 1 to 3 produce a link that opens a gift panel, with a comma before it and '!' after, so
    /// it reads as the tail of the sentence. Ids 2 and 3 open the same panel path under different
    /// labels. Any other id gives empty text.
    /// </summary>
    public static string ParsekeywordGiftsBag(KeywordStruct keyword)
    {
        string msg = string.Empty;
        int id = 0;
        int.TryParse(keyword.sWord, out id);
        if (id == 1)
        {
            msg = "," + ChatMessage.PackKeyword("首充礼包", "Activities/FirstChargePanel", "点击这里领取", COLOR_LINK) + "!";      
        }
        else if (id == 2)
        {
            msg = "," + ChatMessage.PackKeyword("限购礼包", "Activities/BuyGiftBagPanel", "点击这里购买", COLOR_LINK) + "!";      
        }
        else if (id == 3)
        {
            msg = "," + ChatMessage.PackKeyword("新年礼包", "Activities/BuyGiftBagPanel", "点击这里购买", COLOR_LINK) + "!";     
        }

        return msg;
    }

    /// <summary>
    /// Maps VIP levels 1 to 5 to localized titles.
    /// </summary>
    public static string ParseKeywordVip(KeywordStruct keyword)
    {
        string msg = string.Empty;
        int id = 0;
        int.TryParse(keyword.sWord, out id);
        string level = string.Empty;
        switch (id)
        {
            case 1:
                level = UILabelEx.Get("白金VIP1");
                break;
            case 2:
                level = UILabelEx.Get("钻石VIP2");
                break;
            case 3:
                level = UILabelEx.Get("至尊VIP3");
                break;
            case 4:
                level = UILabelEx.Get("水晶VIP4");
                break;
            case 5:
                level = UILabelEx.Get("紫晶VIP5");
                break;
        }
        // This runs for every id, so an id outside 1 to 5 still produces a VIP link, with empty
        // display text.
        msg = ChatMessage.PackKeyword("VIP", keyword.sWord, level, COLOR_LINK);

        return msg;
    }

    /// <summary>
    /// Reads the enchant type from sKeyType[1] and, when the tag has a third field, a one-based
    /// position from sKeyType[2]. "&lt;12:3&gt;" shows only the type name, while "&lt;12:3:2&gt;"
    /// appends the entry at liEnchantIdx[1] and the localized enchant suffix. Nothing here checks
    /// these indexes; ParseTxt catches out-of-range and missing-key exceptions raised here.
    /// </summary>
    public static string ParseKeywordEnchant(KeywordStruct keyword)
    {
        string msg = string.Empty;
        string value = string.Empty;
        int index = 0; 
        int.TryParse(keyword.sKeyType[1], out index);
        value = UILabelEx.Get(GWord.dictEnchantType[index]);

        if (keyword.sKeyType.Count > 2)
        {
            int position = 0;
            int.TryParse(keyword.sKeyType[2], out position);
            value = value + UILabelEx.Get(GWord.liEnchantIdx[position - 1]) + UILabelEx.Get("附魔");
        }
        // The link key is the type field, not an id.
        msg = ChatMessage.PackKeyword("其他", keyword.sKeyType[0], value, COLOR_LINK);

        return msg;
    }

    /// <summary>
    /// Ignores every field but the type, which becomes the link key; the text is always the
    /// localized gold-guard label.
    /// </summary>
    public static string ParseKeywordGoldGuard(KeywordStruct keyword)
    {
        string msg = string.Empty;
        msg = ChatMessage.PackKeyword("其他", keyword.sKeyType[0], UILabelEx.Get("金矿守卫"), COLOR_LINK);
        return msg;
    }

    /// <summary>
    /// Looks up a tower checkpoint by id. A failed lookup is logged with the raw id text and yields
    /// empty text.
    /// </summary>
    public static string ParseKeywordElementTower(KeywordStruct keyword)
    {
        string msg = string.Empty;
        int id = 0;
        int.TryParse(keyword.sWord, out id);
        G_TowerCheckPoint point = new G_TowerCheckPoint();
        if (ScriptInfo.G_GetTowerCheckPoint(id, ref point) > 0)
        {
            msg = ChatMessage.PackKeyword("其他", keyword.sWord, ChatInput.BytesToString(point.cName), COLOR_LINK);
        }
        else
        {
            Debug.LogError("元素塔cpid查找失败,id=" + keyword.sWord);
        }
        return msg;
    }

    /// <summary>
    /// Same pattern for a team boss: the id names a monster group, and the shown name is that
    /// group's boss name.
    /// </summary>
    public static string ParseKeywordFightTeamBoss(KeywordStruct keyword)
    {
        string msg = string.Empty;
        int id = 0;
        int.TryParse(keyword.sWord, out id);
        G_MonsterBaseInfo boss = new G_MonsterBaseInfo();
        if (ScriptInfo.GetMonsterGroupBossInfo(id, ref boss) > 0)
        {
            msg = ChatMessage.PackKeyword("其他", keyword.sWord, ChatInput.BytesToString(boss.cName), COLOR_LINK);
        }
        else
        {
            Debug.LogError("战队BOSS名称查找失败, id=" + id);
        }
        return msg;
    }

    /// <summary>
    /// Two steps: the world-boss entry supplies iMonsterGroupID, and that group's boss info
    /// supplies the displayed name. Only the first lookup decides between a link and a logged
    /// error.
    /// </summary>
    public static string ParseKeywordWorldBoss(KeywordStruct keyword)
    {
        string msg = string.Empty;
        int id = 0;
        int.TryParse(keyword.sWord, out id);
        G_BossBase boss = new G_BossBase();
        if (WorldBossStruct.GetBossBase(id, ref boss) > 0)
        {
            G_MonsterBaseInfo monster = new G_MonsterBaseInfo();
            ScriptInfo.GetMonsterGroupBossInfo((int)boss.iMonsterGroupID, ref monster);
            msg = ChatMessage.PackKeyword("其他", keyword.sWord, ChatInput.BytesToString(monster.cName), COLOR_LINK);
        }
        else
        {
            Debug.LogError("世界boss名城查找失败,id = " + id);
        }
        return msg;
    }

    /// <summary>
    /// This needs the form &lt;type:kind:id&gt;. Kind 1 takes the name from PropItem.m_itemName and
    /// kind 2 takes it from the item table. Anything shorter, any other kind, or an id the item
    /// table lacks yields the error text in place of the tag.
    /// </summary>
    public static string ParseKeywordRes(KeywordStruct keyword)
    {
        string msg;
        // With exactly three fields, sKeyType[2] is also sWord; any fields after it are ignored.
        if (keyword.sKeyType.Count < 3)
        {
            return "错误的配置！";
        }
        int index = 0;
        int.TryParse(keyword.sKeyType[2], out index);
        int type = 0;
        int.TryParse(keyword.sKeyType[1], out type);
        if (type == 1)
        {
            // Kind 1 shows the stored name with no color and no closing markup, linked under the
            // id text.
            msg = ChatMessage.PackKeyword("其他", keyword.sKeyType[2], PropItem.m_itemName[index], string.Empty);
        }
        else if (type == 2)
        {
            G_ItemBase baseEx = new G_ItemBase();
            if (!ScriptInfo.GetItemBase(index, ref baseEx))
            {
                Debug.LogError("error item id = " + index);
                return "错误的配置！";
            }
            // Kind 2 puts the item's color before the link and closes it with [-], like
            // ParseKeywordProps but without the 【】 brackets.
            msg = Item.ColorValue(ref baseEx) + ChatMessage.PackKeyword("物品", keyword.sKeyType[2], Converter.RealTrim(baseEx.szName), string.Empty) + "[-]";
        }
        else
        {
            msg = "错误的配置！";
        }
        return msg;
    }

    /// <summary>
    /// Fallback for type 0 and for any type code with no registered parser. It shows sWord as
    /// written, linked under the type field.
    /// </summary>
    public static string ParseKeyword(KeywordStruct keyword)
    {
        string msg = string.Empty;
        msg = ChatMessage.PackKeyword("其他", keyword.sKeyType[0], keyword.sWord, COLOR_LINK);
        return msg;
    }

    /// <summary>
    /// Rebuilds the tag text as it appeared, since sKeyType holds every field including the final
    /// word: ["1","1001","Tom"] becomes "&lt;1:1001:Tom&gt;". ParseTxt relies on this to find the
    /// text to replace.
    /// </summary>
    public static string RestoreKeyword(KeywordStruct keyword)
    {
        string key = "<";
        foreach (string k in keyword.sKeyType)
        {
            key += k + ":";
        }
        // Remove drops the trailing ':'. An empty sKeyType would give ">", but ParseTextToKeyword
        // only emits tags with at least two fields.
        key = key.Remove(key.Length - 1) + ">";
        return key;
    }

    //<Type:KeyTxt:KeyTxt>
    public static string ParseTxt(string txt, List<object> keywordList)
    {
        // A null list returns null rather than the text.
        if (keywordList == null || keywordList.Count < 0)
        {
            return null;
        }

        // Tags are replaced first and placeholders second, so {n} placeholders inside text
        // returned by a parser are also localized.
        string ret = txt;
        //replace keyword
        for (int i = 0; i < keywordList.Count; i++)
        {
            int keytype = 0;
            // Each entry is a boxed KeywordStruct cast back here. A non-numeric type field parses
            // to 0 and selects the fallback parser.
            int.TryParse(((KeywordStruct)keywordList[i]).sKeyType[0], out keytype);

            string keyword = string.Empty;
            try
            {
                // Unregistered codes, including ValueOrString, fall through to the NULL entry.
                if (mParseFuncs.ContainsKey(keytype))
                {
                    keyword = mParseFuncs[keytype](((KeywordStruct)keywordList[i]));
                }
                else
                {
                    keyword = mParseFuncs[(int)KeywordType.NULL](((KeywordStruct)keywordList[i]));
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // Too few fields, indexes past a table and keys missing from a dictionary all end
                // in these blocks. The reconstructed tag is logged and replaced by empty text; any
                // other exception type is not caught.
                Debug.LogError("关键字解析失败, key = " + RestoreKeyword(((KeywordStruct)keywordList[i])));
                keyword = string.Empty;
            }
            catch (IndexOutOfRangeException)
            {
                Debug.LogError("关键字解析失败, key = " + RestoreKeyword(((KeywordStruct)keywordList[i])));
                keyword = string.Empty;
            }
            catch (KeyNotFoundException)
            {
                Debug.LogError("关键字解析失败, key = " + RestoreKeyword(((KeywordStruct)keywordList[i])));
                keyword = string.Empty;
            }

            string key = RestoreKeyword(((KeywordStruct)keywordList[i]));
            // Replace changes every copy of the tag. A tag that appears twice is rendered once,
            // and later list entries for it find nothing left to replace.
            ret = ret.Replace(key, keyword);
        }

        foreach (var info in mTxtInfo)
        {
            // Every placeholder in the table is applied on each call, whether or not the text
            // contains it.
            ret = ret.Replace(info.Key, UILabelEx.Get((string)info.Value));
        }
        return ret;
    }

    /*
     * <0:123>
     */
    public static List<object> ParseTextToKeyword(string txt)
    {
        // Scans left to right. A '<' starts a tag whose fields are split on ':' up to the next
        // '>'. For "a<1:7>b<x>c" the result is one keyword with sKeyType ["1","7"] and sWord "7";
        // "<x>" has no ':' and is skipped.
        List<object> keywordList = new List<object>();
        int maxLen = txt.Length;
        int curIdx = 0;
        while (curIdx < maxLen)
        {
            if (txt[curIdx] == '<')
            {
                curIdx++;
                KeywordStruct kws = new KeywordStruct();
                kws.sKeyType = new List<string>();
                // offsetIdx is the index just after '<', stored in offset.
                int offsetIdx = curIdx;
                while (curIdx < maxLen)
                {
                    // The '>' is searched for from the current field each time. If none remains,
                    // scanning stops and the unfinished tag is dropped.
                    int endIndex = txt.IndexOf('>', curIdx);
                    if (endIndex < 0)
                    {
                        curIdx = maxLen;
                        break;
                    }

                    // A ':' before the '>' ends another field. A ':' after it, or no ':' at all,
                    // means the current field is the last one.
                    int index = txt.IndexOf(':', curIdx);
                    if (index < 0)
                    {
                        // A tag with no ':' produces no keyword, and parsing resumes after its
                        // '>'.
                        if (kws.sKeyType.Count == 0)
                        {
                            curIdx = endIndex + 1;
                        }
                        else
                        {
                            // The final field is stored both as sWord and as the last sKeyType
                            // entry, which RestoreKeyword needs to rebuild the tag.
                            kws.sWord = txt.Substring(curIdx, endIndex - curIdx);
                            kws.sKeyType.Add(kws.sWord);
                            curIdx = endIndex + 1;
                            kws.offset = offsetIdx;
                            keywordList.Add(kws);
                        }
                        break;
                    }
                    else if (index > endIndex)
                    {
                        // Same rule when the next ':' lies beyond this tag's '>': a tag with
                        // fields is completed, and a tag without any is skipped.
                        if (kws.sKeyType.Count > 0)
                        {
                            kws.sWord = txt.Substring(curIdx, endIndex - curIdx);
                            kws.sKeyType.Add(kws.sWord);
                            curIdx = endIndex + 1;
                            kws.offset = offsetIdx;
                            keywordList.Add(kws);
                        }
                        else
                        {
                            curIdx = endIndex + 1;
                        }
                        break;
                    }
                    else
                    {
                        // The field is the text between the current position and the ':'. A '<'
                        // inside a tag is not treated specially, so it becomes part of a field.
                        string key = txt.Substring(curIdx, index - curIdx);
                        kws.sKeyType.Add(key);
                        curIdx = index + 1;
                    }
                }
            }
            else
            {
                curIdx++;
            }
        }

        return keywordList;
    }

    public static string ParseTxt(string txt)
    {
        // Extracts the tags from the same text it then renders.
        return ParseTxt(txt, ParseTextToKeyword(txt));
    }
}
