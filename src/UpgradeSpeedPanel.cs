/*
 * Shows a building's upgrade progress and the diamond cost to finish it at once, and asks for
 * confirmation before speeding it up. Create loads the panel and fills m_buildingData, then
 * UpdateData sets up the display and hooks the button to ClickSpeed. Update advances the slider
 * and rechecks affordability every two seconds.
 */
using UnityEngine;

public class UpgradeSpeedPanel : MasterWnd {

    /// <summary>
    /// Refresh period in seconds, which is also the amount added to the progress on each refresh.
    /// </summary>
    float fTotalTime = 2;
    float fElapsedTime = 0;

    public GameObject      m_btSpeed;
    public CityTime        m_time;
    public UISlider        m_slider;
    public PropItem        m_propDiamond;
    public UILabel         m_lbNameGrade;

    float m_fCurPrograss;
    float m_fTotalPrograss;

    BuildingDataInfo m_buildingData;
    

    void Start ()
    {
	
	}
	
    void Update()
    {
        fElapsedTime += Time.deltaTime;
        if (fElapsedTime > fTotalTime)
        {
            // iUpgradeSpeedDiamond holds the cost as a negative amount, so negating it gives the
            // price. With a price of 30 and 20 diamonds owned, the button's collider is disabled.
            int iDiamond = -m_buildingData.iUpgradeSpeedDiamond; 
            fElapsedTime = 0;
            G_NomalValue nomalValue = new G_NomalValue();
            nomalValue.iType = 1;
            nomalValue.iID = 2;
            nomalValue.iCount = iDiamond;
            m_propDiamond.SetInfoNew(nomalValue, 0, 0, string.Empty, true);
            CMD_G_MasterData masterData = TownMain.GetMasterInfo();
            if (iDiamond > masterData.iDiamond)
            {
                m_btSpeed.GetComponent<Collider>().enabled = false;
            }
            else
            {
                m_btSpeed.GetComponent<Collider>().enabled = true;
            }

            // Example: with iNeedTime 100 and 60 seconds left, UpdateData starts at 40/100 = 0.4,
            // and each tick then adds 2, giving 42/100.
            m_fCurPrograss += fTotalTime;
            m_slider.sliderValue = m_fCurPrograss / m_fTotalPrograss;
            
        }

    }


    public static void Create(int iBuildingID)
    {
        // 创建
        MasterWnd.Create(
            "BuildingPanel/UpgradeSpeedPanel", null,
            (GameObject go) =>
            {
                UpgradeSpeedPanel container = go.GetComponent<UpgradeSpeedPanel>();
                container.m_buildingData = BuildingManager.GetBuildingData(iBuildingID);
                container.UpdateData();
            }
        );
    }



    void UpdateData()
    {
        GlobalMethod.RegistObjectMessage(m_btSpeed, gameObject, "ClickSpeed", UIButtonMessage.Trigger.OnClick, true);

        G_BuildingUpgrade info = m_buildingData.InfoBuildingUpgrade;

        m_slider.sliderValue = (float)(info.iNeedTime - m_buildingData.iUpGradeTimeLeft) / info.iNeedTime;
        m_fCurPrograss = (info.iNeedTime - m_buildingData.iUpGradeTimeLeft);
        m_fTotalPrograss = info.iNeedTime;
        
        m_time.SetTime(m_buildingData.iUpGradeTimeLeft, false, null);

        G_NomalValue nomalValue = new G_NomalValue();
        nomalValue.iType = 1;
        nomalValue.iID = 2;
        nomalValue.iCount = -m_buildingData.iUpgradeSpeedDiamond;
        m_propDiamond.SetInfoNew(nomalValue, 0, 0, string.Empty, true);

        m_lbNameGrade.text = m_buildingData.strBuildingName + " LV" + m_buildingData.iBuildingGrade;

    }

    void ClickSpeed()
    {
        CMD_G_MasterData masterData = TownMain.GetMasterInfo();
        int iDiamond = m_buildingData.iUpgradeSpeedDiamond;
        // Adding the negative cost gives the remaining balance: 20 owned and a cost of -30 leave
        // -10, so the lack prompt receives 10.
        int iLastDiamond  = masterData.iDiamond + iDiamond;
        //钻石不够
        if(iLastDiamond<0)
        {
            //提示是否购买
            MessageBox.ShosLackDiamond(-iLastDiamond);
            return;
        }
        //问询
        string strTitle = UILabelEx.Get("升级加速&该次升级加速需消耗钻石:")+" ";
        strTitle += "[ff0000]" + -iDiamond;
        MessageBox.Show(MessageBox.MB.YN, strTitle, CityMain.Instance.gameObject, "SendUpgradeSpeedEx", m_buildingData.iBuildingID);
    }

    protected override void OnOpenSound()
    {
    }
    public override void UpdateDisplay(object obj)
    {
        // Closes the panel as soon as the building is no longer in the upgrading state.
        if (m_buildingData.mainState != BuildingMainState.eUpGrading)
        {
            OnButtonExit(null);
        }

    }




}
