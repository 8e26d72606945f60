/*
 * One row in the compensation list that shows a single present as an item icon and sends a claim
 * for it by index when its button is clicked.
 */
using UnityEngine;

public class CompensationItem : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
        GlobalMethod.RegistObjectMessage(m_btGet, gameObject, "ClickGet", UIButtonMessage.Trigger.OnClick, true);
	}

	// Update is called once per frame
	void Update () 
    {
	}

	public PropItem m_propItem;
	public GameObject m_btGet;

	int m_iIndex = 0;
	CMD_G_Present m_present;

	/// <summary>
	/// The present passed here is handed back to Ready once the prefab is loaded.
	/// </summary>
	public static void Create(GameObject parent, CMD_G_Present present)
	{
		AssetBundleLoader.AddChild(parent, "DynamicPrefabs/Activities/CompensationItem", present, null);
	}
	
	void Ready(object param)
	{
		Init((CMD_G_Present)param);
	}
	
	/// <summary>
	/// The index is kept separately because the claim request sends only the index.
	/// </summary>
	void Init(CMD_G_Present present)
	{
		m_present = present;
		m_iIndex = present.iIndex;
		
		G_NomalValue value = new G_NomalValue();
		value.iType = (int)ENUM_APRIZE_TYPE.APRIZE_TYPE_ITEM;
		value.iID = present.iP_ID;
		value.iCount = present.iP_Count;
		
		m_propItem.SetInfoNew(value, 0,0,"x");
	}

    void ClickGet()
    {
        // A zero UID is treated as already claimed, so no request is sent.
        if (m_present.dwUID == 0)
        {
            Toast.Show(UILabelEx.Get("你已经领取过该奖励了！"), null, "DynamicPrefabs/UIToast/Toast");
            return;
        }

        ActivitiesNetMsg.SendPresentApply(m_iIndex); 
    }
}
