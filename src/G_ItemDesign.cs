/// <summary>A forging recipe: the materials, the item made and the gold it costs.</summary>
public struct G_ItemDesign
{
    public struct Material
    {
        public int iMID;
        public int iCount;
    }

    public int iItemID;
    public int iCostGold;
    public Material[] materials;
}
