/// <summary>
/// 任务数据
/// </summary>
public class TaskData
{
    /// <summary>
    /// 副本编码：阵营*100000 + 关卡*100 + 难度
    /// </summary>
    public static void DecodeDuplicate(int iCode, ref int iCamp, ref int iStage, ref int iDiff)
    {
        iCamp = iCode / 100000;
        iStage = iCode / 100 % 1000;
        iDiff = iCode % 100;
    }
}
