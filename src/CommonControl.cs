/*
 * Drives login and payment for one generic SDK whose replies arrive as JSON. A login first goes
 * through OnLoginResult, which keeps the SDK's welcome text and info string. SendSdkLogin then
 * appends that info string to a fixed login struct and sends it to the platform server, and
 * RecvSdkLogin reads the server's reply into the account and welcome name. Payment, exit, logout,
 * account change and role reports are passed by name through Call, with role and server data
 * packed as JSON. Several values come from MetaData or ResData rather than from code.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using UnityEngine;
using LitJson;

/// <summary>
/// 单SDK登录
/// </summary>
public class CommonControl : SdkControl
{
    /// <summary>
    /// Welcome text, set from the SDK's "welcome" field on a successful login and then replaced by
    /// the server's user name when that name is non-empty.
    /// </summary>
    string sWelcome;
    /// <summary>
    /// Raw "info" string from the SDK reply. SendSdkLogin sends it as the tail of the login
    /// message, so a successful OnLoginResult must run first.
    /// </summary>
    string sdkInfo;
    /// <summary>
    /// Whole JSON of the last successful SDK login. It is static, so every instance and any other
    /// class see the same value.
    /// </summary>
    public static string fullSDKInfo;

    /// <summary>
    /// True only between a successful SDK reply (code 1) and the next SendSdkLogin, which clears
    /// it.
    /// </summary>
    public bool bLogin;

    public override string strWelcome
    {
        get
        {
            return sWelcome;
        }
    }

    public override int subVandor
    {
        get
        {
            return CallReturn<int>("getSubVandor");
        }
    }

    public override bool ownSplash
    {
        get
        {
            return MetaData.getBoolean("SPLASH", false);
        }
    }

    public override OrderType orderType
    {
        get
        {
            // Reads the metadata name, with "ByCP" as the default, and parses it to the enum. A
            // name that matches no OrderType member makes Enum.Parse throw.
            return (OrderType)System.Enum.Parse(typeof(OrderType), MetaData.getString("ORDER-TYPE", "ByCP"));
        }
    }

    protected override void sdkLogin()
    {
        base.sdkLogin();
    }

    protected override void OnLoginResult(string info)
    {
        // Cleared first, so a cancelled or failed reply never leaves an earlier success in place.
        bLogin = false;

        try
        {
            JsonData jdata = JsonMapper.ToObject(info);
            int code = (int)jdata["code"];
            // Here 1 means success and 0 means the user cancelled; any other code is logged as an
            // error.
            if (code == 1)
            {
                fullSDKInfo = info;

                sWelcome = (string)jdata["welcome"];
                sdkInfo = (string)jdata["info"];

                bLogin = true;
            }
            else if (code == 0)
            {
                Debug.Log("取消登陆");
            }
            else
            {
                Debug.LogError("登陆失败, 错误码=" + code);
            }

            // In the update scene the launcher object is told to continue loading whatever the
            // result, and base.OnLoginResult is skipped. Elsewhere the base flow runs only on
            // success.
            if (Application.loadedLevelName == "UpdateScene")
            {
                string strName = "/GameLauncher";
                GameObject go = GameObject.Find(strName);
                Debug.Log("Update scene luanchloader");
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

    protected override void sdkPay(int iPID, string OrderNo, string exData = "")
    {
        G_ChargeData data = new G_ChargeData();
        // A result of zero or less means no charge entry exists for this product id, so the
        // purchase stops here.
        if (0 >= ScriptInfo.G_GetChargeData(iPID, ref data))
        {
            Debug.LogError("Erro PID = " + iPID);
            return;
        }

        // The caller's exData is wrapped as the "params" field beside uid, role and server id. For
        // example, uid 1001, role R, server 3 and exData "x" give
        // {"uid":"1001","role":"R","server":"3","params":"x"}.
        JsonData jsonExt = new JsonData();
        jsonExt["uid"] = PlayerInfo.m_dwGameID.ToString();
        jsonExt["role"] = TownMain.MasterName;
        jsonExt["server"] = ValidateServer.mGameServer.iSid.ToString();
        jsonExt["params"] = exData;
        exData = jsonExt.ToJson();

        if (GameLauncher.IsDebug)
        {
            // Debug builds charge 1 instead of the table price.
            data.iRMB = 1;
        }

        Debug.Log("ext = " + exData);

        Call("StartPay",
            data.iRMB,
            OrderNo,
            exData
        );
    }

    protected override void SendSdkLogin()
    {
        bLogin = false;

        CMD_PS_sdkLogin cData = new CMD_PS_sdkLogin();

        cData.cSdkName = VersionDefine.sdkName;
        PlatformServer.SetLoginInfo(ref cData.loginInfo);

        // The message is the struct's bytes followed directly by the UTF-8 bytes of sdkInfo. For
        // example, a 200-byte struct and an info of "ab中" (2 + 3 bytes) give a 205-byte buffer.
        // GetBytes throws on a null string, so sdkInfo must already be set.
        byte[] curmsg = Converter.Struct2Bytes(cData);
        byte[] sdk_msg = System.Text.Encoding.UTF8.GetBytes(sdkInfo);

        byte[] buffer = new byte[curmsg.Length + sdk_msg.Length];
        System.Array.Copy(curmsg, buffer, curmsg.Length);
        System.Array.Copy(sdk_msg, 0, buffer, curmsg.Length, sdk_msg.Length);

        Debug.LogError("登陆消息: len = " + buffer.Length);
        PlatformServer.Send(20001u, 112u, buffer, (uint)buffer.Length);
    }

    protected override void RecvSdkLogin(CMD_Net_Mes nm)
    {
        string strName = string.Empty;

        // The reply layout is chosen by size. A body exactly the size of CMD_PS_sdkReturn is read
        // as that struct, and any other length is read as CMD_PS_sdkReturnEx.
        if (nm.byteData.Length == Marshal.SizeOf(typeof(CMD_PS_sdkReturn)))
        {
            CMD_PS_sdkReturn rs = Converter.Bytes2Struct<CMD_PS_sdkReturn>(nm.byteData);
            strName = rs.cUserName;
            // An empty server name keeps the welcome text that came from the SDK.
            if (!string.IsNullOrEmpty(strName))
            {
                sWelcome = strName;
            }

            account = rs.cAccount;
        }
        else
        {
            CMD_PS_sdkReturnEx rs = Converter.Bytes2Struct<CMD_PS_sdkReturnEx>(nm.byteData);
            strName = rs.cUserName;
            if (!string.IsNullOrEmpty(strName))
            {
                sWelcome = strName;
            }

            account = rs.cAccount;
            Debug.Log("recvSdk login account:" + account);
        }

        Debug.Log(String.Format("Welcome[{0}]->[{1}]", strName, sWelcome));
    }


    protected override void sdkExit()
    {
        Call("Exit");
    }

    protected override void sdkLogout()
    {
        Call("Logout");
    }

    protected override void ChangeAccount()
    {
        // The SDK call is made only when ResData holds a non-empty "ChangeAccount" entry.
        if (!string.IsNullOrEmpty(ResData.getString("ChangeAccount", string.Empty)))
        {
            Call("ChangeAccount");
        }
    }

    protected override void sdkPayLostFix()
    {
        Call("PayLostFix");
    }

    protected override void sdkPayConsume(string order)
    {
        Call("PayConsume");
    }

    protected override void sdkRoleUpgrade()
    {
        // Builds the same fields as sdkSubmitLoginInfo. Every value is a string except roleCTime,
        // which is passed as it stands.
        JsonData jsonData = new JsonData();
        jsonData["uid"] = PlayerInfo.m_dwGameID.ToString();
        jsonData["role"] = TownMain.MasterName;
        jsonData["serverid"] = ValidateServer.mGameServer.iSid.ToString();
        jsonData["rolelevel"] = TownMain.MasterInfo.iGrade.ToString();
        jsonData["servername"] = PlayerInfo.selectedServerName;
        jsonData["roleCTime"] = TownMain.MasterInfo.iRegistTime;
        Debug.Log("==========sdkRoleUpgrade=============" + jsonData.ToJson());

        Call("RoleUpgrade", new object[] { jsonData.ToJson() });
    }

    protected override void sdkSubmitLoginInfo()
    {
        JsonData jsonData = new JsonData();
        jsonData["uid"] = PlayerInfo.m_dwGameID.ToString();
        jsonData["role"] = TownMain.MasterName;
        jsonData["serverid"] = ValidateServer.mGameServer.iSid.ToString();
        jsonData["rolelevel"] = TownMain.MasterInfo.iGrade.ToString();
        jsonData["servername"] = PlayerInfo.selectedServerName;
        jsonData["roleCTime"] = TownMain.MasterInfo.iRegistTime;

        Debug.Log("==========sdkSubmitLoginInfo=============" + jsonData.ToJson());
        Call("SubmitLoginInfo", new object[] { jsonData.ToJson() });
    }
}
