using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A unit on the town's tile grid: it runs from tile to tile, stays, plays its sprite animations
/// and, left alone, wanders. MoveEnd tells the subclass that a walk, a stay or a counted animation
/// has ended; each new action replaces the one pending.
/// </summary>
public class CityObject : MonoBehaviour
{
    public UISprite m_sprite;
    public string m_strRun = "ro_run";
    public string m_strStay = "ro_stay";
    public int m_iRunFBS = 10;
    public int m_iStayFBS = 4;
    public float m_fSpeed = 80f;

    protected int m_iCurMapID = -1;

    enum Action { None, Move, Stay, Animation }
    Action m_action = Action.None;
    Vector3 m_aimPos;
    float m_fTimeLeft;

    string m_strAnimation;
    int m_iFPS;
    float m_fFrameTime;
    int m_iFrame;
    List<string> m_frames = new List<string>();

    protected void Init(int iMapID)
    {
        ChangeDestination(iMapID);
        ChangeAnimation(m_strStay, m_iStayFBS, 0);
    }

    protected virtual void MoveEnd()
    {
    }

    /// <summary>
    /// Idle: stay a few seconds or run to a free tile, at random.
    /// </summary>
    protected void BaseAI()
    {
        if (Random.Range(0, 2) == 0)
            Stay(Random.Range(2, 6));
        else
            RunToRandID();
    }

    protected void RunTo(int iMapID)
    {
        ChangeDestination(iMapID);
        MoveTo(CityMap.AdjustZ(CityMap.GetPositon(iMapID)));
    }

    protected void RunToRandID()
    {
        int iMapID = CityMap.RandEmptyBoxID();
        if (iMapID == -1)
            Stay(2);
        else
            RunTo(iMapID);
    }

    protected void BaseAdjustMove(Vector3 pos)
    {
        MoveTo(CityMap.AdjustZ(pos));
    }

    protected void Stay(int iSeconds)
    {
        SetAnimation(m_strStay, m_iStayFBS);
        m_action = Action.Stay;
        m_fTimeLeft = iSeconds;
    }

    protected void StopMove()
    {
        m_action = Action.None;
    }

    /// <summary>
    /// Moves the unit's claim from its tile to iMapID.
    /// </summary>
    protected void ChangeDestination(int iMapID)
    {
        CityMap.SetBoxUsed(m_iCurMapID, false);
        m_iCurMapID = iMapID;
        CityMap.SetBoxUsed(m_iCurMapID, true);
    }

    /// <summary>
    /// Plays the frames named name*; with iLoops 0 for good, otherwise iLoops rounds and then MoveEnd.
    /// </summary>
    protected void ChangeAnimation(string name, int fps, int iLoops)
    {
        SetAnimation(name, fps);
        m_action = iLoops > 0 ? Action.Animation : Action.None;
        m_fTimeLeft = iLoops * System.Math.Max(1, m_frames.Count) / (float)System.Math.Max(1, fps);
    }

    void MoveTo(Vector3 pos)
    {
        m_aimPos = pos;
        m_action = Action.Move;
        SetAnimation(m_strRun, m_iRunFBS);
        // The sprite faces the way it runs.
        Vector3 scale = m_sprite.transform.localScale;
        if (pos.x != transform.localPosition.x)
            scale.x = Mathf.Abs(scale.x) * (pos.x < transform.localPosition.x ? -1 : 1);
        m_sprite.transform.localScale = scale;
    }

    void SetAnimation(string name, int fps)
    {
        m_iFPS = fps;
        if (name == m_strAnimation)
            return;
        m_strAnimation = name;
        m_frames.Clear();
        m_iFrame = 0;
        m_fFrameTime = 0;
        if (!string.IsNullOrEmpty(name) && m_sprite.atlas != null)
        {
            foreach (UIAtlas.Sprite sp in m_sprite.atlas.spriteList)
            {
                if (sp.name.StartsWith(name))
                    m_frames.Add(sp.name);
            }
            m_frames.Sort(new StringLogicalComparer());
        }
        m_sprite.spriteName = m_frames.Count > 0 ? m_frames[0] : name;
    }

    void Update()
    {
        if (m_frames.Count > 1 && m_iFPS > 0)
        {
            m_fFrameTime += Time.deltaTime;
            while (m_fFrameTime >= 1f / m_iFPS)
            {
                m_fFrameTime -= 1f / m_iFPS;
                m_iFrame = (m_iFrame + 1) % m_frames.Count;
                m_sprite.spriteName = m_frames[m_iFrame];
            }
        }
        switch (m_action)
        {
            case Action.Move:
                Vector3 pos = transform.localPosition;
                Vector3 dis = m_aimPos - pos;
                float fStep = m_fSpeed * Time.deltaTime;
                if (dis.sqrMagnitude <= fStep * fStep)
                {
                    transform.localPosition = m_aimPos;
                    m_action = Action.None;
                    MoveEnd();
                }
                else
                    transform.localPosition = pos + dis * (fStep / (float)System.Math.Sqrt(dis.sqrMagnitude));
                break;
            case Action.Stay:
            case Action.Animation:
                m_fTimeLeft -= Time.deltaTime;
                if (m_fTimeLeft <= 0)
                {
                    m_action = Action.None;
                    MoveEnd();
                }
                break;
        }
    }

    void OnDestroy()
    {
        CityMap.SetBoxUsed(m_iCurMapID, false);
    }
}
