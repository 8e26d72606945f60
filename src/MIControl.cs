/*
 * Logs in through an SDK whose JSON reply carries an error code, a user id and a session, all as
 * strings. A successful reply stores the id and session in static fields, SendSdkLogin sends them
 * to the platform server, and RecvSdkLogin reads the account. Any other code becomes a toast. Pay
 * parameters are built as JSON from master data, VIP grade and clan name.
 */
using System;
using UnityEngine;
using LitJson;

public class MIControl : SdkControl
{
    /// <summary>
    /// Static, so the last successful login stays shared by every instance until the next success
    /// replaces it.
    /// </summary>
    public static string m_strSession;
    public static long m_uid = 0L;

    public override string strWelcome  { get { return "小米玩家"; } }

    protected override string strPayParams
    {
        get
        {
            // Builds seven fields, each value a string. For example, VIP grade 3 gives
            // "vip":"vip3" and level 20 gives "UserLV":"20".
            CMD_G_MasterData data = TownMain.GetMasterInfo();

            // Hand-built JSON; PackJsonString escapes quotes and backslashes in each value.
            string strname = "{" + PackJsonString("money", data.iDiamond.ToString()) + "," +
                                     PackJsonString("vip", "vip" + VIPData.GetGrade()) + "," +
                                     PackJsonString("UserLV", data.iGrade + string.Empty) + "," +
                                     PackJsonString("Clan", ServerClanPvPData.GetFightTeamBase().cFightTeamName) + "," +
                                     PackJsonString("UserName", data.cNickName) + "," +
                                     PackJsonString("UserID", data.dwUserID + string.Empty) + "," +
                                     PackJsonString("server", data.iGameServerID.ToString()) + "}";
            return strname;

        }
    }
    protected override void OnLoginResult(string info)
    {
        try
        {
            JsonData jdata = JsonMapper.ToObject(info);
            // err and uid are both parsed before the code is checked. A uid that is not a number
            // therefore throws into the catch even on a failed login, and no toast appears.
            int iErrorCode = int.Parse((string)jdata["err"]);
            long uid = long.Parse((string)jdata["uid"]);
            string session = (string)jdata["session"];

            Debug.Log(iErrorCode.ToString());
            Debug.Log(uid.ToString());

            if (iErrorCode == (int)ENUM_MI_LOGIN_ERROR.MI_XIAOMI_GAMECENTER_SUCCESS)
            {
                // Stored before the base flow runs, so the values are in place for SendSdkLogin.
                m_uid = uid;
                m_strSession = session;

                base.OnLoginResult(info);
            }
            else
            {
                MILoginErrorCode(iErrorCode);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError(e);
        }
    }

    protected override void SendSdkLogin()
    {
        CMD_PS_XMLogin kLogin = new CMD_PS_XMLogin();
        // The session string is sent in the cErrcode field.
        kLogin.iXMId = m_uid;
        kLogin.cErrcode = m_strSession;
        PlatformServer.SetLoginInfo(ref kLogin.loginInfo);
        PlatformServer.SendRequst(20001u, 72u, kLogin);
    }

    protected override void RecvSdkLogin(CMD_Net_Mes nm)
    {
        CMD_PS_XMReturn rs = Converter.Bytes2Struct<CMD_PS_XMReturn>(nm.byteData);
        Toast.Show("小米登录", null, "DynamicPrefabs/UIToast/Toast");
        Debug.Log("xiaomi :" + rs.cErrMsg);
        account = rs.cAccount;
    }

    private void MILoginErrorCode(int iErrorCode)
    {
        switch ((ENUM_MI_LOGIN_ERROR)iErrorCode)
        {
            // Success shows nothing; codes not listed show their number in a toast.
            case ENUM_MI_LOGIN_ERROR.MI_XIAOMI_GAMECENTER_SUCCESS:
                break;
            case ENUM_MI_LOGIN_ERROR.MI_XIAOMI_GAMECENTER_ERROR_LOGINOUT_SUCCESS:
                Toast.Show("小米账号登出成功！", null, "DynamicPrefabs/UIToast/Toast");
                break;
            case ENUM_MI_LOGIN_ERROR.MI_XIAOMI_GAMECENTER_ERROR_LOGINOUT_FAIL:
                Toast.Show("小米账号登出失败！", null, "DynamicPrefabs/UIToast/Toast");
                break;
            case ENUM_MI_LOGIN_ERROR.MI_XIAOMI_GAMECENTER_ERROR_ACTION_EXECUTED:
                Toast.Show("小米账号正在登陆，请稍后···", null, "DynamicPrefabs/UIToast/Toast");
                break;
            default:
                Toast.Show("未处理错误代码：" + iErrorCode, null, "DynamicPrefabs/UIToast/Toast");
                break;
        }
    }

    /// <summary>
    /// Backslashes are doubled before quotes are escaped. With the order reversed, a"b would become
    /// a\"b and then a\\"b, which ends the string early.
    /// </summary>
    private static string PackJsonString(string name, string value)
    {
        // A backslash or quote in the value is escaped, so a name holding one keeps the JSON whole.
        return "\"" + name + "\":" + "\"" + (value ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
    }
}
