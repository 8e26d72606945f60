/// <summary>GlobalData slot numbers.</summary>
public enum GlobalDataType
{
    AnnouncementInfo = 37,
}
