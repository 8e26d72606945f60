using UnityEngine;

/// <summary>
/// One building of the town: its type, grade, state, the model on the map and its running upgrade.
/// </summary>
public class BuildingDataInfo
{
    /// <summary>
    /// Seconds of upgrade time one diamond buys off.
    /// </summary>
    public const int SPEED_SECONDS_PER_DIAMOND = 60;

    public int iBuildingID;
    public int iBuildingType;
    public int iBuildingGrade;
    public string strBuildingName;
    public BuildingMainState mainState;
    public BuildingModel buildingModel;
    public float fUpGradeEndTime;

    /// <summary>
    /// The upgrade row of the grade the building rises to.
    /// </summary>
    public G_BuildingUpgrade InfoBuildingUpgrade
    {
        get
        {
            G_BuildingUpgrade info = new G_BuildingUpgrade();
            ScriptInfo.GetBuildingUpgrade(iBuildingType, iBuildingGrade + 1, ref info);
            return info;
        }
    }

    public int iUpGradeTimeLeft
    {
        get { return System.Math.Max(0, (int)System.Math.Ceiling(fUpGradeEndTime - Time.time)); }
    }

    /// <summary>
    /// The price to finish the upgrade now, as a change of diamonds (so negative): one diamond for
    /// each started minute left.
    /// </summary>
    public int iUpgradeSpeedDiamond
    {
        get { return -((iUpGradeTimeLeft + SPEED_SECONDS_PER_DIAMOND - 1) / SPEED_SECONDS_PER_DIAMOND); }
    }
}
