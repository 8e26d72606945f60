/*
 * Shows one entry of the activity main window for a single activity type. Create passes the type
 * to AssetBundleLoader.AddChild. Ready names the GameObject after the type and shows the name of
 * the type's first record, decoded from UTF-8 bytes and trimmed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 活动主窗口集合里 条目
/// </summary>
public class ActivityItem : MonoBehaviour
{
    private const string                  WIN_PATH = "DynamicPrefabs/Activities/ActivityItem";
    public UILabel                       m_lbName;
    private int                          m_iType;

    void Start()
    {
    }

    static public void Create(int iType, GameObject parent, AssetBundleLoader.DelegateAdded onFinish)
    {
        AssetBundleLoader.AddChild(parent, WIN_PATH, iType, onFinish);
    }

    private void Ready(object param)
    {
        int iType = (int)param;
        name = iType.ToString();
        Init(iType);
    }

    private void Init(int iType)
    {
        m_iType = iType;

        G_ActiveEventData cdata = new G_ActiveEventData();
        List<object> gaeList = new List<object>();
        ActivitiesData.GetDataByType(iType, gaeList);
        // When the type has no records, the name is read from a freshly constructed record
        // instead.
        if (gaeList.Count > 0) cdata = ((ActivitiesData)gaeList[0]).GetData();

        //活动名称
        m_lbName.text = Converter.RealTrim(Encoding.UTF8.GetString(cdata.cName));
    }
    
    public int GetActivityType()
    {
        return m_iType;
    }
}
