/*
 * Logs in with an authorization code from the SDK. OnLoginResult keeps the code, SendSdkLogin
 * sends it to the platform server, and RecvSdkLogin stores the returned access token, user id and
 * account. strPayParams then packs that token and id with the player's name and game id as JSON.
 * Test builds a sample in the same form and parses it back.
 */
using System;
using UnityEngine;
using LitJson;

public class QiHooControl : SdkControl
{
    /// <summary>
    /// Stays empty until an errno 0 reply arrives; SendSdkLogin sends it as it stands.
    /// </summary>
    string mAuthorizationCode = string.Empty;
    string mAccessToken = string.Empty;
    string mQihooUserID = string.Empty;

    protected override string strPayParams
    {
        get
        {
            CMD_G_MasterData info = TownMain.GetMasterInfo();
            // Uses the token and user id from the last server reply; both stay empty until
            // RecvSdkLogin has run.
            string strname = "{" + PackJsonString("AccessToken", mAccessToken) + "," +
                 PackJsonString("QihooUserID", mQihooUserID) + "," +
                 PackJsonString("appUserName", info.cNickName) + "," +
                 PackJsonString("appUserID", PlayerInfo.m_dwGameID.ToString()) + "," +
                 PackJsonString("notifyUri", "http://notify.example:8000") + "}";
            return strname;
        }
    }

    public override string strWelcome
    {
        get
        {
            return "360玩家";
        }
    }

    protected override void OnLoginResult(string info)
    {
        // A null or empty reply means the SDK screen closed without a result, so only a toast
        // shows.
        if (info == null || string.IsNullOrEmpty(info))
        {
            Toast.Show("从360登录界面返回。", null, "DynamicPrefabs/UIToast/Toast");
        }
        else
        {
            try
            {
                JsonData jdata = JsonMapper.ToObject(info);
                int err = (int)jdata["errno"];
                JsonData data = jdata["data"];

                // Only errno 0 reads data.code and continues the base flow; any other value shows
                // its number in a toast.
                if (err == 0)
                {
                    mAuthorizationCode = (string)data["code"];

                    base.OnLoginResult(info);
                }
                else
                {
                    Toast.Show("登录失败，错误码=" + err, null, "DynamicPrefabs/UIToast/Toast");
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
            }
        }
    }

    protected override void SendSdkLogin()
    {
        CMD_PS_QHLogin kLogin = new CMD_PS_QHLogin();
        kLogin.cCode = mAuthorizationCode;
        PlatformServer.SetLoginInfo(ref kLogin.Logininfo);
        PlatformServer.SendRequst(20001u, 75u, kLogin);
    }

    protected override void RecvSdkLogin(CMD_Net_Mes nm)
    {
        CMD_PS_QHReturn rs = Converter.Bytes2Struct<CMD_PS_QHReturn>(nm.byteData);
        Toast.Show("360登录", null, "DynamicPrefabs/UIToast/Toast");
        // These two values are what strPayParams later sends.
        mAccessToken = rs.cAccessToken;
        mQihooUserID = rs.cID;

        account = rs.cAccount;
    }

    protected override void sdkLogout()
    {
        base.sdkLogout();
    }

    /// <summary>
    /// Backslashes are doubled before quotes are escaped, so the backslash added before a quote is
    /// not doubled again. For example, a"b becomes a\"b.
    /// </summary>
    private static string PackJsonString(string name, string value)
    {
        // A backslash or quote in the value is escaped, so a name holding one keeps the JSON whole.
        return "\"" + name + "\":" + "\"" + (value ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
    }

    public static void Test()
    {
        // Uses the same field names and helper as strPayParams. Parsing the result back with
        // LitJson and logging each field checks that the output reads as JSON.
        string json = "{" + PackJsonString("AccessToken", "33333") + "," +
                             PackJsonString("QihooUserID", "333111") + "," +
                             PackJsonString("appUserName", "测试啊") + "," +
                             PackJsonString("appUserID", "223311") + "," +
                             PackJsonString("notifyUri", "http://test.example:8000") + "}";

        JsonData jdata = JsonMapper.ToObject(json);

        Debug.LogError(jdata["AccessToken"]);
        Debug.LogError(jdata["QihooUserID"]);
        Debug.LogError(jdata["appUserName"]);
        Debug.LogError(jdata["appUserID"]);
        Debug.LogError(jdata["notifyUri"]);
    }
}
