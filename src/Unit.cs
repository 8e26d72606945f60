/*
 * Base for selectable list entries. The static constructor fills two tables: background skins
 * keyed by sprite name, and label colours keyed by an eight-character colour prefix. Toggle and
 * Enable take the entry's skin from its Bg sprite on first use, then swap sprites and colours by
 * state. The static pressed Unit keeps at most one toggled entry among all Units that share it.
 * CreateSubPanel makes goTemp, which OnSelect passes to BaseTip.Hide.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Unit : MonoBehaviour, IComparable
{
    /// <summary>
    /// Maps a Bg sprite name to its STToggleSkin. An entry whose Bg sprite is not a key logs "Null
    /// Skin!" and cannot toggle.
    /// </summary>
    protected static Dictionary<string, object> dictSkin;

    /// <summary>
    /// Keys are NGUI colour codes such as "[0068E9]", which Toggle compares with the first eight
    /// characters of the label.
    /// </summary>
    protected static Dictionary<string, object> dictLabelColor;

    public class STToggleSkin
    {
        public string normal;
        public string toggle;
        public string disable;

        public STToggleSkin(string n, string t, string d)
        {
            normal = n;
            toggle = t;
            disable = d;
        }
    }

    public class STToggleLabelColor
    {
        public string normal;
        public string toggle;
        public string disable;

        public STToggleLabelColor(string n, string t, string d)
        {
            normal = n;
            toggle = t;
            disable = d;
        }
    }

    static Unit()
    {
        Dictionary<string, object> tmp = new Dictionary<string, object>();
        tmp.Add("win_beibaoge", new STToggleSkin("win_beibaoge", "win_beibaoge2", string.Empty));
        tmp.Add("win_wenzhangdi1", new STToggleSkin("win_wenzhangdi1", "win_wenzhangdi21", string.Empty));
        tmp.Add("win_dikuang", new STToggleSkin("win_dikuang", "win_dikuang2", string.Empty));
        tmp.Add("win_xiaokuang", new STToggleSkin("win_xiaokuang", "win_huangtiao", string.Empty));
        tmp.Add("win_shurukuang", new STToggleSkin("win_shurukuang", "win_huangtiao", string.Empty));
        // An empty normal sprite makes the background fade to alpha 0 when the entry is untoggled.
        tmp.Add("bt_anniu", new STToggleSkin(string.Empty, "win_xuanzhong", string.Empty));
        tmp.Add("win_wupingdi1", new STToggleSkin("win_wupingdi1", "win_wupingdi1", string.Empty));
        tmp.Add("win_xiaokuang02", new STToggleSkin("win_xiaokuang02", "win_xiaokuangup", string.Empty));
        dictSkin = tmp;

        var tmpLabel = new Dictionary<string, object>();
        tmpLabel.Add("[0068E9]", new STToggleLabelColor("[0068E9]", "[30ff00]", string.Empty));
        tmpLabel.Add("[D501AB]", new STToggleLabelColor("[D501AB]", "[30ff00]", string.Empty));
        tmpLabel.Add("[DD5402]", new STToggleLabelColor("[DD5402]", "[30ff00]", string.Empty));
        dictLabelColor = tmpLabel;
    }

    static GameObject mTemp = null;
    /// <summary>
    /// The panel made by CreateSubPanel. Each new call destroys the previous panel.
    /// </summary>
    public static GameObject goTemp
    {
        get
        {
            return mTemp;
        }
        set
        {
            mTemp = value;
        }
    }

    static GameObject mDragging;
    public static GameObject goDragging
    {
        get
        {
            return mDragging;
        }
        protected set
        {
            mDragging = value;
        }
    }

    public virtual GameObject GetDragging
    {
        get
        {
            return goDragging;
        }
        protected set
        {
            goDragging = value;
        }
    }

    static Unit mPressed;
    /// <summary>
    /// The one toggled Unit. Subclasses such as QuestEntry can hide it behind their own static
    /// through GetPressed.
    /// </summary>
    public static Unit goPressed
    {
        get
        {
            return mPressed;
        }
        protected set
        {
            mPressed = value;
        }
    }

    public virtual Unit GetPressed
    {
        get
        {
            return goPressed;
        }
        protected set
        {
            goPressed = value;
        }
    }

    Transform mTrans = null;
    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

    protected STToggleSkin skin = null;
    public STToggleSkin Skin { get { return skin; } }

    protected STToggleLabelColor labelColor = null;
    public STToggleLabelColor LabelColor { get { return labelColor; } }

    UISprite mBack;
    public UISprite Back
    {
        get
        {
            // Found once under the child "Bg" and cached, so that child has to exist.
            if (!mBack)
                mBack = cachedTransform.Find("Bg").GetComponent<UISprite>();
            return mBack;
        }
    }

    UILabel mTxt;
    UILabel Txt
    {
        get
        {
            if (!mTxt)
            {
                var trans = cachedTransform.Find("Label");
                // Without a "Label" child the field stays null, so the search runs again on every
                // read.
                if (trans != null)
                    mTxt = trans.GetComponent<UILabel>();
                else
                    mTxt = null;
            }
            return mTxt;
        }
    }

    internal void setDragging(GameObject go)
    {
        GetDragging = go;
    }

    protected virtual void OnDestroy()
    {
        // Clears the shared pointer so it doesn't keep referring to a destroyed entry.
        if (GetPressed == this)
            GetPressed = null;
    }

    public virtual int CompareTo(object obj)
    {
        return 0;
    }

    protected virtual void OnSelect(bool bSelect)
    {
        // On deselect, tips are hidden unless the last hit collider is inside a BaseTip, so clicks
        // within a tip keep it open.
        if (bSelect)
        {

        }
        else
        {
            // 不是自身消隐
            if (NGUITools.FindInParents<BaseTip>(UICamera.lastHit.collider.gameObject))
            {
                // 是Tip消隐
            }
            else
            {
                // 不是Tip或自身消隐
                BaseTip.Hide(goTemp);
            }
        }
    }

    public virtual void Toggle(bool bToggle, string color = "")
    {
        object tmp = null;
        // The colour is captured once, from the first eight characters of the label.
        // "[0068E9]Sword" matches a key whose toggle colour is "[30ff00]".
        if (labelColor == null && Txt != null && Txt.text.Length >= 8 && dictLabelColor.TryGetValue(Txt.text.Substring(0, 8), out tmp))
        {
            labelColor = (STToggleLabelColor)tmp;
        }

        tmp = null;
        if (skin == null)
        {
            // The skin is looked up only while skin is null, so later Bg sprite changes don't
            // change which skin is used.
            if (!dictSkin.TryGetValue(Back.spriteName, out tmp))
            {
                Debug.LogError("Null Skin!");
                return;
            }

            skin = (STToggleSkin)tmp;
        }

        if (bToggle)
        {
            // Untoggles the previous entry first. When that entry is this one, it passes briefly
            // through its normal state.
            if (GetPressed != null)
                GetPressed.Toggle(false, string.Empty);

            // Keeps a disable sprite that is showing. Every skin in dictSkin has an empty disable,
            // so the swap always happens.
            if (Back.spriteName != skin.disable || string.IsNullOrEmpty(skin.disable))
                Back.spriteName = skin.toggle;

            if (!string.IsNullOrEmpty(color))
            {
                if (Txt != null)
                {
                    if (labelColor != null)
                    {
                        // Replaces the eight-character prefix with the given colour, which needs
                        // the same "[RRGGBB]" form.
                        var txt = Txt.text.Remove(0, 8);
                        Txt.text = txt.Insert(0, color);
                        // "[30ff00]" becomes "30ff00FF", which is parsed as hex 0x30FF00FF, a
                        // fully opaque colour.
                        Txt.color = NGUIMath.HexToColor(System.Convert.ToUInt32(color.Substring(1, 6) + "FF", 16));
                    }
                    else
                    {
                        Txt.color = NGUIMath.HexToColor(System.Convert.ToUInt32(color.Substring(1, 6) + "FF", 16));
                    }
                }
            }
            GetPressed = this;
        }
        else
        {
            if (Back.spriteName != skin.disable || string.IsNullOrEmpty(skin.disable))
                Back.spriteName = skin.normal;

            // Only labels whose prefix matched dictLabelColor get their normal prefix back, along
            // with the fixed colour 0x412100FF.
            if (Txt != null && labelColor != null)
            {
                var txt = Txt.text.Remove(0, 8);
                Txt.text = txt.Insert(0, labelColor.normal);
                Txt.color = NGUIMath.HexToColor(0x412100FF);
            }

            if (GetPressed == this)
                GetPressed = null;
        }

        // An empty sprite hides the background at once. Otherwise the background fades to full
        // alpha over half a second.
        if (Back.gameObject.activeInHierarchy)
        {
            if (string.IsNullOrEmpty(Back.spriteName))
            {
                TweenAlpha.Begin(Back.gameObject, 0, 0);
            }
            else
            {
                TweenAlpha.Begin(Back.gameObject, 0.5f, 1);
                Back.MakePixelPerfect();
            }
        }
    }

    public virtual void Enable(bool bEnable)
    {
        object tmp = null;
        if (skin == null && !dictSkin.TryGetValue(Back.spriteName, out tmp))
        {
            Debug.LogError("Null Skin!");
            return;
        }

        // tmp is set only when a lookup ran, so a skin already captured is kept.
        if (tmp != null)
            skin = (STToggleSkin)tmp;

        if (bEnable)
        {
            Back.spriteName = skin.normal;
        }
        else
        {
            // With an empty disable sprite, disabling leaves the current sprite unchanged.
            if (!string.IsNullOrEmpty(skin.disable))
                Back.spriteName = skin.disable;
        }
        if (string.IsNullOrEmpty(Back.spriteName))
        {
            // Hides the background when its sprite is empty, for example when Enable(true) runs on
            // a bt_anniu entry, whose normal sprite is empty.
            Back.alpha = 0;
        }
        else
        {
            Back.MakePixelPerfect();
        }
    }
    
    public static GameObject CreateSubPanel(GameObject parent)
    {
        Destroy(goTemp);
        // The new panel is a child of parent and is moved to z -50, with x and y kept.
        goTemp = NGUITools.AddChild<UIPanel>(parent).gameObject;
        goTemp.name = "pnUnit";
        goTemp.transform.localPosition = new Vector3(goTemp.transform.localPosition.x, goTemp.transform.localPosition.y, -50);
        return goTemp;
    }
}
