/*
 * Sets up one stage marker on a duplicate world map and handles clicks on it. EnemyCreate stores
 * the stage's ID, difficulty and state, then uses m_scene to choose icons from the scene table.
 * For visible states it also enables the collider, draws stars, registers the click handler and
 * adds lights. A click marks the stage as selected in DuplicateScenario, moves the highlight light
 * to it, and opens the stage info window after a short delay. Star and light prefabs load through
 * AssetBundleLoader, so their setup runs in callbacks.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour {
	// 副本状态
	public EnemyState m_EnemyState;
	// 副本的ID
	public int m_sceneID;
	// 副本的难度
	public int m_difficulty;
	// 副本是否是任务副本
	public bool mIsTask;
	// 按钮图标
	public GameObject m_ButtonIcon;
	// 碰撞盒
	public BoxCollider m_Collider;
	// 星星信息
	GameObject starInfo;
	// 任务副本的情况
	public TaskDuplicate mTaskEnemy;

	/// <summary>
	/// Every read creates a fresh G_FightingScene and fills it from ScriptInfo. The world scene ID
	/// and stage ID are passed one higher than stored, and the difficulty is passed unchanged, so
	/// each use in EnemyCreate repeats the lookup.
	/// </summary>
	public G_FightingScene m_scene
	{
		get	
		{
			G_FightingScene info = new G_FightingScene();
			ScriptInfo.GetFightingScene(DuplicateWorldMap.entryWorldSceneID + 1, m_sceneID + 1, m_difficulty, ref info);
			return info;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The button's sprite, cached by EnemyCreate. TaskStateUpdate does nothing until it is set.
	/// </summary>
	UISprite sp =null;

	void FuncStart ()
	{
		if(sp != null)
		{

		}
	}
	
	void FuncEnd ()
	{
		if(sp != null)
		{

		}
	}

	/// <summary>
	/// 创建副本实例
	/// </summary>
	/// <param name="ID">副本的ID</param>
	/// <param name="difficulty">副本的难度</param>
	/// <param name="state">副本的状态<param/>
	/// <param name="taskTotalTimes">任务副本总次数<param/>
	/// <param name="taskCurrentTimes">任务副本当前次数<param/>
	public void EnemyCreate (GameObject go, int ID, int difficulty, EnemyState state, bool isTask = false, bool isSelect = false, int taskTotalTimes = 0, int taskCurrentTimes = 0)
	{
		// These fields must be set before the switch, because m_scene reads m_sceneID and
		// m_difficulty.
		m_EnemyState = state;
		m_sceneID = ID;
		m_difficulty = difficulty;
		mIsTask = isTask;

		ImageButton buttonSP = m_ButtonIcon.GetComponentInChildren<ImageButton>();
		sp = m_ButtonIcon.GetComponentInChildren<UISprite>();

		switch (state)
		{
		// An invisible stage only turns off its collider so it cannot be clicked and shows the
		// inactive icon. It gets no click handler, stars or light.
		case EnemyState.INVISIBLE:
			m_Collider.enabled = false;
			Debug.LogError("kchdo;shcvdsivov=============="+Converter.Bytes2String(m_scene.cInactiveIconName));
			sp.spriteName = Converter.Bytes2String(m_scene.cInactiveIconName);
			break;
		case EnemyState.VISIBLE:
		case EnemyState.VISIBLE_CAN_FIGHTING:
		case EnemyState.VISIBLE_AND_FOUGHT:
				// Pressing grows the "Button - Icon" child to 1.1x over 0.2 s, and hovering keeps
				// it at 1x. The scale component is reused if it is already present.
				Transform buttonTransfrom = transform.FindChild("Button - Icon");

				UIButtonScaleEx buttonScale = buttonTransfrom.gameObject.GetComponent <UIButtonScaleEx>();
				if (buttonScale == null) {
						buttonScale = buttonTransfrom.gameObject.AddComponent <UIButtonScaleEx>();
				}
				buttonScale.hover = new Vector3 (1, 1, 1);
				buttonScale.pressed = new Vector3 (1.1f, 1.1f, 1f);
				buttonScale.duration = 0.2f;
				buttonScale.tweenTarget = transform.FindChild ("Button - Icon");

				buttonScale.funcGo = gameObject;
				// Callbacks are named as strings and invoked on funcGo, which is this object.
				buttonScale.funcStart = "FuncStart";
				buttonScale.funcEnd = "FuncEnd";



			m_Collider.enabled = true;
			// spriteName0 holds the active icon and spriteName1 the inactive one. The sprite later
			// shows spriteName0.
			buttonSP.spriteName0 = Converter.Bytes2String(m_scene.cActiveIconName);
			buttonSP.spriteName1 = Converter.Bytes2String(m_scene.cInactiveIconName);

			//普通副本产生星   难度序号0
			if(m_scene.iDifficultyNum == 1)
			{
				// Stars appear only on stages already fought. A single-difficulty stage uses the
				// first difficulty's star count on the 3-star prefab. Otherwise both difficulties'
				// counts go on the 5-star prefab.
				if(state == EnemyState.VISIBLE_AND_FOUGHT)
				{
					StarCreate(DuplicateScenario.mSceneInfoEx[ID][0].sceneInfo.iSceneStar,0,3);
				}
			}
			//困难副本产生星
			else
			{
				if(state == EnemyState.VISIBLE_AND_FOUGHT)
				{
					StarCreate(DuplicateScenario.mSceneInfoEx[ID][0].sceneInfo.iSceneStar,
					           DuplicateScenario.mSceneInfoEx[ID][1].sceneInfo.iSceneStar,5);
				}
			}
			// A click on m_ButtonIcon sends EnemyClick to this object.
			GlobalMethod.RegistObjectMessage(m_ButtonIcon,gameObject,"EnemyClick",UIButtonMessage.Trigger.OnClick,true);
			sp.spriteName = buttonSP.spriteName0;
			sp.MakePixelPerfect();
			//根据主角最后一次进入副本不同状态显示其他效果
			if(isSelect)
			{
				// isSelect takes priority and gives a lasting type-1 light. Otherwise a fightable
				// stage gets a type-2 light that is destroyed after 3 s, plus the BuildIn drop
				// animation.
				AddLight();
			}
			//当副本激活，并可以攻打时，副本建筑弹出来，生成特效（蓝）
			else if(state == EnemyState.VISIBLE_CAN_FIGHTING)
			{
				AddLight(2,true,3f);
				BuildIn();
			}
			if(isTask)
			{
				// Task data is copied into mTaskEnemy only for task stages.
				mTaskEnemy.sceneID = ID;
				mTaskEnemy.difficulty = difficulty;
				mTaskEnemy.totalTimes = taskTotalTimes; 
				mTaskEnemy.currentTimes = taskCurrentTimes;
				sp.spriteName = buttonSP.spriteName0;
				sp.MakePixelPerfect();
			}
			break;
		}
	}
	/// <summary>
	/// 创建星星
	/// </summary>
	/// <param name="starNormalValue">普通星个数</param>
	/// <param name="starHardValue">困难星个数</param>
	/// <param name="maxStar">最大星个数，暂时只有0~3和0~5</param>
	public void StarCreate (int starNormalValue, int starHardValue,int maxStar )
	{
		// Only the 3-star and 5-star prefabs exist, so any other maxStar draws nothing.
		if (maxStar != 5 && maxStar != 3)
			return;

		// Counts are in half-stars. The normal count is capped at 6 (three whole stars) and the
		// hard count at 4 (two stars).
		if (starNormalValue > 6)
			starNormalValue = 6;
		if (starHardValue > 4)
			starHardValue = 4;

		// The previous star object is removed so that repeated calls do not stack stars.
		if (starInfo != null)
			GameObject.Destroy (starInfo);
		//初始化
		AssetBundleLoader.AddChild(this.transform.FindChild("Button - Icon").gameObject, "DynamicPrefabs/Duplicate/Star/Star" + maxStar, null, (GameObject go) => {
			starInfo = go;
			starInfo.name = "Star";
			starInfo.transform.localPosition = new Vector3(0, 11, 0);
			// Children "0" to "2" are normal stars. The loop hides those beyond the whole-star
			// count. Example: a value of 3 starts at count 1 and hides "1" and "2", and because 3
			// is odd it places a half star on "1", showing one and a half stars.
			for(int count = starNormalValue/2; count < 3 ; count++)
			{
				Transform star = starInfo.transform.FindChild(count.ToString());
				star.gameObject.SetActive(false);
				if(count == (starNormalValue/2)  && starNormalValue%2 == 1)
				{
					AssetBundleLoader.AddChild(starInfo, "DynamicPrefabs/Duplicate/Star/StarHalf", null, (GameObject starHalf) => {
						starHalf.transform.localPosition = star.localPosition;
						starHalf.GetComponent<UISprite>().MakePixelPerfect ();
					});
				}
			}
			// The 3-star prefab has no hard-star children "3" and "4".
			if(maxStar <= 3)
				return;
			// Hard stars work the same way on children "3" and "4". A value of 1 hides both and
			// puts a half star on "3".
			for(int count = 3 + starHardValue/2; count < 5 ; count++)
			{
				Transform star = starInfo.transform.FindChild(count.ToString());
				star.gameObject.SetActive(false);
				if(count == (3+starHardValue/2) && starHardValue%2 == 1)
				{
					AssetBundleLoader.AddChild(starInfo, "DynamicPrefabs/Duplicate/Star/StarHalf", null, (GameObject starHalf) => {
						starHalf.transform.localPosition = star.localPosition;
						starHalf.GetComponent<UISprite>().MakePixelPerfect ();
					});
				}
			}
		});
	}
	//副本按钮点击事件
	public void EnemyClick(GameObject go)
	{
		Debug.LogError(EnterGame.bGuideInit+"...."+ MasterWnd.Creating + "..."+ PopupWnd.queuedWnds());
		// The click is ignored while a master window is being created, before the guide has
		// initialised, while a window is open, or while the info window is pending.
		if(MasterWnd.Creating || !EnterGame.bGuideInit)
			return;
		Debug.LogError (""+MasterWnd.Wnd+"..."+WndEnemyInfo.bExit);
		if(MasterWnd.Wnd != null || WndEnemyInfo.bExit)
			return;
		// Removes the light from the previously selected stage, which is found by its ID under the
		// shared parent.
		Transform tsf = transform.parent.FindChild(DuplicateScenario.sceneSelectID+"/Light");
		if(tsf != null)
		{
			GameObject.Destroy(tsf.gameObject);
		}
		AudioMain.PlaySoundAudio(AudioMain.AUDIO_NAME_TAG_SHIFT, AudioMain.STYLE.New);
		//增加光效，改变星标志颜色
		DuplicateScenario.sceneSelectID = m_sceneID;
		AddLight();
		//箭头暂停
		GuideArrow.Pause();
		// bExit is set before the 0.21 s wait, so further clicks in that gap return early.
		WndEnemyInfo.bExit = true;
		StartCoroutine(WaitToOpen (0.21f));
	}
	
	//开启副本基本信息页
	IEnumerator WaitToOpen(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		MasterWnd.Create("Duplicate/WndEnemyInfo", null, (GameObject go) => {
			// The info window is re-parented under DuplicateScenario and given z -133 there.
			go.transform.parent = WndBase.GetInstance<DuplicateScenario>().transform;
			Vector3 pos = go.transform.localPosition;
			pos.z = -133;
			go.transform.localPosition = pos;
		});
	}
	/// <summary>
	/// 副本点击光效
	/// </summary>
	/// <param name="type">光类型 1.一般情况 2.副本激活但不能战斗的情况</param>
	/// <param name="delayTime">2号光持续时间</param>
	void AddLight(int type = 1, bool isDestroy = false, float delayTime = 0)
	{
		// The light is renamed "Light" so that EnemyClick can later find and destroy it under the
		// stage. Its z is -1 to place it over the stage.
		AssetBundleLoader.AddChild(this.gameObject, "DynamicPrefabs/Duplicate/Light" + type, null, (GameObject light) => {
			light.name = "Light";
			// 光居手上的副本上层
			light.transform.localPosition = new Vector3(light.transform.localPosition.x, light.transform.localPosition.y, -1);
			if(isDestroy)
			{
				StartCoroutine(WaitToDestroy(delayTime, light));
			}
		});
	}

	/// <summary>
	/// 延时销毁资源
	/// </summary>
	/// <param name="waitTime">Wait time.</param>
	/// <param name="go">Game object.</param>
	IEnumerator WaitToDestroy(float waitTime, GameObject go)
	{
		yield return new WaitForSeconds(waitTime);
		GameObject.Destroy(go);
	}
	//更新副本状态
	public void TaskStateUpdate(bool isTask)
	{
		mIsTask = isTask;
		if(sp == null)
			return;
		ImageButton buttonSP = m_ButtonIcon.GetComponentInChildren<ImageButton>();
		// Both sprite names are set to the active icon.
		buttonSP.spriteName0 = Converter.Bytes2String(m_scene.cActiveIconName);
		buttonSP.spriteName1 = Converter.Bytes2String(m_scene.cActiveIconName);
		sp.spriteName = buttonSP.spriteName0;
		sp.MakePixelPerfect();
	}

	/// <summary>
	/// 副本建筑缓冲出来
	/// </summary>
	public void BuildIn()
	{
		// The current name is captured first, and the onFinished callback writes it back into both
		// sprite names.
		ImageButton buttonSP = m_ButtonIcon.GetComponentInChildren<ImageButton>();
		string spName = buttonSP.spriteName0;
		Transform tran = buttonSP.transform;
		Vector3 vec = tran.localPosition;
		Vector3 vecPos = tran.position;
		// The button jumps to world y 1.1 and then eases back to its saved local position over
		// 0.25 s. After that it squashes to 1.1x0.9, stretches to 1x1.1 and settles at 1, with
		// each step taking 0.25 s, for 1 s in total.
		tran.position = new Vector3(vecPos.x, 1.1f, vecPos.z);
		TweenPosition twPos = TweenPosition.Begin(buttonSP.gameObject,0.25f,vec);
		twPos.method = UITweener.Method.EaseIn;
		twPos.onFinished = (UITweener twPosition) => {
			buttonSP.spriteName0 = spName;
			buttonSP.spriteName1 =spName;
			TweenScale twScale = TweenScale.Begin(twPosition.gameObject,0.25f, new Vector3(1.1f, 0.9f, 1));
			twScale.method = UITweener.Method.EaseOut;
			twScale.onFinished = (UITweener twScale1) => {
				TweenScale twScale2 = TweenScale.Begin(twScale1.gameObject,0.25f, new Vector3(1, 1.1f, 1));
				twScale2.method = UITweener.Method.EaseOut;
				twScale2.onFinished = (UITweener twScale3) => {
					TweenScale twScale4 = TweenScale.Begin(twScale3.gameObject,0.25f, new Vector3(1, 1, 1));
					twScale4.method = UITweener.Method.EaseOut;
				};
			};
		};
	}
}
