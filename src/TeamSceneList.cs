/*
 * A selectable scene card with two difficulty buttons. Create sets which difficulties are open and
 * then calls Init, which highlights the chosen difficulty button before filling the shared card.
 * Start wires only the open difficulty buttons, and pressing one re-runs Init with the new
 * difficulty. Clicking the card creates a room, through a confirmation when no reward count
 * remains. When the room state is SCENE_CHANGE, the click instead sends a scene and difficulty
 * change for the existing room.
 */
using UnityEngine;
using System;

public class TeamSceneList : TeamScene
{

    /// <summary>
    /// Indexes 0 and 1 are the two difficulties; mOpen holds a positive value for each open one.
    /// </summary>
    public GameObject[] mButtonDifficulty = new GameObject[2];
    public int[] mOpen = new int[2];
    /// <summary>
    /// Entries 0 and 1 are the selected sprites for each difficulty; entry 2 is the unselected
    /// look.
    /// </summary>
    private readonly string[] spriteNames = { "bt_putong", "bt_jingying", "bt_weixuanzhogn" };

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < 2; ++i)
        {
            if (mOpen[i] > 0)
            {
                GlobalMethod.RegistObjectMessage(mButtonDifficulty[i], gameObject, "ButtonDifficulty");
                mButtonDifficulty[i].SetActive(true);
            }
            else
            {
                mButtonDifficulty[i].SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void Init(int sceneID, int difficulty)
    {
        ButtonInit(difficulty, mOpen);
        base.Init(sceneID, difficulty);
    }

    void ButtonInit(int difficulty,int[] open)
    {
        UISprite[] spriteButtons = new UISprite[2];
        // 初始化两个按钮图片
        for (int i = 0; i < 2; ++i)
        {
            // difficulty must be 0 or 1 because it indexes both arrays; difficulty 1 sets button 1
            // to "bt_jingying" and leaves button 0 unselected.
            spriteButtons[i] = mButtonDifficulty[i].transform.FindChild("Background").GetComponent<UISprite>();
            spriteButtons[i].spriteName = spriteNames[2];
            spriteButtons[i].MakePixelPerfect();
        }
        // 根据当前难度值设置按钮图片
        spriteButtons[difficulty].spriteName = spriteNames[difficulty];
        spriteButtons[difficulty].MakePixelPerfect();
    }

    public void ButtonDifficulty(GameObject go)
    {
        // Buttons must be named by their difficulty index, "0" or "1"; Convert.ToInt32 throws on a
        // non-numeric name.
        mDifficulty = Convert.ToInt32(go.name);
        Init(mSceneID, mDifficulty);
        AudioMain.PlaySoundAudio(AudioMain.AUDIO_NAME_TAG_SHIFT, AudioMain.STYLE.New);
    }

    public void OnClick()
    {
        if (TeamDuplicateData.mRoomState == TeamRoomEnum.EMPTY)
        {
            if (TeamDuplicateData.mRewardCount > 0)
            {
                CreateRoom();
            }
            else
            {
                MessageBox.Show(MessageBox.MB.CONFIRM, UILabelEx.Get("奖励次数不足，无法获得奖励，是否创建？"), gameObject, "CreateRoom");
            }
        }
        else if (TeamDuplicateData.mRoomState == TeamRoomEnum.SCENE_CHANGE)
        {
            // Only in SCENE_CHANGE does a click edit the current room; any state other than EMPTY
            // or SCENE_CHANGE just logs an error.
            CMD_G_TeamDuplicateChangeRoomInfo cmd = new CMD_G_TeamDuplicateChangeRoomInfo();
            cmd.dwUserID = PlayerInfo.m_dwGameID;
            cmd.iSceneID = mSceneID;
            cmd.iDifficulty = mDifficulty;
            byte[] bytes = Converter.Struct2Bytes<CMD_G_TeamDuplicateChangeRoomInfo>(cmd);
            HandleGameNetMessage.SendNetData(bytes, CMD_GAME.MAIN_G_TEAM_DUPLICATE, CMD_GAME.SUB_G_TEAMDUPLICATE_CHANGEROOMINFO);
        }
        else
        {
            Debug.LogError("点击场景错误，" + TeamDuplicateData.mRoomState);
        }
    }

    public static void Create(GameObject parent, int sceneID, int difficulty, int[] open, AssetBundleLoader.DelegateAdded func = null)
    {
        AssetBundleLoader.AddChild(parent, "DynamicPrefabs/TeamDuplicate/SceneList", null, (go) =>
        {
            TeamSceneList sceneList = go.GetComponent<TeamSceneList>();
            // mOpen is set before Init because Init passes it on and Start reads it to decide
            // which buttons are active.
            sceneList.mOpen = open;
            sceneList.Init(sceneID, difficulty);

            if (func != null)
            {
                func(go);
            }
        });
    }

    void CreateRoom()
    {
        TeamDuplicateData.CreateRoom(mSceneID, mDifficulty);
    }
}
