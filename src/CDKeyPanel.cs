/*
 * Lets the player type a CD key and sends it to the server, with a toast instead when the field is
 * empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CDKeyPanel : MasterWnd 
{
    public GameObject m_btOK;
    public UIInput m_inputCDKey;

	// Use this for initialization
	void Start () 
    {
        GlobalMethod.RegistObjectMessage(m_btOK, gameObject, "ClickOK", UIButtonMessage.Trigger.OnClick, true);
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public static void Create()
    {
        Create("Activities/CDKeyPanel");
    }

    protected override IEnumerator InitDisplay()
    {
        yield return 0;
        InitPanel();
    }

    void InitPanel()
    {
    }

    /// <summary>
    /// Only an exactly empty string is rejected, so whitespace-only input is still sent unchanged.
    /// </summary>
    void ClickOK()
    {
        if (m_inputCDKey.text != string.Empty)
        {
            ActivitiesNetMsg.SendCDKeyRequest(m_inputCDKey.text);
        }
        else
        {
            Toast.Show(UILabelEx.Get("CDKey不能为空哦！"), null, "DynamicPrefabs/UIToast/Toast");
        }
    }
}
