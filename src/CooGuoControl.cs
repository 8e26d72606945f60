/*
 * Handles a login SDK that returns a user id, a timestamp and a signature as JSON. OnLoginResult
 * keeps these three values when the code is 0, SendSdkLogin puts them in a login struct for the
 * platform server, and RecvSdkLogin takes the account from the reply. The channel number is cached
 * in PlayerPrefs, and pay parameters are built from the current server and master data.
 */
using System;
using UnityEngine;
using LitJson;

public class CooguoControl : SdkControl
{
    int uid;            //用户标识， 用于传入服务器验证
    string timestamp;   //时间签
    string sign;        //服务验签名

    /// <summary>
    /// True only from a successful SDK reply until SendSdkLogin clears it.
    /// </summary>
    bool bLogin;

    public override string strWelcome
    {
        get
        {
            return "谷果玩家";
        }
    }

    public override bool ownSplash
    {
        get
        {
            return true;
        }
    }

    public override int subVandor
    {
        get
        {
            // 数值得先PlayerPrefs.SetInt("SUB-CH")
            if (PlayerPrefs.HasKey("SUB-CH"))
            {
                return PlayerPrefs.GetInt("SUB-CH");
            }

            // Runs only on the first call: the metadata value, default 0, is stored under
            // "SUB-CH", and later calls return the stored value even if the metadata changes. For
            // example, metadata 7 is stored, and a later metadata 9 still yields 7.
            int ich = MetaData.getInt("COOGUO_CHANNEL_ID", 0);
            PlayerPrefs.SetInt("SUB-CH", ich);
            return ich;
        }
    }

    protected override string strPayParams
    {
        get
        {
            // Sends the server id, server name, role id and role name as one JSON string.
            LiteJson jsonParams = new LiteJson();

            jsonParams["serverID"] = ValidateServer.mGameServer.iSid;
            jsonParams["serverName"] = ValidateServer.mGameServer.cRoomName;
            jsonParams["roleID"] = PlayerInfo.m_dwGameID;

            CMD_G_MasterData data = TownMain.GetMasterInfo();
            jsonParams["roleName"] = data.cNickName;


            return jsonParams.ToString();
        }
    }

    protected override void sdkLogin()
    {
        // A login already held, such as one received while in the update scene, skips the SDK
        // screen. It goes straight to the base flow in the Game state with an empty info string.
        if (bLogin)
        {
            SDKStat = Status.Game;
            base.OnLoginResult(string.Empty);
        }
        else
        {
            base.sdkLogin();
        }
    }

    protected override void OnLoginResult(string info)
    {
        try
        {
            JsonData jdata = JsonMapper.ToObject(info);
            int code = (int)jdata["code"];
            // Code 0 is success; any other code leaves the stored values and bLogin as they were.
            if (code == 0)
            {
                uid = (int)jdata["userId"];
                timestamp = (string)jdata["timestamp"];
                sign = (string)jdata["sign"];

                bLogin = true;
            }

            // In the update scene the launcher is told to continue loading instead of the base
            // flow being called.
            if (Application.loadedLevelName == "UpdateScene")
            {
                string strName = "/GameLauncher";
                GameObject go = GameObject.Find(strName);
                if (go)
                {
                    go.SendMessage("LuanchLoader");
                }
                else if (bLogin)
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

    protected override void SendSdkLogin()
    {
        bLogin = false;

        CMD_PS_CooGuoLogin kLogin = new CMD_PS_CooGuoLogin();
        kLogin.iUserID = uid;
        kLogin.cTimeStamp = timestamp;
        kLogin.cSign = sign;
        PlatformServer.SetLoginInfo(ref kLogin.Logininfo);
        PlatformServer.SendRequst(20001u, 104u, kLogin);
    }

    protected override void RecvSdkLogin(CMD_Net_Mes nm)
    {
        CMD_PS_CooGuoReturn rs = Converter.Bytes2Struct<CMD_PS_CooGuoReturn>(nm.byteData); 
        Toast.Show("谷果登录", null, "DynamicPrefabs/UIToast/Toast");
        account = rs.cAccount;
    }

    protected override void ValidatedUser(string name = null)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Tells the Android activity the user is validated before the base runs. The name
                // argument is not passed on.
                jo.Call("SetValidatedUser", 1);
            }
        }

        base.ValidatedUser(null);
    }
}
