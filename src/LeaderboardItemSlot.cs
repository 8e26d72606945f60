/*
 * Shows one leaderboard slot that either claims a reward or shows an item tip. Init stores a
 * ranking type and a user id. When the slot is clicked, OnClick compares that id with the local
 * master's id. For the player's own entry it records the slot in a shared static and sends a
 * top-reward request. For any other entry it shows the item tooltip instead. Create builds a slot
 * from an index, id and count, runs the caller's callback, then hides the count label for
 * non-positive counts.
 */
using System;
using UnityEngine;

public class LeaderboardItemSlot : ItemSlot
{
    /// <summary>
    /// Shared by all instances, this is overwritten with the slot whose reward was most recently
    /// requested.
    /// </summary>
    public static LeaderboardItemSlot mObjGetReward;

    //------------------------------------------------------------------------
    private uint mUserId = 0;
    /// <summary>
    /// The ranking type, which is sent to the server as iType.
    /// </summary>
    private int  mType;

    //------------------------------------------------------------------------
    private void Start()
    {
    }

    //------------------------------------------------------------------------
    private void Update()
    {
    }

    //------------------------------------------------------------------------
    protected override void OnClick()
    {
        // Before Init is called, mUserId is still 0, so the comparison runs against 0.
        if (mUserId == TownMain.GetMasterInfo().dwUserID)
        {
            mObjGetReward             = this;
            CMD_G_TopReward InfoReward;
            InfoReward           = new CMD_G_TopReward();
            InfoReward.dwUserID  = mUserId;
            InfoReward.iType     = mType;
            // The request struct is serialized to bytes and sent under the top-env main command
            // with the top-reward sub command.
            byte[] Buffer        = Converter.Struct2Bytes(InfoReward);
            HandleGameNetMessage.SendNetData(Buffer, CMD_GAME.MAIN_G_TOP_ENV, CMD_GAME.SUB_G_TOP_REWARD);
            return;
        }

        if (bActivate)
        {
            Toggle(true);
        }

        BaseTip.Hide();
        Item Info = this.Obj;

        if (null != Info)
        {
            // The tooltip is anchored to the "Bg" child, falling back to the slot's own transform.
            Transform Bg = cachedTransform.Find("Bg");
            if (null == Bg)
            {
                Bg = cachedTransform;
            }
            Info.ToolTip(Unit.goTemp, Bg);
        }
        // This also runs when Info is null, after the tooltip step has been skipped.
        MasterWnd.Wnd.ShowItemTip(Info);
        return;
    }

    //------------------------------------------------------------------------
    public static void Create(GameObject parent, int index, int id, int count, MSlot.DelegateCreated onCreated = null)
    {
        CMD_G_ItemData InitData;

        InitData        = new CMD_G_ItemData();
        InitData.iIndex = index;
        InitData.iID    = id;
        InitData.iCount = count;
        Create<LeaderboardItemSlot>(parent, InitData, PATH,
            delegate(MSlot slot)
            {
                // The caller's callback runs before the count label is adjusted.
                if (null != onCreated)
                {
                    onCreated(slot);
                }

                Transform Count = slot.transform.FindChild("Count");
                // A count of 0 or less hides the count label, while a count of 5 leaves it
                // visible.
                if ((null != Count) && (0 >= count))
                {
                    Count.gameObject.SetActive(false);
                }
                return;
            });
    }

    //------------------------------------------------------------------------
    public void Init(int iType, uint userId)
    {
        mUserId = userId;
        mType   = iType;
    }
}
