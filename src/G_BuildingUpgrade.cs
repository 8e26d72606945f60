/// <summary>The upgrade of a building type to a grade: the time it takes, in seconds.</summary>
public struct G_BuildingUpgrade
{
    public int iBuildingType;
    public int iGrade;
    public int iNeedTime;
}
