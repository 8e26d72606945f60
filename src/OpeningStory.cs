/*
 * Plays the opening story one step at a time. Each step finds the 片头动画 script for mStep and types
 * it into mLabelStory. Clicks either finish the text or advance to the next step. Running out of
 * steps, or pressing the battle button, requests the battle, and LateUpdate loads the Battle scene
 * when DuplicateMessage.flagBattle is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OpeningStory : MonoBehaviour {
    public static bool mIsExit = false;
    public int mStep = 1;
    /// <summary>
    /// The last step; ButtonBattle jumps here, and ButtonSkip then moves one past it.
    /// </summary>
    private int mStepMax = 33;
    public LabelStory mLabelStory;
    public GameObject mButtonSkip;
    public GameObject mButtonBack;
    public GameObject mButtonBattle;
    public UISprite  mSpriteCircle;
    public UISprite  mSpriteHand;
    
    private bool mIsStart;
    /// <summary>
    /// Limits DuplicateMessage.LoadBattle to one call per window.
    /// </summary>
    private bool bClick;

	/// <summary>
	/// Waits one second before the first step; Update and OnClick do nothing until then.
	/// </summary>
	void Start() {
        StartCoroutine(WaitToStart(1f));
	}
    IEnumerator WaitToStart(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        StoryStep();
        mIsStart = true;
    }
	void Update() {
        if (!mIsStart)
        {
            return;
        }
        // A spinning circle shows while the text is still typing, and a hand shows once it is
        // done; the circle turns 360 degrees per second.
        if (mLabelStory.IsEnd())
        {
            mSpriteCircle.gameObject.SetActive(false);
            mSpriteHand.gameObject.SetActive(true);
        }
        else
        {
            mSpriteCircle.gameObject.SetActive(true);
            mSpriteHand.gameObject.SetActive(false);
        }
        mSpriteCircle.cachedTransform.Rotate(new Vector3(0, 0, 360 * Time.deltaTime));
	}
	void LateUpdate() {
        // The flag is cleared first so the load runs once, and the load waits while
        // ScreenCapture.CaptureFlag is set.
        if (DuplicateMessage.flagBattle && !ScreenCapture.CaptureFlag) {
            DuplicateMessage.flagBattle = false;
            AssetBundleLoader.AddChild (null, "DynamicPrefabs/LoadBattle", null, (GameObject go) => 
            {
                go.transform.localPosition = new Vector3(0.0f, 0.0f, -1.8f);
                DontDestroyOnLoad(go);
                BattleMain.m_BattleType = BattleMain.BattleType.Scene;
                BattleMain.m_bMultiplayerBattle = false;
                BattleMain.m_iSceneBg = 3;
                if (Loading.NextLevelName != "Battle") {
                    Loading.LoadLevel("Battle");
                } else {
                    Application.LoadLevel("Battle");
                }
            });
		}
	}

    bool StoryStep() {
		Init();
		GuideDialog.Param param;
		param = new GuideDialog.Param();
		if (GuideStoryChapter.FindStroyScript(ref param, GuideStory.Cond.片头动画, mStep)) {
            mLabelStory.SetText(param.content, 0.05f);
			return true;
		}
		return false;
	}

	void Init() {
        GlobalMethod.RegistObjectMessage(mButtonBattle, this.gameObject, "ButtonBattle", UIButtonMessage.Trigger.OnClick, true);
	}
    void ButtonBattle()
    {        
        mStep = mStepMax;
        ButtonSkip();
    }
	void ButtonSkip() {
		mStep++;
		if(!StoryStep() && !bClick) {
            Debug.LogError("++++++++++++++++++++++++++");
            bClick = true;
			DuplicateMessage.LoadBattle();
		}
	}
	/// <summary>
	/// Never goes below step 1.
	/// </summary>
	void ButtonBack() {
		if(mStep > 1) {
			mStep--;
			StoryStep();
		}
	}
    void OnClick()
    {
        if (!mIsStart)
        {
            return;
        }
        if (mLabelStory.IsEnd())
        {
            ButtonSkip();
        }
        else
        {
            mLabelStory.DisplayText();
        }
    }
    /// <summary>
    /// Instantiates the window under "PanelUI 1 Window" unless a parent is given, and starts it at
    /// step; mIsExit becomes true once an instance exists.
    /// </summary>
    public static void Create(int step = 1, GameObject parent = null) 
    {
		if(parent == null) 
        {
			parent = GameObject.Find("PanelUI 1 Window");
		}
        AssetBundleLoader.AddChild(parent, "DynamicPrefabs/WindowPrefab/OpeningStory", null, (GameObject go) => {
            if (go != null)
            {
                go.GetComponent<OpeningStory>().mStep = step;
                mIsExit = true;
            }
        });
	}
}
