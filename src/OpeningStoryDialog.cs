/*
 * Shows opening-dialog scripts. Create instantiates the prefab and sets mStep, and Start shows the
 * 开场对话 script for that step. DialogStep can also be called directly; a step with no script shows
 * nothing.
 */
using UnityEngine;

/// <summary>
/// Starts the opening dialog at the step Create gives (mStep).
/// </summary>
public class OpeningStoryDialog : MonoBehaviour {
    public int mStep = 1;
	void Start() {
        DialogStep(mStep);
	}
	void Update() {
	}

    public static void DialogStep(int step) {
		GuideDialog.Param param;
		param = new GuideDialog.Param();
		if(GuideStoryChapter.FindStroyScript(ref param, GuideStory.Cond.开场对话, step)) {
            GuideStoryChapter.CreateStory(GuideStory.Cond.开场对话, param);
		}
	}

    public static void Create(int step = 1, GameObject parent = null) {
        if(parent == null) {
            parent = GameObject.Find("PanelUI 1 Window");
        }
        AssetBundleLoader.AddChild(parent, "DynamicPrefabs/WindowPrefab/OpeningStoryDialog", null, (GameObject go) => {
            if(go != null) {
                go.GetComponent<OpeningStoryDialog>().mStep = step;
            }
        });
    }
}
