/*
 * Logs in with an SDK ticket. OnLoginResult keeps the name and ticket from the JSON, and
 * SendSdkLogin sends the ticket. RecvSdkLogin then replaces the name with the server's user name
 * and records the adult flag.
 */
using System;
using UnityEngine;
using LitJson;

public class IFengControl : SdkControl
{
    string name;
    string ticket;
    bool mAdult;

    public bool bAdult
    {
        get
        {
            return mAdult;
        }
    }

    public override string strWelcome
    {
        get
        {
            return name;
        }
    }

    protected override void OnLoginResult(string info)
    {
        try
        {
            JsonData jdata = JsonMapper.ToObject(info);
            name = (string)jdata["name"];
            ticket = (string)jdata["ticket"];

            // The base flow runs only when a non-empty ticket arrived; otherwise nothing further
            // happens.
            if (!string.IsNullOrEmpty(ticket))
            {
                base.OnLoginResult(info);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError(String.Format("{0}:{1}", e.Message, name));
        }
    }

    protected override void SendSdkLogin()
    {
        CMD_PS_IFengLogin kLogin = new CMD_PS_IFengLogin();
        kLogin.cTicket = ticket;
        PlatformServer.SetLoginInfo(ref kLogin.loginInfo);
        PlatformServer.SendRequst(20001u, 110u, kLogin);
    }

    protected override void RecvSdkLogin(CMD_Net_Mes nm)
    {
        CMD_PS_IFengReturn rs = Converter.Bytes2Struct<CMD_PS_IFengReturn>(nm.byteData);
        account = rs.cAccount;
        name = rs.cUserName;
        // Counts as adult only when the server sends exactly 1.
        mAdult = rs.iAdult == 1;
    }
}
