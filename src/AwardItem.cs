using UnityEngine;

/// <summary>
/// A reward icon that rises from a spot of the town and vanishes.
/// </summary>
public class AwardItem : MonoBehaviour
{
    public const string PATH = "DynamicPrefabs/CityUnit/AwardItem";

    public UISprite m_spIcon;
    public UILabel m_lbNum;

    /// <summary>
    /// One icon for each reward of info (resources, then the two items), side by side at pos.
    /// </summary>
    public static void CreateManyAwardItems(Vector3 pos, AwardItemsInfo info)
    {
        string[] icons = { "res_" + (int)E_SubResType.eFood, "res_" + (int)E_SubResType.eGold, "res_" + (int)E_SubResType.eCiviConstrib,
                           "res_" + (int)E_SubResType.ePlayerXP, "item_" + info.iProp1, "item_" + info.iProp2 };
        int[] nums = { info.iFood, info.iGold, info.iCivi, info.iXp, info.iProp1 == 0 ? 0 : info.iPropNum1, info.iProp2 == 0 ? 0 : info.iPropNum2 };
        int iCount = 0;
        for (int i = 0; i < icons.Length; i++)
        {
            if (nums[i] == 0)
                continue;
            Vector3 from = pos + new Vector3(40f * iCount++, 0f, -1f);
            string strIcon = icons[i];
            int iNum = nums[i];
            AssetBundleLoader.AddChild(GameObject.Find("City/CityEvent"), PATH, null, (GameObject go) =>
            {
                go.GetComponent<AwardItem>().Fly(from, strIcon, iNum);
            });
        }
    }

    void Fly(Vector3 from, string strIcon, int iNum)
    {
        transform.localPosition = from;
        m_spIcon.spriteName = strIcon;
        m_lbNum.text = "+" + iNum;
        TweenPosition.Begin(gameObject, 1.5f, from + new Vector3(0f, 100f, 0f)).onFinished = (UITweener tw) =>
        {
            Destroy(gameObject);
        };
    }
}
