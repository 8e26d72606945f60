/*
 * Receives title messages from the server, decodes each payload into a struct, and keeps the
 * player's per-title records and the shared title list in PlayerData up to date. Start binds each
 * pair of main and sub message ids to a handler, and HandleNetMsg looks the pair up and calls that
 * handler. Per-title records are value copies, so each handler reads one, changes it and stores it
 * back. Handlers that touch the title window first fetch the open MasterTitle instance, and they
 * update its labels, effects, buttons and order only when it exists.
 */
using UnityEngine;
using System;

public class TitleNetMsg : GameMsgHandler
{
    private delegate void ReceiveMsg(CMD_Net_Mes data);

    /// <summary>
    /// Maps a combined 64-bit message key to its handler; the values are stored as object and cast
    /// back to ReceiveMsg when a message is dispatched.
    /// </summary>
    private XMap<long, object> MesParser = new XMap<long, object>();

    private void Start()
    {
        Regist(CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_ACTIVE_TITLE, GainTitle);
        Regist(CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_TITLE_USE_SUC, UseTitleSuccess);
        Regist(CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_TITLE_USE_FAIL, UseTitleFail);
        Regist(CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_TITLE_TO_TIME, TitleExpire);

        Regist(CMD_GAME.MAIN_G_ENTER_ENV, CMD_GAME.SUB_G_TITLE_DATA, LoadTitleData);
        Regist(CMD_GAME.MAIN_G_ENTER_ENV, CMD_GAME.SUB_G_TITLE_LIST, LoadTitleList);
        // The same sub id is registered under two main ids, and the combined key keeps them apart:
        // the enter-environment list goes to LoadTitleList and the city one goes to
        // UpdateTitleList.
        Regist(CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_TITLE_LIST, UpdateTitleList);
    }

    private void Regist(CMD_GAME main, CMD_GAME sub, ReceiveMsg parser)
    {
        RegisterNetEvent(main, sub);
        // The main id fills the high 32 bits and the sub id the low bits, so main 5 with sub 7
        // gives 5 × 2^32 + 7 = 21474836487. HandleNetMsg must build its key the same way.
        MesParser.Add(((long)(int)main << 32) + (int)sub, parser);
    }
    private void Update()
    {

    }

    public override void HandleNetMsg(CMD_Net_Mes netData)
    {
        long key = ((long)netData.dwMainID << 32) + netData.dwSubID;
        // Id pairs with no registered handler are ignored.
        if (MesParser.ContainsKey(key))
        {
            ((ReceiveMsg)MesParser[key])(netData);
        }
    }

    private void LoadTitleData(CMD_Net_Mes netData)
    {
        CMD_G_TitleData[] titleData = Converter.Bytes2Structs<CMD_G_TitleData>(netData.byteData, 0);
        foreach (CMD_G_TitleData item in titleData)
        {
            G_TitleData now;
            now.iTitleID = item.iTitleID;
            // Stamps the local game time, in whole seconds, at which this effective time was
            // received.
            now.ibTime = (int)Time.time;
            now.iEffectiveTime = item.iEffectiveTime;
            if (item.bIsUse > 0)
            {
                now.bIsUse = true;
            }
            else
            {
                now.bIsUse = false;
            }
            PlayerData.MyData[(int)PQT_Data.Title, item.iTitleID] = now;
        }
    }

    private void LoadTitleList(CMD_Net_Mes netData)
    {
        CMD_G_TitleList title = Converter.Bytes2Struct<CMD_G_TitleList>(netData.byteData);
        PlayerData.GlobalData[(int)PQT_Data.Title] = title;
    }

