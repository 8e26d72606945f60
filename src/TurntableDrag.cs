using UnityEngine;

public class TurntableDrag : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// NGUI sends OnPress while the wheel's drag area is held; the panel ignores swipes and scroll
    /// spins until it is released.
    /// </summary>
    void OnPress(bool bPress)
    {
        TurntablePanel.m_bPressDrag = bPress;
    }
}
