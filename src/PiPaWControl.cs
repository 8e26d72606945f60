/*
 * Logs in with a user name, sid and time from the SDK's JSON reply. SendSdkLogin sends them to the
 * platform server, and RecvSdkLogin reads the account. The user name doubles as the welcome text,
 * and pay parameters carry only the payer id.
 */
using System;

using UnityEngine;
using LitJson;

public class PipawControl : SdkControl
{
    string username;        //用户名;       
    string sid;             //服务验签名
    string time;            //时间签      

    /// <summary>
    /// True from a fully parsed reply until SendSdkLogin clears it.
    /// </summary>
    bool bLogin;

    public override string strWelcome
    {
        get
        {
            return username;
        }
    }

    protected override string strPayParams
    {
        get
        {
            LiteJson jsonParams = new LiteJson();

            // The payer is the player's user id as a string, e.g. {"payer":"1001"} for id 1001.
            jsonParams["payer"] = PlayerData.MyData.UserID.ToString();

            return jsonParams.ToString();
        }
    }

    protected override void OnLoginResult(string info)
    {
        try
        {
            JsonData jdata = JsonMapper.ToObject(info);
            username = (string)jdata["username"];
            sid = (string)jdata["sid"];
            time = (string)jdata["time"];

            // Reached only if all three fields parsed; a failed parse keeps the earlier value.
            bLogin = true;
        }
        catch (System.Exception e)
        {
            Debug.LogError(String.Format("{0}:{1}-{2}", e.Message, username, time));
        }

        // Runs even after a parse error, so the launcher in the update scene always resumes.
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

    protected override void SendSdkLogin()
    {
        // Cleared on send, so a saved login serves one server request only.
        bLogin = false;

        CMD_PS_PiPaWLogin kLogin = new CMD_PS_PiPaWLogin();

        kLogin.cUserName = username;
        kLogin.cSID = sid;
        kLogin.cTime = time;
        PlatformServer.SetLoginInfo(ref kLogin.loginInfo);

        PlatformServer.SendRequst(20001u, 108u, kLogin);

    }

    protected override void RecvSdkLogin(CMD_Net_Mes nm)
    {
        CMD_PS_PiPaWReturn rs = Converter.Bytes2Struct<CMD_PS_PiPaWReturn>(nm.byteData);
        account = rs.cAccount;
    }

    protected override void sdkLogin()
    {
        if (bLogin)
        {
            // A kept login goes to the base flow in the Game state with an empty string.
            SDKStat = Status.Game;
            base.OnLoginResult(string.Empty);
        }
        else
        {
            base.sdkLogin();
        }
    }
}
