using UnityEngine;

/// <summary>
/// One title in the title window: its name, coloured by state, and the mark of the worn title.
/// </summary>
public class TitleItem : MonoBehaviour
{
    public enum TitleState
    {
        TITLE_INACTIVE,
        TITLE_ACTIVE,
        TITLE_USED,
    }

    public UILabel lbTitleName;
    public UISprite spUse;
    public int m_iTitleID;

    /// <summary>
    /// Held and worn, held, or not held (run out), as the player's store says.
    /// </summary>
    public TitleState State
    {
        get
        {
            if (!PlayerData.MyData.hasData((int)PQT_Data.Title, m_iTitleID))
            {
                return TitleState.TITLE_INACTIVE;
            }
            G_TitleData data = PlayerData.MyData.GetData<G_TitleData>((int)PQT_Data.Title, m_iTitleID);
            return data.bIsUse ? TitleState.TITLE_USED : TitleState.TITLE_ACTIVE;
        }
    }
}
