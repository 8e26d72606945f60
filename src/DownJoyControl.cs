/*
 * Handles a login SDK whose JSON reply carries an error number, a member id and a token. On errno
 * 0, OnLoginResult keeps the id and token. SendSdkLogin parses the id to a number and sends both
 * to the platform server, and RecvSdkLogin takes the account from the reply. A login kept from the
 * update scene lets sdkLogin skip the SDK screen, and logout goes to the Android activity.
 */
using UnityEngine;
using LitJson;
using System;
public class DownJoyControl : SdkControl
{
    string memberId;       // 会员ID
    string tokenId;        // 登录成功后生成的*Token信息
    /// <summary>
    /// True from a successful SDK reply until SendSdkLogin clears it.
    /// </summary>
    bool bLogin;

    public override string strWelcome
    {
        get
        {
            return "当乐玩家";
        }
    }

    public override bool ownSplash { get { return true; } }

    protected override void OnLoginResult(string info)
    {
        // An empty reply is logged and nothing else happens, so the launcher is not resumed
        // either.
        if (string.IsNullOrEmpty(info))
        {
            Debug.LogError("当乐登录返回子串为空");
            return;
        }

        try
        {
            JsonData jdata = JsonMapper.ToObject(info);
            int code = (int)jdata["errno"];
            switch (code)
            {
                case 0:
                    {
                        memberId = (string)jdata["memberId"];
                        tokenId = (string)jdata["token"];
                        bLogin = true;
                    }
                    break;
                // -1 is an error raised inside the SDK, and its message is shown to the player;
                // other codes are only logged.
                case -1:
                    {//sdk抛出的错误操作，比如，sd卡不可写。
                        string sMsg = (string)jdata["errorMsg"];
                        Toast.Show("SDK错误:" + sMsg, null, "DynamicPrefabs/UIToast/Toast");
                    }
                    break;
                default:
                    {
                        string sMsg = (string)jdata["errorMsg"];
                        Debug.LogError("登录错误， 错误码=" + code + ", " + sMsg);
                    }
                    break;
            }

            // In the update scene the launcher continues loading whatever the result. Elsewhere
            // the base flow runs only on success.
            if (Application.loadedLevelName == "UpdateScene")
            {
                string strName = "/GameLauncher";
                GameObject go = GameObject.Find(strName);
                if (go)
                {
                    go.SendMessage("LuanchLoader");
                }
                else
                {
                    Debug.LogError(strName + " NOT Found!");
                }
            }
            else if (bLogin)
            {
                base.OnLoginResult(info);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError(e);
        }
    }

    protected override void sdkLogin()
    {
        // 已经登陆过不需要返回这个流程了
        if (bLogin)
        {
            // The base receives an empty string rather than the stored JSON.
            SDKStat = Status.Game;
            base.OnLoginResult(string.Empty);
        }
        else
        {
            base.sdkLogin();
        }
    }

    protected override void SendSdkLogin()
    {
        // Cleared on send, so a saved login serves one server request only.
        bLogin = false;

        CMD_PS_DangLeLogin kLogin = new CMD_PS_DangLeLogin();
        // A member id that is not a number sends 0.
        long.TryParse(memberId, out kLogin.llMid);
        kLogin.cToken = tokenId;
        PlatformServer.SetLoginInfo(ref kLogin.loginInfo);
        PlatformServer.SendRequst(20001u, 90u, kLogin);
    }

    protected override void RecvSdkLogin(CMD_Net_Mes nm)
    {
        CMD_PS_DangLeReturn rs = Converter.Bytes2Struct<CMD_PS_DangLeReturn>(nm.byteData);
        Toast.Show("当乐登录", null, "DynamicPrefabs/UIToast/Toast");
        account = rs.cAccount;
    }

    protected override void sdkLogout()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Only the activity is told; base.sdkLogout is not called here.
                jo.Call("Logout");
            }
        }
    }
}
