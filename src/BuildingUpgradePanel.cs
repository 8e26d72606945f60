using UnityEngine;

/// <summary>
/// The upgrade window of a building: its name and grade, the time the next grade takes, and the
/// button that asks the server for the upgrade.
/// </summary>
public class BuildingUpgradePanel : MasterWnd
{
    public UILabel m_lbNameGrade;
    public UILabel m_lbNeedTime;
    public GameObject m_btUpgrade;

    static int m_iBuildingID;

    public static void Create(int iBuildingID)
    {
        m_iBuildingID = iBuildingID;
        BuildingDataInfo data = BuildingManager.GetBuildingData(iBuildingID);
        MasterWnd.Create(data.iBuildingType == (int)BuildingType.Tuteng ? "BuildingPanel/TutengUpGradePanel" : "BuildingPanel/UpGradePanel");
    }

    protected void Init()
    {
        BuildingDataInfo data = BuildingManager.GetBuildingData(m_iBuildingID);
        m_lbNameGrade.text = data.strBuildingName + " LV" + data.iBuildingGrade;
        m_lbNeedTime.text = GlobalMethod.TimeToString(data.InfoBuildingUpgrade.iNeedTime);
        GlobalMethod.RegistObjectMessage(m_btUpgrade, gameObject, "ClickUpgrade", UIButtonMessage.Trigger.OnClick, true);
    }

    void ClickUpgrade()
    {
        CityMain.SendBuildingRequest(CMD_GAME.SUB_G_APPLY_UPGRADE_BUILD, m_iBuildingID);
        OnButtonExit(null);
    }
}
