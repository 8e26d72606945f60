/*
 * Reads config.json from the Unity data folder on the first lookup and keeps the parsed tree in
 * s_tables for every later call. Rows walks one table's array, Matches and Row pick the first row
 * whose integer key columns equal the given values, and Value turns a row into a struct by
 * reflection, recursing into nested structs and arrays. Get fills a struct and reports 1 or 0,
 * List gathers distinct values of one column into a caller's array, and the public getters only
 * fix the table name and the key columns. Nothing is indexed, so each lookup scans its table from
 * the start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using LitJson;
using UnityEngine;

/// <summary>
/// The config tables, read from config.json in the data folder on first use. The file holds an
/// array of rows for each table, named after its G_* struct (the treasure and worker events, both
/// G_NormalEventProbability, are TreasureEvent and WorkerEvent). A row's columns fill the struct's
/// fields of the same name (text into byte[] fields as UTF-8); its key columns (iID and the like)
/// select it.
/// </summary>
public static class ScriptInfo
{
    /// <summary>
    /// Null until the first Rows call; the shown code never resets it, so the file is parsed once
    /// and later edits to it are not seen.
    /// </summary>
    static JsonData s_tables;

    static IEnumerable<JsonData> Rows(string table)
    {
        // If the file is missing or the JSON is malformed, this line throws before the assignment,
        // so s_tables stays null and the next lookup tries again.
        if (s_tables == null)
            s_tables = JsonMapper.ToObject(File.ReadAllText(Application.dataPath + "/config.json"));
        // An absent table yields no rows rather than failing, so every lookup on it reports 0,
        // null or an empty list.
        if (!s_tables.ContainsKey(table))
            yield break;
        JsonData rows = s_tables[table];
        for (int i = 0; i < rows.Count; i++)
            yield return rows[i];
    }

    /// <summary>Whether the row's key columns (name, value pairs) all match.</summary>
    static bool Matches(JsonData row, object[] keys)
    {
        // keys alternate a column name and an int value, e.g. {"iWorldID", 2, "iSceneID", 5};
        // every pair must match. The value must be a boxed int, and the column must hold a JSON
        // integer, or the casts throw InvalidCastException.
        for (int i = 0; i < keys.Length; i += 2)
            if (!row.ContainsKey((string)keys[i]) || (int)row[(string)keys[i]] != (int)keys[i + 1])
                return false;
        // With no keys the loop does not run, so every row matches and Row returns the table's
        // first row.
        return true;
    }

    /// <summary>The first row whose key columns all match.</summary>
    static JsonData Row(string table, object[] keys)
    {
        // Only the first match is used; later rows with the same keys are never read.
        foreach (JsonData row in Rows(table))
            if (Matches(row, keys))
                return row;
        return null;
    }

    static object Value(JsonData j, Type t)
    {
        // byte[] is tested before the general array branch because it is itself an array; text
        // becomes its UTF-8 bytes with no terminator, e.g. "abc" gives 3 bytes.
        if (t == typeof(byte[]))
            return Encoding.UTF8.GetBytes((string)j);
        if (t == typeof(string))
            return (string)j;
        // bool is tested here because it is also primitive, and a JSON boolean would fail the
        // number casts below.
        if (t == typeof(bool))
            return (bool)j;
        if (t.IsArray)
        {
            Array a = Array.CreateInstance(t.GetElementType(), j.Count);
            for (int i = 0; i < j.Count; i++)
                a.SetValue(Value(j[i], t.GetElementType()), i);
            return a;
        }
        if (t.IsPrimitive)
            return Convert.ChangeType(j.IsDouble ? (double)j : j.IsLong ? (long)j : (int)j, t);
        // Any other type is built with its parameterless constructor. For a struct, o is a box, so
        // SetValue changes the object that is returned. Columns with no public field of the same
        // name are ignored, and fields with no column keep their defaults.
        object o = Activator.CreateInstance(t);
        foreach (FieldInfo f in t.GetFields())
            if (j.ContainsKey(f.Name))
                f.SetValue(o, Value(j[f.Name], f.FieldType));
        return o;
    }

    /// <summary>Fills data from the matching row of table; 1 when found, else 0 and data is left as it was.</summary>
    internal static int Get<T>(string table, ref T data, params object[] keys) where T : struct
    {
        JsonData row = Row(table, keys);
        if (row == null)
            return 0;
        // data is replaced by a newly built value, so any field without a column is reset to its
        // default rather than keeping the caller's earlier value.
        data = (T)Value(row, typeof(T));
        return 1;
    }

    internal static int Get<T>(ref T data, params object[] keys) where T : struct
    {
        // The table name is the struct's own type name, e.g. ref G_ItemBase reads table
        // "G_ItemBase".
        return Get(typeof(T).Name, ref data, keys);
    }

    /// <summary>Copies the column of every row (that matches keys) into ids; returns how many.</summary>
    internal static int List(string table, string column, int[] ids, params object[] keys)
    {
        // Values are kept only once: the search covers just the first n filled slots, so stale
        // values in the unfilled tail don't count. Example: column values 3, 3, 5 with ids of
        // length 4 leave 3 and 5 at the front and return 2.
        int n = 0;
        foreach (JsonData row in Rows(table))
        {
            // Stops when ids is full, so its length caps the result and later distinct values are
            // dropped.
            if (n >= ids.Length)
                break;
            if (Matches(row, keys) && Array.IndexOf(ids, (int)row[column], 0, n) < 0)
                ids[n++] = (int)row[column];
        }
        return n;
    }

    /// <summary>
    /// These five getters report a match as bool; the getters below return Get's 1 or 0.
    /// </summary>
    public static bool GetItemBase(int id, ref G_ItemBase data) { return Get(ref data, "iID", id) > 0; }
    public static bool GetArmyBase(int armyId, ref G_Army data) { return Get(ref data, "iArmyID", armyId) > 0; }
    public static bool GetRankStatus(int id, ref G_RankStatus data) { return Get(ref data, "iID", id) > 0; }
    public static bool GetItemDesign(int itemId, ref G_ItemDesign data) { return Get(ref data, "iID", itemId) > 0; }
    public static bool GetDailyQuestRewardData(int level, ref G_DailyQuestReward data) { return Get(ref data, "iLevel", level) > 0; }

    public static int GetFightingScene(int world, int scene, int difficulty, ref G_FightingScene data) { return Get(ref data, "iWorldID", world, "iSceneID", scene, "iDifficulty", difficulty); }
    public static int GetTeamDuplicate(int chapter, int difficulty, ref G_TeamDuplicate data) { return Get(ref data, "iChapter", chapter, "iDifficulty", difficulty); }
    public static int GetWorldSceneReward(int world, int index, ref G_WorldSceneReward data) { return Get(ref data, "iWorldID", world, "iIndex", index); }
    public static int GetMonsterGroup(int world, int groupId, ref G_MonsterGroup data) { return Get(ref data, "iWorldID", world, "iGroupID", groupId); }
    public static int GetMonsterBaseInfoData(int id, ref G_MonsterBaseInfo data) { return Get(ref data, "iID", id); }
    /// <summary>The boss of a monster group: the monster whose iMonsterGroupID column names the group.</summary>
    public static int GetMonsterGroupBossInfo(int groupId, ref G_MonsterBaseInfo data) { return Get(ref data, "iMonsterGroupID", groupId); }
    public static int GetSkillMain(int id, ref G_SkillMain data) { return Get(ref data, "iID", id); }
    public static int GetVipTypeInfo(int grade, ref G_VipType data) { return Get(ref data, "iGrade", grade); }
    public static int GetVipPrivilege(int grade, int type, ref G_VipPrivilege data) { return Get(ref data, "iGrade", grade, "iType", type); }
    public static int G_GetChargeData(int pid, ref G_ChargeData data) { return Get(ref data, "iPID", pid); }
    public static int G_GetItemChip(int itemId, ref G_ItemChip data) { return Get(ref data, "iID", itemId); }
    public static int G_GetAttributesReward(int id, ref G_AttributesReward data) { return Get(ref data, "iID", id); }
    public static int G_GetResourceScene(int id, ref G_ResourceScene data) { return Get(ref data, "iID", id); }
    public static int G_GetResourceArea(int id, ref G_ResourceArea data) { return Get(ref data, "iID", id); }
    public static int G_GetResourceSpot(int area, int spot, ref G_ResourceSpot data) { return Get(ref data, "iAreaID", area, "iSpotID", spot); }
    public static int G_GetResourceQuality(int quality, ref G_ResourceQuality data) { return Get(ref data, "iID", quality); }
    public static int G_GetTowerCheckPoint(int id, ref G_TowerCheckPoint data) { return Get(ref data, "iID", id); }
    public static int GetBossBase(int id, ref G_BossBase data) { return Get(ref data, "iID", id); }
    public static int G_GetTurntableBase(int id, ref G_TurntableBase data) { return Get(ref data, "iTurntableID", id); }
    public static int G_GetTurntableRelation(int id, ref G_TurntableRelation data) { return Get(ref data, "iTurntableID", id); }
    public static int G_GetHelpInfo(int id, ref G_HelpInfo data) { return Get(ref data, "iID", id); }
    public static int G_GetMasterTitle(int id, ref G_MasterTitle data) { return Get(ref data, "iID", id); }
    public static int GetValueRange(int id, ref G_ValueRange data) { return Get(ref data, "iID", id); }
    public static int GetClassStatus(int id, ref G_ClassStatus data) { return Get(ref data, "iID", id); }
    public static int GetDailyQuestData(int id, ref G_DailyQuest data) { return Get(ref data, "iID", id); }
    public static int GetItemBuff(int id, ref G_ItemBuff data) { return Get(ref data, "iID", id); }
    public static int GetEvent(int id, ref G_Event data) { return Get(ref data, "iID", id); }
    public static int GetEventAward(int eventId, int awardId, ref G_EventAward data) { return Get(ref data, "iEventID", eventId, "iAwardID", awardId); }
    /// <summary>
    /// The treasure and worker tables share the G_NormalEventProbability struct, so the type name
    /// can't pick the table and it is passed explicitly.
    /// </summary>
    public static int GetTreasueEvent(int index, ref G_NormalEventProbability data) { return Get("TreasureEvent", ref data, "iIndex", index); }
    public static int GetWorkerEvent(int index, ref G_NormalEventProbability data) { return Get("WorkerEvent", ref data, "iIndex", index); }
    public static int GetBuildingUpgrade(int type, int grade, ref G_BuildingUpgrade data) { return Get(ref data, "iBuildingType", type, "iGrade", grade); }

    /// <summary>The reward of the row of this type whose rank range [iMinRank, iMaxRank] holds rank.</summary>
    public static int G_GetTopReward(int type, int rank, ref G_TopReward data)
    {
        foreach (JsonData row in Rows("G_TopReward"))
        {
            // Both range ends are inclusive, and the first row in file order wins. With rows [1,3]
            // and [4,10] of the same type, rank 4 picks the second row, and rank 11 finds none and
            // returns 0.
            if ((int)row["iType"] == type && (int)row["iMinRank"] <= rank && rank <= (int)row["iMaxRank"])
            {
                data = (G_TopReward)Value(row, typeof(G_TopReward));
                return 1;
            }
        }
        return 0;
    }

    /// <summary>Adds every row of the talent (one a level) to rows; returns how many.</summary>
    public static int GetTalentStatus(int talentId, List<G_TalentStatus> rows)
    {
        // rows is only appended to, never cleared, so a reused list keeps its older entries; the
        // count covers this call's additions only.
        int n = 0;
        foreach (JsonData row in Rows("G_TalentStatus"))
        {
            if ((int)row["iID"] == talentId)
            {
                rows.Add((G_TalentStatus)Value(row, typeof(G_TalentStatus)));
                n++;
            }
        }
        return n;
    }

    /// <summary>
    /// ids is filled in place and the reference is never replaced; its length caps how many ids
    /// come back.
    /// </summary>
    public static int GetArmyList(ref int[] ids) { return List("G_Army", "iArmyID", ids); }
    public static int GetDailyQuestList(ref int[] ids) { return List("G_DailyQuest", "iID", ids); }

    public static int G_GetHelpInfoId(int main, int sub, ref int id)
    {
        // Both iMainID and iSubID must match; when no row matches, id keeps the caller's value.
        JsonData row = Row("G_HelpInfo", new object[] { "iMainID", main, "iSubID", sub });
        if (row == null)
            return 0;
        id = (int)row["iID"];
        return 1;
    }

    /// <summary>Writes the help topics' main ids into buf, at most bytes/4 of them; returns how many.</summary>
    public static int G_GetAllMainID(ref IntPtr buf, int bytes)
    {
        // Each int takes 4 bytes, so bytes 40 allows at most 10 ids, and bytes 3 allows none.
        // Marshal.Copy then writes n ints to the memory at buf, which must hold at least that
        // many.
        int[] ids = new int[bytes / 4];
        int n = List("G_HelpInfo", "iMainID", ids);
        Marshal.Copy(ids, 0, buf, n);
        return n;
    }

    public static int G_GetAllSubID(int main, ref IntPtr buf, int bytes)
    {
        int[] ids = new int[bytes / 4];
        // Gathers only the sub ids of rows whose iMainID equals main, each kept once, in the same
        // capped way.
        int n = List("G_HelpInfo", "iSubID", ids, "iMainID", main);
        Marshal.Copy(ids, 0, buf, n);
        return n;
    }
}
