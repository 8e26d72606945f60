/*
 * Start draws the scene list once. UpdateDisplay rebuilds it from TeamDuplicateData.mScenesInfo,
 * and UpdateRoomList rebuilds the room list from the rooms it is passed. Both lists are emptied
 * first, then each row is placed 120 or 80 units below the one before it, in iteration order.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The team dungeon's map: one row a scene the player has opened, with its open difficulties, and
/// the rooms the player may join.
/// </summary>
public class PanelTeamMap : WndBase
{
    public GameObject mSceneList;
    public GameObject mRoomList;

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
            // The offset is taken before the callback, so each row keeps its own place; for
            // example, the third scene sits at -240.
            float y = -120f * row++;
            TeamSceneList.Create(mSceneList, scene.Key, 0, ((TeamDuplicateSceneData)scene.Value).mSceneInfo.iDifficulty, (go) =>
            {
                go.transform.localPosition = new Vector3(0, y, 0);
            });
        }
    }

    public void UpdateRoomList(CMD_G_TeamDuplicateRoom[] rooms)
    {
        GlobalMethod.DestroyChildren(mRoomList.transform);
        TeamRoomList.CreatePrefab((prefab) =>
        {
            for (int i = 0; i < rooms.Length; ++i)
            {
                // Copied into a local so each callback gets this row's offset rather than the
                // shared loop counter; for example, the third room sits at -160.
                float y = -80f * i;
                TeamRoomList.Create(mRoomList, rooms[i], (go) =>
                {
                    go.transform.localPosition = new Vector3(0, y, 0);
                });
            }
        });
    }
}
