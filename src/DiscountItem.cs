/*
 * One discounted shop entry showing an item slot, the item's name and its old and new prices.
 * Create packs the three values into a private struct that comes back through Ready once the
 * prefab loads.
 */
using UnityEngine;
using System;

public class DiscountItem : MonoBehaviour 
{
	public ItemSlot m_slot;
    public UILabel m_lbName;
    public UILabel m_lbOldPrice;
    public UILabel m_lbNewPrice;

	// Use this for initialization
	void Start () 
    {
	}

	// Update is called once per frame
	void Update () 
    {
	}

    /// <summary>
    /// Bundles the three values so they travel through the loader's single object parameter.
    /// </summary>
    private struct Param
    {
        public int iPropID;
        public int iOldPrice;
        public int iNewPrice;
    }
	
	public static void Create(GameObject parent, int iPropID, int iOldPrice, int iNewPrice)
	{
        Param param = new Param();
        param.iPropID = iPropID;
        param.iOldPrice = iOldPrice;
        param.iNewPrice = iNewPrice;

		AssetBundleLoader.AddChild(parent, "DynamicPrefabs/Activities/DiscountItem", param, null);
	}
	
	void Ready(object param)
	{
        Param value = (Param)param;
        // Renames the GameObject to the prop ID.
        this.name = value.iPropID.ToString();
		Init(value.iPropID, value.iOldPrice, value.iNewPrice);
	}
	
	void Init(int iPropID, int iOldPrice, int iNewPrice)
	{
        G_ItemBase stItem = new G_ItemBase();
        // Fills stItem by reference; an ID of 0 afterwards means the prop ID was not found.
        ScriptInfo.GetItemBase(iPropID, ref stItem);
        if (stItem.iID == 0)
        {
            // An unknown ID leaves the slot, name and prices unset.
            Toast.Show("错误的商品ID = " + iPropID, null, "DynamicPrefabs/UIToast/Toast");
            return;
        }

		CMD_G_ItemData item = new CMD_G_ItemData();
		item.iID = iPropID;
        item.iCount = 1;

		m_slot.AddObj((object)item);

		// The name arrives as a byte buffer, so it is decoded as UTF-8 and trimmed.
		m_lbName.text = Converter.RealTrim(System.Text.Encoding.UTF8.GetString(stItem.szName));
        m_lbOldPrice.text = GlobalMethod.FormatValue(iOldPrice);
        m_lbNewPrice.text = GlobalMethod.FormatValue(iNewPrice);
	}
}