    private void GainTitle(CMD_Net_Mes netData)
    {
        CMD_G_ActiveTitle title = Converter.Bytes2Struct<CMD_G_ActiveTitle>(netData.byteData);

        if (PlayerData.MyData.hasData((int)PQT_Data.Title, title.iTitleID))
        {
            // G_TitleData is a value type (its fields are assigned on an unset local below), so
            // this is a copy and must be written back.
            G_TitleData data = (G_TitleData)PlayerData.MyData[(int)PQT_Data.Title, title.iTitleID];
            // 重置头衔时间
            if (title.iLeftTime != -1)
            {
                // A left time of -1 keeps the existing effective time and stamp; any other value
                // restarts the record from now.
                data.iEffectiveTime = title.iLeftTime;
                data.ibTime = (int)Time.time;
            }
            PlayerData.MyData[(int)PQT_Data.Title, title.iTitleID] = data;
        }
        else
        {
            G_TitleData now;
            now.iTitleID = title.iTitleID;
            now.ibTime = (int)Time.time;
            now.iEffectiveTime = title.iLeftTime;
            now.bIsUse = false;
            PlayerData.MyData[(int)PQT_Data.Title, title.iTitleID] = now;
            // Only a title that was not recorded before reaches this branch, so the guide, the
            // toast and the chat announcement do not fire when the time of a known title is
            // refreshed.
            if (now.iTitleID == (int)G_MasterTitleType.G_MasterTitle_Kill1)
            {
                GuideConfig.GuideTitleWnd(null, false);
            }
            G_MasterTitle masterTitle = new G_MasterTitle();
            ScriptInfo.G_GetMasterTitle(now.iTitleID, ref masterTitle);
            string str = UILabelEx.Format("获得头衔:[2dcf22]{0}[-]", UILabelEx.Get(ChatInput.BytesToString(masterTitle.cName)));
            Toast.Show(str, null);
            ChatMessage.SetStringToSystem(str, true);
        }

        // Relies on a title list already stored by LoadTitleList or UpdateTitleList.
        CMD_G_TitleList list = (CMD_G_TitleList)PlayerData.GlobalData[(int)PQT_Data.Title];
        // Scans the 128 fixed slots. The first slot holding 0 or less takes the id, and the scan
        // stops early if the id is already listed. With [3, 9, 0, ...], gaining 12 fills slot 2,
        // while gaining 9 stops at slot 1 with no change. A full list that lacks the id stays
        // unchanged.
        for (int i = 0; i < 128; i++)
        {
            if (list.iTitle[i] <= 0)
            {
                list.iTitle[i] = title.iTitleID;
                PlayerData.GlobalData[(int)PQT_Data.Title] = list;
                break;
            }
            if (list.iTitle[i] == title.iTitleID)
            {
                break;
            }
        }
    }

    private void UseTitleSuccess(CMD_Net_Mes netData)
    {
        CMD_G_TitleUseSuc titleUseSuc = Converter.Bytes2Struct<CMD_G_TitleUseSuc>(netData.byteData);
        // With no title window open, the handler returns here and no stored in-use flag is
        // changed.
        MasterTitle masterTitle = MasterWnd.GetInstance<MasterTitle>();
        if (masterTitle == null)
        {
            return;
        }
        G_MasterTitle currTitle = new G_MasterTitle();
        ScriptInfo.G_GetMasterTitle(titleUseSuc.iTitleID, ref currTitle);
        // Type 1 moves the in-use mark from the recorded current title to the message's title.
        // Type 0 clears the mark from the message's title. Any other value only re-sorts and
        // refreshes the window.
        if (titleUseSuc.iType == 1)
        {
            // When no current title is recorded, the new title stands in as the previous one. It
            // is cleared first and marked in use afterwards, so its stored flag ends up true.
            if (masterTitle.m_CurrUseTitleId == 0)
            {
                masterTitle.m_CurrUseTitleId = titleUseSuc.iTitleID;
            }
            G_TitleData nowData = (G_TitleData)PlayerData.MyData[(int)PQT_Data.Title, masterTitle.m_CurrUseTitleId];
            nowData.bIsUse = false;
            TitleItem nowItem = null;
            // Returns before anything is stored if the window has no item for the previous title.
            if (!masterTitle.ItemMap.TryGetValue(nowData.iTitleID, out nowItem))
            {
                return;
            }
            G_MasterTitle tempTitle = new G_MasterTitle();
            ScriptInfo.G_GetMasterTitle(nowData.iTitleID, ref tempTitle);
            nowItem.lbTitleName.text = "[0F6F04]" + ChatInput.BytesToString(tempTitle.cName) + "[-]";
            GlobalMethod.DeleteEffectAnimation(nowItem.gameObject);
            PlayerData.MyData[(int)PQT_Data.Title, nowData.iTitleID] = nowData;

            G_TitleData useData = (G_TitleData)PlayerData.MyData[(int)PQT_Data.Title, titleUseSuc.iTitleID];
            useData.bIsUse = true;
            TitleItem useItem = null;
            // If the new title has no item, this returns after the previous title has been cleared
            // and stored, but before the new title is marked.
            if (!masterTitle.ItemMap.TryGetValue(useData.iTitleID, out useItem))
            {
                return;
            }
            useItem.lbTitleName.text = "[0068E9]" + ChatInput.BytesToString(currTitle.cName) + "[-]";
            Vector3 pos = new Vector3(5, 10, -1);
            int depth = 0;
            bool isLoop = false;
            GlobalMethod.CreateEffectAnimation(useItem.gameObject, "DynamicPrefabs/UIEffects/ui_5036",
                "5036_", pos, depth, isLoop, 1f, "_UniqueAnimation");
            masterTitle.SetButtonEnable(TitleItem.TitleState.TITLE_USED);
            masterTitle.ChangeUseSprite(useData);
            PlayerData.MyData[(int)PQT_Data.Title, useData.iTitleID] = useData;
        }
        else if (titleUseSuc.iType == 0)
        {
            // Only an existing record is cleared; the window item is reset even when no record
            // exists.
            if (PlayerData.MyData.hasData((int)PQT_Data.Title, titleUseSuc.iTitleID))
            {
                G_TitleData useData = (G_TitleData)PlayerData.MyData[(int)PQT_Data.Title, titleUseSuc.iTitleID];
                useData.bIsUse = false;
                PlayerData.MyData[(int)PQT_Data.Title, titleUseSuc.iTitleID] = useData;
            }
            TitleItem useItem;

            if (masterTitle.ItemMap.TryGetValue(titleUseSuc.iTitleID, out useItem))
            {
                useItem.lbTitleName.text = "[0F6F04]" + ChatInput.BytesToString(currTitle.cName) + "[-]";
                GlobalMethod.DeleteEffectAnimation(useItem.gameObject);
                masterTitle.SetButtonEnable(TitleItem.TitleState.TITLE_ACTIVE);
            }
        }
        masterTitle.SortTitle();
        masterTitle.UpdateTitleItem();
    }

