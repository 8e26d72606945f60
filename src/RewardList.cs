using UnityEngine;

public class RewardList : MonoBehaviour {
	
	// 文本显示
	public UILabel mLabelText;
	// 列表面板
	public UIPanel mPanel;
	// 拖动面板
	public UIDragPanelContents mDragPanelContents;
	
	// Use this for initialization
	void Start () {
		mDragPanelContents.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SetText(string txt)
	{
		mLabelText.text = txt;
		Bounds textSize = NGUIMath.CalculateRelativeWidgetBounds(mLabelText.transform);
		// Dragging is turned on only when the scaled text is at least as tall as the panel's clip
		// height (clipRange.w).
		if((textSize.size.y * mLabelText.transform.localScale.y) < mPanel.clipRange.w)
			mDragPanelContents.enabled = false;
		else
			mDragPanelContents.enabled = true;
	}
}
