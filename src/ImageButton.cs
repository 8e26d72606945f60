using UnityEngine;

public class ImageButton : MonoBehaviour {

	bool selected = false;
	public string spriteName0 = string.Empty;
	public string spriteName1 = string.Empty;
	UISprite sp;
	// The name of the last tapped button's stage: every button sits under a child named
	// "Button - Icon", so its parent's parent (the stage, named by its ID) tells them apart.
	public static string clickName = string.Empty;
	// Use this for initialization
	void Start () {
		sp = GetComponentInChildren<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
		if(selected == false)
			return;
		//在按钮外面
		if(clickName != transform.parent.parent.name)
		{
			selected = false;
			sp.spriteName = spriteName0;
			sp.MakePixelPerfect();
			ChangeStarPosOffset(-5);
			
		}
	}
	//点击事件
	public void OnClick()
	{
		// The stars are raised only the first time this button becomes the active one, so repeated
		// taps do not keep moving them up.
		if(clickName != transform.parent.parent.name)
		{
			ChangeStarPosOffset(5);
		}
		clickName = transform.parent.parent.name;
		selected = true;
	}
	//改变星星的偏移
	void ChangeStarPosOffset(float y)
	{
		Transform star = transform.parent.FindChild("Star");
		if(star != null)
			star.localPosition = new Vector3(star.localPosition.x,star.localPosition.y + y, star.localPosition.z);
	}
}
