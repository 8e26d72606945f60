/*
 * Plays a short burst of firework effects under a UI object. SummonFx attaches the component, sets
 * its placement and bumps a static count of active bursts, and OnDestroy lowers that count again.
 * Update spawns one firework each time a timer, running at 1.5 times real time, passes the next
 * whole number. After five spawns the component destroys itself after a delay. AddFireWork queues
 * burst scales, and CheckFireWorkList starts the oldest queued one only while fewer than five
 * bursts are active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FxCivilUpgrade : MonoBehaviour
{
	private const int MAX_FIRE_WORKS_COUNT = 5;

	private const int m_iMaxCount = 5;

	private float m_fTimer;

	private int m_iCount;

	private float m_fPosX;

	private float m_fPosY;

	private float m_fRangeX;

	private float m_fRangeY;

	private float m_fScale = 1f;

	private static List<float> m_fireWorksList = new List<float>();

	private static int m_iCreatedFireWorks = 0;

	private void Start()
	{
		m_fTimer = 0f;
		m_iCount = 0;
	}

	private void Update()
	{
		// At 1.5× speed the timer passes 0, 1, 2, 3 and 4 at about 0, 0.67, 1.33, 2 and 2.67
		// seconds, giving five spawns.
		m_fTimer += Time.deltaTime * 1.5f;
		if (m_iCount < m_iMaxCount && m_fTimer > m_iCount)
		{
			m_iCount++;
			AssetBundleLoader.AddChild(base.gameObject, "FullEffect/Firework", null, delegate(GameObject go)
			{
				go.layer = 9;
				// With the default SummonFx arguments, x falls in [-200, 200] and y in [-150,
				// 250].
				go.transform.localPosition = new Vector3(m_fPosX + UnityEngine.Random.Range(0f - m_fRangeX, m_fRangeX), m_fPosY + UnityEngine.Random.Range(0f - m_fRangeY, m_fRangeY), 0f);
				ParticleEmitter particleEmitter = go.GetComponent<ParticleEmitter>();
				particleEmitter.minSize *= m_fScale;
				particleEmitter.maxSize *= m_fScale;
				AudioMain.PlaySoundAudio(AudioMain.AUDIO_NAME_FIREWORKS, AudioMain.STYLE.New);
			});
		}
		if (m_iMaxCount <= m_iCount)
		{
			UnityEngine.Object.Destroy(this, 5f);
		}
	}

	private void OnDestroy()
	{
		m_iCreatedFireWorks--;
	}

	public void SetRange(float fPosX, float fPosY, float fRangeX, float fRangeY, float fScale)
	{
		m_fPosX = fPosX;
		m_fPosY = fPosY;
		m_fRangeX = fRangeX;
		m_fRangeY = fRangeY;
		m_fScale = fScale;
	}

	public static void SummonFx(float fScal = 1f)
	{
		// Uses fixed offsets and ranges on the toast panel, found by its hierarchy path.
		SummonFx(GameObject.Find("Anchor/PanelUI 3 Toast"), 0f, 50f, 200f, 200f, fScal);
	}

	public static void SummonFx(GameObject go, float fPosX, float fPosY, float fRangeX, float fRangeY, float fscale)
	{
		go.AddComponent<FxCivilUpgrade>().SetRange(fPosX, fPosY, fRangeX, fRangeY, fscale);
		m_iCreatedFireWorks++;
	}

	public static void AddFireWork(float fScale)
	{
		m_fireWorksList.Add(fScale);
	}

	public static void CheckFireWorkList()
	{
		if (m_iCreatedFireWorks < MAX_FIRE_WORKS_COUNT && m_fireWorksList.Count > 0)
		{
			// Takes the oldest queued scale first, so bursts keep the order they were added in.
			SummonFx(m_fireWorksList[0]);
			m_fireWorksList.RemoveAt(0);
		}
	}
}
