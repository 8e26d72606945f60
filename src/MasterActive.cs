/*
 * Daily activeness window with three parts: a bar showing points out of 100, a row of reward
 * tiers, and a list of daily quests. Each tier has reward icons, a claim button and a claimed
 * mark. InitDisplay waits a frame, draws the bar, builds the tier icons and states, and loads the
 * quest entry prefab before building the list. Claim buttons send the 1-based tier number to the
 * server after local checks. UpdateDisplay redraws whichever part its argument concerns, and the
 * pooled reward icons are returned on destroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MasterActive : MasterWnd
{
    public UIPanel pnClip;
    public UISlider sliderPower;
    public UILabel lbActive;
    /// <summary>
    /// goLevels, btnGets and goMarks are parallel arrays indexed by tier minus one.
    /// </summary>
    public GameObject[] goLevels;
    public UIImageButton[] btnGets;
    public GameObject[] goMarks;

    /// <summary>
    /// Quest rows keyed by quest ID and reused across list rebuilds.
    /// </summary>
    XMap<int, object> dictQuestEntry = new XMap<int, object>();

    private List<IconEntry> liEntryies = new List<IconEntry>();

    // Use this for initialization
    void Start()
    {
        CheckDailyFunc();

        foreach (UIImageButton btn in btnGets)
        {
            GlobalMethod.RegistObjectMessage(btn.gameObject, gameObject, "OnButtonGetReward", UIButtonMessage.Trigger.OnClick);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// A non-null go means a real button press, which also takes this window off the popup queue.
    /// </summary>
    public override void OnButtonExit(GameObject go)
    {
        if (go)
            PopupWnd.Dequeue();
        base.OnButtonExit(go);
    }

    /// <summary>
    /// Finds which claim button was pressed. Tier i+1 is refused when its reward is already claimed
    /// or the activeness level is below it. Example: pressing the third button with iLevel 2 shows
    /// the level toast.
    /// </summary>
    void OnButtonGetReward(GameObject go)
    {
        CMD_G_ActiveData activeData = PlayerData.MyData.GetData<CMD_G_ActiveData>(DATATYPE.DAILY);

        for (int i = 0; i < btnGets.Length; i++)
        {
            if (go == btnGets[i].gameObject)
            {
                if (activeData.bReward[i] == 1)
                {
                    Toast.Show("本次奖励已领取", null, "DynamicPrefabs/UIToast/Toast");
                    return;
                }

                if (activeData.iLevel < (i + 1))
                {
                    Toast.Show("活跃度等级不足", null, "DynamicPrefabs/UIToast/Toast");
                    return;
                }

                MasterMessage.Send("SendRequestDailyReward", (i + 1));
                break;
            }
        }

    }

    protected override IEnumerator InitDisplay()
    {
        yield return 1;

        InitActive();

        InitRewards(true);

        PrepareList();
    }

    void InitActive()
    {
        CMD_G_ActiveData activeData = PlayerData.MyData.GetData<CMD_G_ActiveData>(DATATYPE.DAILY);

        // Activeness is shown as a fraction of 100, so 45 points fill the slider to 0.45.
        sliderPower.sliderValue = activeData.iActive / 100f;

        lbActive.text = "[019fda](" + activeData.iActive.ToString() + "/" + 100 + ")[-]";

    }

    /// <summary>
    /// iLevel is 1-based; the reached tier loses the grey of an unreached one and shows the claim
    /// button while unclaimed and the claimed mark otherwise.
    /// </summary>
    void InitLevel(int iLevel)
    {
        CMD_G_ActiveData activeData = PlayerData.MyData.GetData<CMD_G_ActiveData>(DATATYPE.DAILY);



        int idx = iLevel - 1;
        GlobalMethod.SetGameObjectColor(goLevels[idx], Color.white);

        if (activeData.bReward[idx] == 0)
        {
            btnGets[idx].gameObject.SetActive(true);
            btnGets[idx].target.spriteName = "bt_lv";
            btnGets[idx].gameObject.GetComponentInChildren<UILabel>().text = "[0f7c00]领 取[-]";
            btnGets[idx].GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            btnGets[idx].gameObject.SetActive(false);
        }

        goMarks[idx].SetActive(!btnGets[idx].gameObject.activeSelf);
    }

    /// <summary>
    /// With bFirst, creates each tier's reward icons from its daily quest reward row, 68 units
    /// apart, resources before items, skipping zero IDs and non-positive counts. A tier without
    /// reward data stops the loop and leaves later tiers untouched. Every call then sets tier
    /// states: tiers below iLevel go through InitLevel, and the rest get a grey disabled button and
    /// no mark.
    /// </summary>
    void InitRewards(bool bFirst = false)
    {
        GameObject prefabReward = AssetBundleLoader.GetPrefab("DynamicPrefabs/UIUnit/IconEntry");
        G_DailyQuestReward rewardData = new G_DailyQuestReward();

        CMD_G_ActiveData activeData = PlayerData.MyData.GetData<CMD_G_ActiveData>(DATATYPE.DAILY);

        for (int i = 0; i < goLevels.Length; i++)
        {
            if (bFirst)
            {
                if (ScriptInfo.GetDailyQuestRewardData(i + 1, ref rewardData))
                {
                    int index4ParticularRewards = 0;
                    CMD_G_ActiveRewardUpdate particularRewards = PlayerData.GlobalData.GetData<CMD_G_ActiveRewardUpdate>(GDATATYPE.DAILY_PARTICULR_REWARD, rewardData.iActiveRewardID);
                    // A particular reward set for this tier takes the place of the common reward
                    // group.
                    if (particularRewards.iRewardID != 0)
                    {
                        for (int j = 0; j < particularRewards.aResID.Length; ++j)
                        {
                            int resID = particularRewards.aResID[j];
                            int resNum = particularRewards.aResNum[j];

                            if (resID == 0 || resNum <= 0)
                                continue;

                            IconEntry adding = IconEntry.CreatePooled(goLevels[i], prefabReward, new G_Resource()
                            {
                                iID = resID,
                                iCount = resNum
                            });
                            adding.cachedTransform.localPosition = new Vector3(index4ParticularRewards++ * 68, 0, 0);

                            liEntryies.Add(adding);
                        }

                        for (int j = 0; j < particularRewards.aItemID.Length; ++j)
                        {
                            int resID = particularRewards.aItemID[j];
                            int resNum = particularRewards.aItemNum[j];

                            if (resID == 0 || resNum <= 0)
                                continue;

                            IconEntry adding = IconEntry.CreatePooled(goLevels[i], prefabReward, new CMD_G_ItemData()
                            {
                                iID = resID,
                                iCount = resNum
                            });
                            adding.cachedTransform.localPosition = new Vector3(index4ParticularRewards++ * 68, 0, 0);

                            liEntryies.Add(adding);
                        }
                    }
                    else
                    {
                        G_CostRewardGroup CommonRewards = FightTeamStructs.GetCostRewardGroup(rewardData.iCommonRewardID);

                        for (int j = 0; j < CommonRewards.res.Length; ++j)
                        {
                            int resID = CommonRewards.res[j].iID;
                            int resNum = CommonRewards.res[j].iNum;

                            if (resID == 0 || resNum <= 0)
                                continue;

                            IconEntry adding = IconEntry.CreatePooled(goLevels[i], prefabReward, new G_Resource()
                            {
                                iID = resID,
                                iCount = resNum
                            });
                            adding.cachedTransform.localPosition = new Vector3(index4ParticularRewards++ * 68, 0, 0);

                            liEntryies.Add(adding);
                        }

                        for (int j = 0; j < CommonRewards.item.Length; ++j)
                        {
                            int resID = CommonRewards.item[j].iID;
                            int resNum = CommonRewards.item[j].iNum;

                            if (resID == 0 || resNum <= 0)
                                continue;

                            IconEntry adding = IconEntry.CreatePooled(goLevels[i], prefabReward, new CMD_G_ItemData()
                            {
                                iID = resID,
                                iCount = resNum
                            });
                            adding.cachedTransform.localPosition = new Vector3(index4ParticularRewards++ * 68, 0, 0);

                            liEntryies.Add(adding);
                        }
                    }
                }
                else
                {
                    break;
                }
            }

            // Example: iLevel 2 marks tiers 1 and 2 as reached and leaves the rest locked.
            if (i < activeData.iLevel)
            {
                InitLevel(i + 1);
            }
            else
            {
                btnGets[i].gameObject.SetActive(true);
                btnGets[i].target.spriteName = "bt_hui";
                btnGets[i].GetComponent<BoxCollider>().enabled = false;
                GlobalMethod.SetGameObjectColor(goLevels[i], Color.grey);
                goMarks[i].SetActive(false);
                
            }
        }
    }

    void PrepareList()
    {
        AssetBundleLoader.DelegateAdded onAdded = delegate(GameObject go)
        {
            InitQuestList();
        };

        AssetBundleLoader.LoadPrefab("DynamicPrefabs/UIUnit/QuestEntry", onAdded);
    }

    /// <summary>
    /// Asks for up to 20 daily quest IDs and shows one row per ID, placing row i at i *
    /// QuestEntry.height down.
    /// </summary>
    void InitQuestList()
    {
        PlayerData data = PlayerData.MyData;

        int[] RIDs = new int[20];

        int cRID = ScriptInfo.GetDailyQuestList(ref RIDs);

        for (int i = 0; i < cRID; ++i)
        {
            CMD_G_DailyQuestData src = data.GetData<CMD_G_DailyQuestData>(DATATYPE.DAILY_QUEST, RIDs[i]);
            // A quest with no stored progress still gets its ID, so its row can be shown.
            if (src.iQuestID == 0)
            {
                src.iQuestID = RIDs[i];
            }

            if (src.iQuestID == 99)
                continue;

            QuestEntry qe = null;

            object objEntry = null;
            // Rows are created once per quest ID and reused on later rebuilds.
            if (!dictQuestEntry.TryGetValue(src.iQuestID, out objEntry))
            {
                GameObject goEntry = AssetBundleLoader.AddChild("DynamicPrefabs/UIUnit/QuestEntry", pnClip.gameObject);                
                qe = goEntry.GetComponent<QuestEntry>();
                qe.name = src.iQuestID.ToString();
                dictQuestEntry.Add(src.iQuestID, qe);
            }
            else
            {
                qe = (QuestEntry)objEntry;
            }

            qe.Init(src);
            qe.transform.localPosition = new Vector3(0, -(i * QuestEntry.height), 0);
        }
    }

    /// <summary>
    /// Whether the quest list shows a row for the quest.
    /// </summary>
    public bool HasQuestEntry(int iQuestID)
    {
        return dictQuestEntry.ContainsKey(iQuestID);
    }

    /// <summary>
    /// Dispatches on the argument type: an int redraws that 1-based tier, daily quest data
    /// reinitialises that quest's row, and null redraws the tiers and rebuilds the quest list.
    /// </summary>
    public override void UpdateDisplay(object obj)
    {
        // New activeness redraws the bar and the tiers, so a tier just reached turns claimable.
        if (obj is CMD_G_ActiveData)
        {
            InitActive();
            InitRewards();
        }
        if (obj is int)
        {
            InitLevel((int)obj);
        }
        if (obj is CMD_G_DailyQuestData)
        {
            CMD_G_DailyQuestData src = (CMD_G_DailyQuestData)obj;
            ((QuestEntry)dictQuestEntry[src.iQuestID]).Init(src);
        }

        if (obj == null)
        {
            InitRewards();
            PrepareList();
        }
    }

    /// <summary>
    /// Returns the pooled reward icons before the base cleanup.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (IconEntry icon in liEntryies)
        {
            icon.DestroyPooled();
        }

        base.OnDestroy();
    }
}
