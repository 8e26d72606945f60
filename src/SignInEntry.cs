/*
 * One day of a sign-in calendar. Setting Stat switches the icon, the button sprites and the
 * claimed mark together. A click on the button asks for the reward only when this cell is today
 * and today's reward is still unclaimed.
 */
using UnityEngine;

public class SignInEntry : Unit
{

    public enum STAT
    {
        Invalid,
        Valid,
        Received,
        Expired
    }

    public UISprite spIcon;
    public UIImageButton btnSignIn;
    public GameObject goMark;
    /// <summary>
    /// Compared with the server's current day in OnButtonSignIn.
    /// </summary>
    public int Day;

    STAT mStat;
    public STAT Stat
    {
        get
        {
            return mStat;
        }
        set
        {
            mStat = value;

            // Invalid and Valid never reactivate btnSignIn, so once Received or Expired hides the
            // button, it stays hidden.
            switch (mStat)
            {
                case STAT.Invalid:
                    goMark.SetActive(false);
                    spIcon.gameObject.SetActive(true);
                    spIcon.spriteName = "icon_baoxiang3";
                    btnSignIn.normalSprite = "bt_hui";
                    btnSignIn.hoverSprite = "bt_hui";
                    btnSignIn.pressedSprite = "bt_hui";
                    break;
                case STAT.Valid:
                    goMark.SetActive(false);
                    spIcon.gameObject.SetActive(true);
                    spIcon.spriteName = "icon_baoxiang1";
                    btnSignIn.normalSprite = "bt_lv";
                    btnSignIn.hoverSprite = "bt_lv";
                    btnSignIn.pressedSprite = "bt_cheng";
                    break;
                // Received and Expired differ only in the text on the mark.
                case STAT.Received:
                    goMark.SetActive(true);
                    goMark.GetComponentInChildren<UILabel>().text = UILabelEx.Get("已领取");
                    spIcon.spriteName = "icon_baoxiang2";
                    btnSignIn.gameObject.SetActive(false);
                    break;
                case STAT.Expired:
                    goMark.SetActive(true);
                    goMark.GetComponentInChildren<UILabel>().text = UILabelEx.Get("已签到");
                    spIcon.spriteName = "icon_baoxiang2";
                    btnSignIn.gameObject.SetActive(false);
                    break;
            }
            // Copies the new normal sprite to the displayed sprite so the change shows without
            // waiting for the button's next hover or press.
            btnSignIn.target.spriteName = btnSignIn.normalSprite;
        }
    }

    void Start()
    {
        GlobalMethod.RegistObjectMessage(btnSignIn.gameObject, gameObject, "OnButtonSignIn", UIButtonMessage.Trigger.OnClick, true);
    }

    void Update()
    {
    }

    void OnButtonSignIn()
    {
        var data = PlayerData.MyData.GetData<CMD_G_DailyLogin>((int)PlayerDataType.SignIn);
        // Only today's cell can claim. bReward 0 means today's reward has not been taken yet.
        if (data.iCurrent == Day)
        {
            if (data.bReward == 0)
            {
                // The request carries index 0, not Day.
                int index = 0;
                MasterMessage.Send("SendRequestSignInReward", index);
            }
            else
            {
                Toast.Show(UILabelEx.Get("今日的奖励已领取"), null, "DynamicPrefabs/UIToast/Toast");
            }
        }
        else
        {
            Toast.Show(UILabelEx.Get("只能领取今天的奖励"), null, "DynamicPrefabs/UIToast/Toast");
        }
    }
}
