using UnityEngine;

public class ButtonHarvestOnce : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnClick()
    {
        if (VIPData.GetCanOneKeyHarvest())
        {
            VIPNetMsg.SendHarvestOnceRequest();
        }
        else
        {
            // Players without one-key harvest rights get a VIP-only toast; no request is sent.
            Toast.Show("VIP 才能使用此功能!", null);
        }
    }
}
