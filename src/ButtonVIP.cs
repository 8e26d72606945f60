using UnityEngine;

public class ButtonVIP : MonoBehaviour {

	// Use this for initialization
    void Start()
    {
	}
	
	// Update is called once per frame
    void Update()
    {
	}

    void OnClick()
    {
        // VIP players see their remaining-time panel. Everyone else is sent to the buy panel.
        if (VIPData.IsVIP())
        {
            VIPTimePanel.Create();
        }
        else
        {
            Debug.Log("NOT VIP");
            VIPBuyPanel.Open();
        }

    }
}