    private void UseTitleFail(CMD_Net_Mes data)
    {
        CMD_G_TitleUseFail useFail = Converter.Bytes2Struct<CMD_G_TitleUseFail>(data.byteData);
        // Failure codes other than these three show no message.
        switch (useFail.enFail)
        {
            case ENUM_UseTitleFail.EUT_NOT_ACTIVE:
                Toast.Show(UILabelEx.Get("头衔未激活!"), null);
                break;
            case ENUM_UseTitleFail.EUT_DATA_ERROR:
                Toast.Show(UILabelEx.Get("头衔数据错误!"), null);
                break;
            case ENUM_UseTitleFail.EUT_TO_TIME:
                Toast.Show(UILabelEx.Get("头衔时间到期!"), null);
                break;
        }
    }

    private void TitleExpire(CMD_Net_Mes data)
    {
        CMD_G_TitleToTime titleToTime = Converter.Bytes2Struct<CMD_G_TitleToTime>(data.byteData);
        if (PlayerData.MyData.hasData((int)PQT_Data.Title, titleToTime.iTitleID))
        {
            G_TitleData titleData = (G_TitleData)PlayerData.MyData[(int)PQT_Data.Title, titleToTime.iTitleID];
            // The record is removed before the window check, so it is dropped even with no title
            // window open; the copy read above still says whether the title was in use.
            PlayerData.MyData[(int)PQT_Data.Title, titleToTime.iTitleID] = null;
            MasterTitle masterTitle = MasterWnd.GetInstance<MasterTitle>();
            if (masterTitle == null)
            {
                return;
            }
            TitleItem nowItem;
            if (!masterTitle.ItemMap.TryGetValue(titleToTime.iTitleID, out nowItem))
            {
                return;
            }
            G_MasterTitle nowTitle = new G_MasterTitle();
            ScriptInfo.G_GetMasterTitle(titleToTime.iTitleID, ref nowTitle);
            // Only an in-use title carries the effect, so the effect is removed only in that case.
            if (titleData.bIsUse)
            {
                GlobalMethod.DeleteEffectAnimation(nowItem.gameObject);
            }
            nowItem.lbTitleName.text = "[4A4A4A]" + ChatInput.BytesToString(nowTitle.cName) + "[-]";
            masterTitle.SetButtonEnable(TitleItem.TitleState.TITLE_INACTIVE);
            string message = "真可惜,您的" + ChatInput.BytesToString(nowTitle.cName) + "头衔已经失效了!";
            Toast.Show(UILabelEx.Get(message), null);
            masterTitle.SortTitle();
            masterTitle.UpdateTitleItem();
        }
    }

    private void UpdateTitleList(CMD_Net_Mes netData)
    {
        CMD_G_TitleList title = Converter.Bytes2Struct<CMD_G_TitleList>(netData.byteData);
        PlayerData.GlobalData[(int)PQT_Data.Title] = title;
    }
}
