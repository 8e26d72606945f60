/*
 * Shows one reward tier of a cumulative activity as a chest icon, a progress slider and a target
 * number, and tracks which tier is selected across all instances. Create loads the prefab
 * asynchronously, and Ready receives the ActivitiesData, names the object and calls Init, which
 * stores the data and redraws. UpdateDis picks the slider background from the activity type and
 * shows the target, then SetIcon picks the received, uncomplete or unopened look. The static m_old
 * holds the one selected item, so OnClick redraws both the previous and the new selection before
 * reporting to the panel.
 */
using UnityEngine;

public class AccumulateActivityItem : MonoBehaviour
{
    public UISprite m_spIcon;
    public UISlider m_slider;
    public UISprite m_sliderBG;
    public Number m_number = null;
    public GameObject m_objArrowUp;
    private ActivitiesData m_aData;
    /// <summary>
    /// Selected item shared by every instance; SetIcon compares against it to choose the
    /// highlighted chest and to show the up arrow.
    /// </summary>
    private static AccumulateActivityItem m_old = null;
   

    private void Ready(object param)
    {
        ActivitiesData aData = (ActivitiesData)param;
        // Padding the ID to eight digits, e.g. 42 becomes 00000042, makes the text order of the
        // names follow the numeric order of the IDs.
        name = aData.GetID().ToString().PadLeft(8, '0');
        Init(aData);
    }

    void Start()
    {
    }

    public static void Create(ActivitiesData aData, GameObject parent, AssetBundleLoader.DelegateAdded onFinish)
    {
        AssetBundleLoader.AddChild(parent, "DynamicPrefabs/Activities/AccumulateActivityItem",
       aData,
            onFinish);
    }

    public void Init(ActivitiesData aData)
    {
        m_aData = aData;
        UpdateDis();
    }

    public void UpdateDis()
    {
        G_ActiveEventData data = m_aData.GetData();
        switch (data.iType)
        {
            case (int)ActivitiesType.eZijinActivation:
                m_sliderBG.spriteName = "win_zijindutiao1";
                break;
            case (int)ActivitiesType.eQingjinActivation:
                m_sliderBG.spriteName = "win_qingjindutuao1";
                break;
            default:
                Debug.LogError("not surpot type = " + data.iType);
                break;
        }
        // fProperty1 is the tier's target amount, truncated to a whole number before formatting.
        m_number.SetValue(GlobalMethod.FormatValue((long)data.fProperty1));
        SetIcon();
    }

    private void SetRecivedStatus()
    {
        m_spIcon.spriteName = "icon_baoxiang2";
        m_slider.sliderValue = 1;
    }

    private void SetUnCompleteStatus(float fValue)
    {
        if (m_old == this)
        {
            m_spIcon.spriteName = "icon_baoxiangxuanzhog";
        }
        else
        {
            m_spIcon.spriteName = "icon_baoxiang1";
        }
        m_slider.sliderValue = fValue;
    }

    private void SetUnOpenStatus()
    {
        m_spIcon.spriteName = "icon_baoxiang3";
        m_slider.sliderValue = 0;
    }

    private void SetIcon()
    {
        G_ActiveEventData data = m_aData.GetData();
        switch ((ENUM_ActiveStatus)m_aData.GetCompeleteState())
        {
            case ENUM_ActiveStatus.ACTIVE_RECEVED:
                SetRecivedStatus();
                break;
            case ENUM_ActiveStatus.ACTIVE_COMPLETED:
                SetUnCompleteStatus(1);
                break;
            case ENUM_ActiveStatus.ACTIVE_UNCOMPLETE:
                // fProperty2 is used as the ID of another activity that gates this tier; e.g.
                // progress 300 against a target of 1200 fills the slider to 0.25, and a zero
                // target leaves it full.
                int iNecessary = (int)data.fProperty2;
                float fValue = 1;
                if (data.fProperty1 != 0)
                {
                    fValue = m_aData.GetProgress() / data.fProperty1;
                }
                if (iNecessary == 0)
                {
                    SetUnCompleteStatus(fValue);
                }
                else
                {
                    ActivitiesData aData = null;
                    ActivitiesData.TryGetData(iNecessary, out aData);
                    // Until the gating activity has been received, this tier shows as unopened
                    // with an empty slider.
                    if (aData.GetCompeleteState() != (int)ENUM_ActiveStatus.ACTIVE_RECEVED)
                    {
                        SetUnOpenStatus();
                    }
                    else
                    {
                        SetUnCompleteStatus(fValue);
                    }
                }
                break;
        }
        m_objArrowUp.SetActive(m_old == this);
    }

    public void OnClick()
    {
        if (m_old == this)
        {
            return;
        }
        // The previous selection is kept so it can be redrawn after m_old changes, which drops its
        // highlight and arrow.
        AccumulateActivityItem old = m_old;
        m_old = this;
        if (old != null)
        {
            old.SetIcon();
        }
        SetIcon();
        AccumulateChargePanel.SetSelect(m_aData);
    }

    public ActivitiesData aData
    {
        get { return m_aData; }
    }
}
