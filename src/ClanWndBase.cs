/*
 * Base for clan windows, adding the pnClip panel that derived views fill.
 */
using UnityEngine;

public class ClanWndBase : MasterWnd
{
	protected const int MONSTER_GRP_SCENE_ID = 1;

	public UIPanel pnClip;

	void Start()
	{
	}

	void Update()
	{
	}
}
