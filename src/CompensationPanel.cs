/*
 * Pops up the compensation list when the player has presents waiting and builds one row per
 * present.
 */
using UnityEngine;

public class CompensationPanel : MasterWnd
{
    public GameObject m_itemList;

    XMap<int, object> m_data;

	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
	
	/// <summary>
	/// Returns early when hasPresent reports nothing pending, even if the map itself is non-empty.
	/// </summary>
	public static void Check()
	{
		XMap<int, object> presents = ActivitiesData.GetPresentsData();
		if(!ActivitiesData.hasPresent())
			return;

        Create(presents);
	}
	
    /// <summary>
    /// A null or empty map opens no window at all.
    /// </summary>
    public static void Create(XMap<int, object> presents)
    {
		if(presents == null || presents.Count == 0)
			return;

        // InitPanel runs in the load callback, so m_data is set before the first display.
        Create("Activities/CompensationPanel", null,
            (go) =>
            {
                CompensationPanel compen = go.GetComponent<CompensationPanel>();
                compen.InitPanel(presents);
            });
    }

	void InitPanel(XMap<int, object> presents)
	{
        m_data = presents;
        UpdateDisplay();
    }

    /// <summary>
    /// Ignores its argument and rebuilds every row from m_data; each value must be a CMD_G_Present
    /// or the loop's cast throws.
    /// </summary>
    public override void UpdateDisplay(object obj)
    {
        //整理UIList
        GlobalMethod.DestroyChildren(m_itemList.transform);
        foreach(CMD_G_Present present in m_data.Values)
        {
            CompensationItem.Create(m_itemList, present);
        }
    }
}
