/*
 * Handles a login SDK that replies with JSON holding a session id and two user ids. OnLoginResult
 * keeps them on code 0, SendSdkLogin sends them to the platform server in one struct, and
 * RecvSdkLogin reads the account from the reply. Logout and exit are also sent to the Android
 * activity by method name. sdkPay builds a product-name JSON that strPayParams hands to the base
 * payment.
 */
using System;
using UnityEngine;
using LitJson;

/// <summary>
/// 91SDK
/// </summary>
public class DianJinControl : SdkControl
{
    string sessionId;
    long uid;
    long djUid;
    /// <summary>
    /// True only from a successful SDK reply until SendSdkLogin clears it; sdkLogin uses it to skip
    /// a second SDK login.
    /// </summary>
    bool bLogin;

    /// <summary>
    /// Filled by sdkPay just before the base payment runs, and returned as strPayParams.
    /// </summary>
    string sPayParams = string.Empty;

    protected override string strPayParams { get { return sPayParams; } }

    public override string strWelcome
    {
        get
        {
            return "91玩家";
        }
    }

    protected override void OnLoginResult(string info)
    {
        try
        {
            JsonData jdata = JsonMapper.ToObject(info);
            int code = (int)jdata["code"];
            // 0 is success and -12 is a cancel; other codes are logged as errors.
            if (code == 0)
            {
                sessionId = (string)jdata["sessionId"];

                string s91Uid = (string)jdata["uid"];
                string sDJUid = (string)jdata["DJID"];

                // A uid that is not a number leaves the field at 0, since TryParse writes 0 on
                // failure.
                long.TryParse(s91Uid, out uid);
                long.TryParse(sDJUid, out djUid);

                bLogin = true;
            }
            else if (code == -12)
            {
                Debug.Log("91 login cancel");
            }
            else
            {
                Debug.LogError("91 login error: code = " + code);
            }

            // In the update scene the launcher continues loading and the base flow is skipped.
            // Elsewhere the base runs only on success.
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
            // The base receives an empty string here, not the stored SDK JSON.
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
        bLogin = false;

        CMD_PS_DJLogin kLogin = new CMD_PS_DJLogin();
        kLogin.llID = djUid;// 游戏维护网站的用户唯一标识
        kLogin.l91ID = uid;// 91用户标识
        kLogin.cSessionId = sessionId;
        PlatformServer.SetLoginInfo(ref kLogin.Logininfo);
        PlatformServer.SendRequst(20001u, 100u, kLogin);
    }

    protected override void RecvSdkLogin(CMD_Net_Mes nm)
    {
        CMD_PS_DJReturn rs = Converter.Bytes2Struct<CMD_PS_DJReturn>(nm.byteData);
        Toast.Show("91登录", null, "DynamicPrefabs/UIToast/Toast");
        account = rs.cAccount;
    }

    protected override void sdkLogout()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("Logout");
            }
        }

        // The activity logs out first, and then the base logout runs.
        base.sdkLogout();
    }

    protected override void appExit()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("AppExit");
            }
        }
    }

    protected override void sdkPay(int iPID, string OrderNo, string exData = "")
    {
        G_ChargeData data = new G_ChargeData();
        // A product id with no charge entry ends the payment without a message.
        if (0 >= ScriptInfo.G_GetChargeData(iPID, ref data))
        {
            return;
        }

        // For example, 60 diamonds with 6 extra give {"productName":"60+6钻石"}.
        sPayParams = "{" +
                     PackJsonString("productName", data.iDiamond + "+" + data.iExtern + "钻石") +
                     "}";

        base.sdkPay(iPID, OrderNo, string.Empty);
    }

    /// <summary>
    /// Produces "name":"value" with both parts inserted exactly as given.
    /// </summary>
    private static string PackJsonString(string name, string value)
    {
        return "\"" + name + "\":" + "\"" + value + "\"";
    }
}
