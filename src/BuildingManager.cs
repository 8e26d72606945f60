using UnityEngine;

/// <summary>
/// The town the city scene shows (the player's own or a visited one) and its buildings by ID.
/// </summary>
public static class BuildingManager
{
    public enum TownType
    {
        Own,
        SpiteVisit,
    }

    public static TownType m_townType = TownType.Own;
    public static XMap<int, BuildingDataInfo> m_buildingData = new XMap<int, BuildingDataInfo>();

    public static TownType GetTownType()
    {
        return m_townType;
    }

    /// <summary>
    /// The building's data, or null when the town has no such building.
    /// </summary>
    public static BuildingDataInfo GetBuildingData(int iBuildingID)
    {
        return m_buildingData[iBuildingID];
    }

    /// <summary>
    /// Takes a building the server sent: its record is made on first sight and updated after, and
    /// its model stands on the town map at the building's tile, where the workers work.
    /// </summary>
    public static void SetBuilding(CMD_G_BuildingInfo info)
    {
        BuildingDataInfo data = m_buildingData[info.iBuildingID];
        if (data == null)
            m_buildingData[info.iBuildingID] = data = new BuildingDataInfo();
        data.iBuildingID = info.iBuildingID;
        data.iBuildingType = info.iBuildingType;
        data.iBuildingGrade = info.iBuildingGrade;
        data.strBuildingName = Converter.Bytes2String(info.cBuildingName);
        data.mainState = info.iUpGradeTimeLeft > 0 ? BuildingMainState.eUpGrading : BuildingMainState.eIdle;
        data.fUpGradeEndTime = Time.time + info.iUpGradeTimeLeft;
        if (data.buildingModel == null)
        {
            AssetBundleLoader.AddChild(GameObject.Find("City/TownItem"), "DynamicPrefabs/CityUnit/BuildingModel", null, (GameObject go) =>
            {
                data.buildingModel = go.GetComponent<BuildingModel>();
            });
        }
        BuildingModel model = data.buildingModel;
        model.m_iBuildingID = info.iBuildingID;
        model.m_iMapID = info.iMapID;
        model.m_productPosition = CityMap.GetPositon(info.iMapID);
        model.transform.localPosition = CityMap.AdjustZ(model.m_productPosition);
    }
}
