/// <summary>
/// The rewards to show: amounts of food, gold, civilisation and experience, and up to two items
/// with their counts; 0 is none.
/// </summary>
public class AwardItemsInfo
{
    public int iFood;
    public int iGold;
    public int iCivi;
    public int iXp;
    public int iProp1;
    public int iPropNum1;
    public int iProp2;
    public int iPropNum2;
}
