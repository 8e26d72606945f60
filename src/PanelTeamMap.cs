using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The team dungeon's map: one row a scene the player has opened, with its open difficulties.
/// </summary>
public class PanelTeamMap : WndBase
{
    public GameObject mSceneList;

    void Start()
    {
        UpdateDisplay();
    }

    public override void UpdateDisplay(object obj = null)
    {
        GlobalMethod.DestroyChildren(mSceneList.transform);
        int row = 0;
        foreach (KeyValuePair<int, object> scene in TeamDuplicateData.mScenesInfo)
        {
            float y = -120f * row++;
            TeamSceneList.Create(mSceneList, scene.Key, 0, ((TeamDuplicateSceneData)scene.Value).mSceneInfo.iDifficulty, (go) =>
            {
                go.transform.localPosition = new Vector3(0, y, 0);
            });
        }
    }
}
