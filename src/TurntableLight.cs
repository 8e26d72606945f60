/*
 * Blinks a lamp sprite on a fixed period in one of two modes, each with its own pair of sprite
 * names. Shining uses the pair in SetLight and BigSmall uses the pair in SetBigSmall. Both modes
 * share m_fDeltaTime and m_bCurYellow, and Shining takes priority in Update when both are on.
 */
using UnityEngine;

public class TurntableLight : MonoBehaviour {
    public UISprite m_spLight;
    public float m_fShiningTime = 0.25f;
    public bool m_bEndYellow = false;

    private bool m_bCurYellow = false;
    private bool m_bBigSmall = false;
    private bool m_bActive = false;
    private float m_fDeltaTime = 0.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (m_bActive)
        {
            m_fDeltaTime += Time.deltaTime;
            if (m_fDeltaTime > m_fShiningTime)
            {
                // Subtracting the period keeps the leftover time. With a period of 0.25 and 0.27
                // elapsed, 0.02 carries into the next blink.
                m_fDeltaTime -= m_fShiningTime;
                m_bCurYellow = !m_bCurYellow;
                SetLight();
            }
        }
        else if (m_bBigSmall)
        {
            m_fDeltaTime += Time.deltaTime;
            if (m_fDeltaTime > m_fShiningTime)
            {
                m_fDeltaTime -= m_fShiningTime;
                m_bCurYellow = !m_bCurYellow;
                SetBigSmall();
            }
        }
	}

    public void Shining(bool bActive)
    {
        m_bActive = bActive;
        if (m_bActive)
        {
            m_fDeltaTime = 0.0f;
            m_bCurYellow = m_bEndYellow;
        }
        else
        {
            // When blinking stops, the lamp settles on the sprite chosen by m_bEndYellow.
            m_bCurYellow = m_bEndYellow;
            SetLight();
        }
    }


    void SetLight()
    {
        if (m_bCurYellow)
        {
            m_spLight.spriteName = "win_huangcaideng2";
        }
        else
        {
            m_spLight.spriteName = "win_hongcaideng2";
        }
    }

    public void BigSmall(bool bActive)
    {
        // Turning BigSmall on does not reset m_bCurYellow, so it starts from whatever phase
        // Shining left.
        m_bBigSmall = bActive;
        if (m_bBigSmall)
        {
            m_fDeltaTime = 0;
        }
        else
        {
            m_spLight.spriteName = "win_huangcaideng2";
        }
    }

    void SetBigSmall()
    {
        if (m_bCurYellow)
        {
            m_spLight.spriteName = "win_huangcaideng2";
        }
        else
        {
            m_spLight.spriteName = "win_huangcaideng1";
        }
    }
}
