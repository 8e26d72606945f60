/*
 * Shows confirm boxes whose buttons call back, by method name, into the most recently started
 * PopUpWindow. The prompts cover the diamond fee for entering a stage, a recharge prompt and
 * buying stamina. Start must have run before any static helper is used, since gGameObject receives
 * the callbacks.
 */
using UnityEngine;

public class PopUpWindow : MonoBehaviour {
	
	static GameObject gGameObject =null;

	// Use this for initialization
	void Start () {
		gGameObject = this.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public static void PopUpDiamonFee()
    {
        // On confirm, BattleEntry runs and passes control to WndEnemyInfo.CheckBattle.
        MessageBox.Show(MessageBox.MB.F_CONFIRM, UILabelEx.Format("需要花费{0}钻石进入副本？", Mathf.Abs(WndEnemyInfo.m_DiamondNum)), gGameObject,
            "BattleEntry", null, null, null, null);	
    }
    private void BattleEntry()
    {
        WndEnemyInfo.CheckBattle();			
    }

	public static void PopUpDiamondAskBuy()
	{
		MessageBox.Show(MessageBox.MB.F_CONFIRM, UILabelEx.Get("您的钻石不足，是否进行充值?"), gGameObject,
		                "Recharge", null, null, null, null);	
	}
	
	private static int m_diamonNum;
	private void Recharge()
	{
		MasterWnd.Create("WndCharge", null, null);
	}

	public static void PopUpStaminaAskBuy(int diamonNum)
	{
		// The diamond amount is kept statically because the confirm callback BuyStamina takes no
		// arguments.
		m_diamonNum = diamonNum;
		G_ValueRange info = new G_ValueRange ();
		ScriptInfo.GetValueRange (804, ref info);
		// The stamina amount shown is the fMinVal of the value range read just above.
		MessageBox.Show(MessageBox.MB.F_CONFIRM, UILabelEx.Format("体力不足，是否花费{0}个钻石购买{1}点体力？", Mathf.Abs(diamonNum),info.fMinVal), gGameObject,
				"BuyStamina", null, null, null, null);
	}
	
	private void BuyStamina()
	{
		CMD_G_BuyStatmina info = new CMD_G_BuyStatmina();
		info.dwUserID = PlayerInfo.m_dwGameID;
		info.iDiamod = m_diamonNum;
		// The request struct is serialised to bytes and sent as a market-event message.
		byte[] data = Converter.Struct2Bytes<CMD_G_BuyStatmina>(info);
		HandleGameNetMessage.SendNetData(data,CMD_GAME.MAIN_G_MARKET_EVENT_CITY, CMD_GAME.SUB_G_MARKET_BUY_STATMINA);
	}
}
