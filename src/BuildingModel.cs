using UnityEngine;

/// <summary>
/// A building on the town map: the tile workers run to and the spot they work at.
/// </summary>
public class BuildingModel : MonoBehaviour
{
    public int m_iBuildingID;
    public int m_iMapID;
    public Vector3 m_productPosition;

    public BuildingDataInfo buildingData
    {
        get { return BuildingManager.GetBuildingData(m_iBuildingID); }
    }

    /// <summary>
    /// Opens the building's upgrade window, or the speed-up window while it is upgrading.
    /// </summary>
    public void OnClick()
    {
        if (buildingData.mainState == BuildingMainState.eUpGrading)
            UpgradeSpeedPanel.Create(m_iBuildingID);
        else
            BuildingUpgradePanel.Create(m_iBuildingID);
    }
}
