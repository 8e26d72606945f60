/*
 * Shows a purchasable gift bag for one activity type and sends the buy request when the player can
 * afford it. The static activity type set by Create is read later, once the window exists, when
 * UpdateDisplay fetches the current activity data for that type. If that data is gone, the window
 * closes itself. Otherwise the panel fills in the description, the diamond cost, the remaining
 * count and the reward icons. The buy click checks the remaining count, the completion state and
 * the player's diamonds before any network request goes out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BuyGiftBagPanel : MasterWnd
{
	public GameObject m_btBuy;
	public UILabel m_lbDesc;
	public PropItem m_propDiamond;
	public UILabel m_lbTime;
	public GameObject m_objReward;
    public UISprite m_spText;
    public UISprite m_spMan;
    public GameObject m_objLantern;
   
	ActivitiesData m_data;
    /// <summary>
    /// Static, so it must be set before the prefab is created; every refresh reads it to find the
    /// current activity data.
    /// </summary>
    static int m_iActivityType = 0;

	// Use this for initialization
	void Start () {
        GlobalMethod.RegistObjectMessage(m_btBuy, gameObject, "ClickBuy", UIButtonMessage.Trigger.OnClick, true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The type is stored first because the new window reads it during its own display setup.
    /// </summary>
    public static void Create(int iActivityType)
    {
        m_iActivityType = iActivityType;
        CreateNew("Activities/BuyGiftBagPanel");
    }

    /// <summary>
    /// Waits one frame before the first refresh.
    /// </summary>
    protected override IEnumerator InitDisplay()
    {
        yield return 0;
        UpdateDisplay();
    }
	
	void InitPanel()
	{
        ActivitiesData data = ActivitiesData.GetCurDataByType(m_iActivityType);
        if(data == null)
        {
            OnClose();
            return;
        }

        m_data = data;
		UpdateDisplay();
	}
	
	void ClickBuy()
	{
		// Both guards stop the request locally, so no request is sent when the server would refuse
		// it.
		if(m_data.GetLeftTimes()<=0)
		{
			Toast.Show(UILabelEx.Get("您的次数已用完！"), null, "DynamicPrefabs/UIToast/Toast");
			return;
		}

		if(m_data.GetCompeleteState() != (int)ENUM_ActiveStatus.ACTIVE_COMPLETED)
		{
			Toast.Show(UILabelEx.Get("您的次数已用完！"), null, "DynamicPrefabs/UIToast/Toast");
			return;
		}
			
		CMD_G_MasterData masterData = TownMain.GetMasterInfo();
		// The cost is stored as a negative number, which is why it is added rather than
		// subtracted. For example, a cost of -50 with 30 diamonds gives -20, so the shortage box
		// is shown.
		if(m_data.GetDiamondCost() + masterData.iDiamond < 0)
		{
			MessageBox.ShosLackDiamond(UILabelEx.Get("钻石不足"));
			return;
		}
		
		ActivitiesNetMsg.SendActiveRequest(m_data.GetID());
	}
	
	/// <summary>
	/// Re-fetches the data on every call rather than trusting m_data, so a server update that ends
	/// the activity closes the panel.
	/// </summary>
	public override void UpdateDisplay (object obj)
	{
		ActivitiesData data = ActivitiesData.GetCurDataByType(m_iActivityType);
        if (data == null)
        {
            OnClose();
            return;
        }

        m_data = data;
		G_ActiveEventData typeInfo = m_data.GetTypeInfo();
		m_lbDesc.text = UILabelEx.Get(Converter.RealTrim(typeInfo.cDescript1)) + "\n" + UILabelEx.Get(Converter.RealTrim(typeInfo.cDescript2));

		// Negates the stored cost so the icon shows a positive amount.
		G_NomalValue value = new G_NomalValue();
		value.iType = (int)ENUM_APRIZE_TYPE.APRIZE_TYPE_RES;
		value.iID = 2;
		value.iCount = -m_data.GetDiamondCost();
		m_propDiamond.SetInfoNew(value,0,0,string.Empty);
		
		// A remaining count is only shown while the state is completed; in any other state the
		// label reads 0.
		if(m_data.GetCompeleteState()==(int)ENUM_ActiveStatus.ACTIVE_COMPLETED)
		m_lbTime.text = m_data.GetLeftTimes().ToString();
		else
		m_lbTime.text = "0";
		
		// Old reward children are destroyed before SetReward adds new ones, so repeated refreshes
		// do not stack icons.
		GlobalMethod.DestroyChildren(m_objReward.transform);
		m_data.SetReward(m_objReward);
		m_objReward.GetComponent<SortChildren>().Resort(0.02f);
        m_spText.gameObject.SetActive(true);
        m_spMan.gameObject.SetActive(true);
        // Only the new-year packet type changes the artwork; other types keep the prefab's default
        // sprites.
        if (typeInfo.iType == (int)ENUM_ACTIVE_TYPE.ACTIVE_NEWYEAR_PACKET)
        {
            m_spText.spriteName = "txt_wuyilibao";
            m_spText.MakePixelPerfect();
            m_spMan.spriteName = "om_nianshou";
            m_spMan.MakePixelPerfect();
            m_objLantern.SetActive(true);
        }
	}
}
