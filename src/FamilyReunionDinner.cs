/*
 * Keeps at most one dinner table in the player's own town for the family-dinner activity and
 * reflects its state on the table. UpdateDinner is the entry point: it creates the table once,
 * re-initialises it on later calls, or destroys it when the activity data is gone. OnDestroy
 * clears the static handle so the next call can build a fresh table. Clicking the table sends the
 * claim request only when the activity is open and a claim remains.
 */
using UnityEngine;

public class FamilyReunionDinner : MonoBehaviour 
{
    public UISprite m_spDesk;
    public GameObject m_effect;

    ActivitiesData m_activityData;

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    /// <summary>
    /// Set by the load callback and cleared in OnDestroy; null means no table exists.
    /// </summary>
    static FamilyReunionDinner m_hInstance = null;

    public static FamilyReunionDinner Instance
    {
        get { return m_hInstance; }
    }

    static void Create(GameObject parent, Vector3 position)
    {
         
    }

    public static void UpdateDinner()
    {
        Vector3 tablePosition = new Vector3(23, -51.2f);

        ActivitiesData data = ActivitiesData.GetFirstDataByType((int)ENUM_ACTIVE_TYPE.ACTIVE_FAMILY_DINET);
        if (data == null)
        {
            // Destroy triggers OnDestroy, which clears m_hInstance.
            if (m_hInstance != null)
            {
                Destroy(m_hInstance.gameObject);
            }
            return;
        }  

        // In any other town type nothing is created or updated.
        if(BuildingManager.GetTownType() == BuildingManager.TownType.Own)
        {
            // The load calls back before it returns, so m_hInstance is set before any later call.
            if (m_hInstance == null)
            {
                GameObject townObj = GameObject.Find("City/TownItem");
                if(townObj != null)
                {
                    //只在主城显示
                    AssetBundleLoader.AddChild(townObj, "DynamicPrefabs/Activities/FamilyReunionDinner", null,
                       (go) =>
                       {
                           FamilyReunionDinner dinner = go.GetComponent<FamilyReunionDinner>();
                           m_hInstance = dinner;
                           dinner.Init(data);
                           // AdjustZ is applied to the fixed table position before placing it
                           // under the town object.
                           go.transform.localPosition = CityMap.AdjustZ(tablePosition);                       
                       });
                }
            }
            else
            {
                m_hInstance.Init(data);
            }
        }
    }

    void OnClick()
    {
        // The checks are ordered so a closed activity reports the time message before the used-up
        // message.
        if (m_activityData == null || m_activityData.GetOpenStatus()!=ActivityStatusControl.E_Status.eOpen)
        {
            Toast.Show(UILabelEx.Get("现在还不是开饭时间！"), null, "DynamicPrefabs/UIToast/Toast");
        }
        else if (m_activityData.GetLeftTimes() <= 0 || m_activityData.GetCompeleteState() != (int)ENUM_ActiveStatus.ACTIVE_COMPLETED)
        {
            Toast.Show(UILabelEx.Get("大餐已经领取完了！"), null, "DynamicPrefabs/UIToast/Toast");
        }
        else
        {
            ActivitiesNetMsg.SendActiveRequest(m_activityData.GetID());
        }
    }

    void Init(ActivitiesData data)
    {
        m_activityData = data;
        // The glowing effect is only shown when the activity is open, claims remain and the state
        // is completed; every branch keeps the same desk sprite.
        if (data.GetOpenStatus()==ActivityStatusControl.E_Status.eWeit ||
            data.GetOpenStatus() == ActivityStatusControl.E_Status.eClose)
        {
            //未开始状态
            m_spDesk.spriteName = "canzhuo3";
            m_effect.SetActive(false);
        }
        else if(data.GetOpenStatus()== ActivityStatusControl.E_Status.eOpen)
        {
            if (data.GetLeftTimes()<=0 || data.GetCompeleteState()!=(int)ENUM_ActiveStatus.ACTIVE_COMPLETED)
            {
                m_spDesk.spriteName = "canzhuo3";
                m_effect.SetActive(false);
            }
            else
            {
                m_spDesk.spriteName = "canzhuo3";
                m_effect.SetActive(true);
            }            
        }

        m_spDesk.MakePixelPerfect();
    }

    void OnDestroy()
    {
        m_hInstance = null;
    }
}
