/*
 * Dispatches on dwSubID. Stage, star and chest messages update their stores, set Reward.isUpdate
 * and return. The raid cases change the shared DuplicateData.mTrusteeship record and fall through
 * to set WndTrusteeship.mIsUpdate, which the raid window polls. The speed-up price case returns
 * without setting the flag and opens a confirm box; SendRaidsSpeed sends the price back when the
 * player confirms.
 */
using UnityEngine;

/// <summary>
/// The dungeon's messages from the game server: the stars of the entered world's stages (kept in
/// DuplicateScenario), the star chests claimed, and the raid's start, run rewards, failure and
/// speed-up, stored in DuplicateData for the world map and the raid window.
/// </summary>
public class DuplicateNetMsg : GameMsgHandler
{
    void Start()
    {
        RegisterNetEvent(CMD_GAME.MAIN_G_DUPLICATE_EVENT, CMD_GAME.SUB_G_REWARD_INFO);
        RegisterNetEvent(CMD_GAME.MAIN_G_DUPLICATE_EVENT, CMD_GAME.SUB_G_WORLD_SCENE_INFO);
        RegisterNetEvent(CMD_GAME.MAIN_G_DUPLICATE_EVENT, CMD_GAME.SUB_G_SCENE_INFO);
        RegisterNetEvent(CMD_GAME.MAIN_G_DUPLICATE_EVENT, CMD_GAME.SUB_G_RAIDS_SUC);
        RegisterNetEvent(CMD_GAME.MAIN_G_DUPLICATE_EVENT, CMD_GAME.SUB_G_RAIDS_REWARD);
        RegisterNetEvent(CMD_GAME.MAIN_G_DUPLICATE_EVENT, CMD_GAME.SUG_G_RAIDS_FAIL);
        RegisterNetEvent(CMD_GAME.MAIN_G_DUPLICATE_EVENT, CMD_GAME.SUB_G_RAIDS_SPEED_DIAMOD);
        RegisterNetEvent(CMD_GAME.MAIN_G_DUPLICATE_EVENT, CMD_GAME.SUB_G_RAIDS_SPEED_INFO);
    }

    public override void HandleNetMsg(CMD_Net_Mes msg)
    {
        RaidsData raids = DuplicateData.mTrusteeship;
        switch ((CMD_GAME)msg.dwSubID)
        {
        case CMD_GAME.SUB_G_REWARD_INFO:
            CMD_G_GetReward info = Converter.Bytes2Struct<CMD_G_GetReward>(msg.byteData);
            // Maps each world scene ID to its claimed reward ID, replacing the earlier value.
            DuplicateData.mRewardInfo[info.iWorldSceneID] = info.iRewardID;
            Reward.isUpdate = true;
            return;
        case CMD_GAME.SUB_G_WORLD_SCENE_INFO:
            // The full world list replaces all stored stages. SUB_G_SCENE_INFO merges a single
            // stage instead.
            DuplicateScenario.mSceneInfoEx.Clear();
            foreach (CMD_G_SceneInfo scene in Converter.Bytes2Structs<CMD_G_SceneInfo>(msg.byteData))
            {
                SetSceneInfo(scene);
            }
            Reward.isUpdate = true;
            return;
        case CMD_GAME.SUB_G_SCENE_INFO:
            SetSceneInfo(Converter.Bytes2Struct<CMD_G_SceneInfo>(msg.byteData));
            Reward.isUpdate = true;
            return;
        case CMD_GAME.SUB_G_RAIDS_SUC:
            CMD_G_DuplicateRaids raid = Converter.Bytes2Struct<CMD_G_DuplicateRaids>(msg.byteData);
            // The previous run is closed before the new run's state is set. The end time is now
            // plus one delay per run. For example, 5 runs with a 3-second delay end 15 seconds
            // from now.
            raids.RaidClose();
            raids.mState = TrusteeshipState.PLAYING;
            raids.mTotalNum = raid.iRaidsCount;
            raids.mEndTime = Time.time + raid.iRaidsCount * DuplicateData.mTrusteeDelayTime;
            break;
        case CMD_GAME.SUB_G_RAIDS_REWARD:
            foreach (CMD_G_RaidsReward reward in Converter.Bytes2Structs<CMD_G_RaidsReward>(msg.byteData, 0))
            {
                // Keyed by run number, so a repeated run overwrites its entry. Progress is the
                // number of distinct runs. For example, 5 of 5 stops the raid.
                raids.mRaidsRewardMap[reward.iRaidsNum] = reward;
            }
            raids.mCurrentNum = raids.mRaidsRewardMap.Count;
            if (raids.mCurrentNum >= raids.mTotalNum)
                raids.mState = TrusteeshipState.STOP;
            break;
        case CMD_GAME.SUG_G_RAIDS_FAIL:
            // Only a running raid is stopped, but the failure toast is always shown.
            if (raids.mState == TrusteeshipState.PLAYING)
                raids.mState = TrusteeshipState.STOP;
            Toast.Show(UILabelEx.Get("扫荡失败"));
            break;
        case CMD_GAME.SUB_G_RAIDS_SPEED_DIAMOD:
            CMD_G_RaidsSpeedDiamod price = Converter.Bytes2Struct<CMD_G_RaidsSpeedDiamod>(msg.byteData);
            // Returns before the window flag is set. The confirm box receives this object, the
            // method name and the price for its callback.
            MessageBox.Show(MessageBox.MB.CONFIRM, UILabelEx.Format("扫荡加速&是否花费{0}个钻石立即完成扫荡？", price.iDiamod), gameObject, "SendRaidsSpeed", price);
            return;
        case CMD_GAME.SUB_G_RAIDS_SPEED_INFO:
            // Moving the end time to now makes the countdown finish at once. The remaining rewards
            // arrive through SUB_G_RAIDS_REWARD.
            raids.mEndTime = Time.time;
            break;
        }
        WndTrusteeship.mIsUpdate = true;
    }

    /// <summary>
    /// Keeps a stage's stars at its difficulty (normal 0, hard 1) and counts the world's half-stars again.
    /// </summary>
    static void SetSceneInfo(CMD_G_SceneInfo scene)
    {
        SceneInfoEx[] infos = DuplicateScenario.mSceneInfoEx[scene.iSceneID];
        if (infos == null)
        {
            // A new stage gets two slots, so iDifficulty must be 0 or 1.
            infos = new SceneInfoEx[] { new SceneInfoEx(), new SceneInfoEx() };
            DuplicateScenario.mSceneInfoEx[scene.iSceneID] = infos;
        }
        infos[scene.iDifficulty].sceneInfo = scene;
        // The total is recounted over every stored stage and difficulty. For example, stages with
        // 3+1 and 2+0 stars give 6.
        DuplicateScenario.starNumCur = 0;
        foreach (SceneInfoEx[] stage in DuplicateScenario.mSceneInfoEx.Values)
        {
            foreach (SceneInfoEx info in stage)
            {
                DuplicateScenario.starNumCur += info.sceneInfo.iSceneStar;
            }
        }
    }

    /// <summary>Pays the price the server named; the remaining run rewards follow.</summary>
    void SendRaidsSpeed(CMD_G_RaidsSpeedDiamod price)
    {
        // The price record goes back unchanged as the request body.
        HandleGameNetMessage.SendNetData(Converter.Struct2Bytes(price), CMD_GAME.MAIN_G_DUPLICATE_EVENT, CMD_GAME.SUB_G_RAIDS_SPEED);
    }
}
