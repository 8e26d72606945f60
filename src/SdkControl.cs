using System;
using UnityEngine;

/// <summary>
/// Base of the channel SDK controls. sdkLogin asks the SDK's Java side to log in; the Java side
/// sends its result to this object as "OnLoginResult"; on success the control sends its channel
/// login to the platform server, whose reply reaches RecvSdkLogin and then ValidatedUser.
/// GameLauncher creates the control that VersionDefine.sdkName names.
/// </summary>
public abstract class SdkControl : MonoBehaviour
{
    public enum Status
    {
        None,
        Login,
        Game,
    }

    /// <summary>
    /// The object the Java side sends its results to.
    /// </summary>
    public const string ObjectName = "SdkControl";

    /// <summary>
    /// The platform server's answers to the channel logins: each login's sub code + 1.
    /// </summary>
    static readonly uint[] ReplySubs = { 73u, 76u, 91u, 97u, 101u, 105u, 109u, 111u, 113u };

    public static SdkControl Instance;

    public Status SDKStat { get; protected set; }

    /// <summary>
    /// The platform account of the validated user.
    /// </summary>
    public string account { get; protected set; }

    public abstract string strWelcome { get; }

    /// <summary>
    /// The sub-channel id; 0 when the channel has none.
    /// </summary>
    public virtual int subVandor
    {
        get { return 0; }
    }

    /// <summary>
    /// The SDK shows its own splash screen.
    /// </summary>
    public virtual bool ownSplash
    {
        get { return false; }
    }

    public virtual OrderType orderType
    {
        get { return OrderType.ByCP; }
    }

    /// <summary>
    /// The channel's extra pay parameters, read when a purchase starts.
    /// </summary>
    protected virtual string strPayParams
    {
        get { return string.Empty; }
    }

    /// <summary>
    /// Makes the control VersionDefine.sdkName names; none when the build has no channel SDK.
    /// </summary>
    public static SdkControl Create()
    {
        if (Instance || string.IsNullOrEmpty(VersionDefine.sdkName))
            return Instance;

        GameObject go = new GameObject(ObjectName);
        DontDestroyOnLoad(go);
        switch (VersionDefine.sdkName)
        {
            case "MI": Instance = go.AddComponent<MIControl>(); break;
            case "QiHoo": Instance = go.AddComponent<QiHooControl>(); break;
            case "DownJoy": Instance = go.AddComponent<DownJoyControl>(); break;
            case "JiuYi": Instance = go.AddComponent<JiuYiControl>(); break;
            case "DianJin": Instance = go.AddComponent<DianJinControl>(); break;
            case "Cooguo": Instance = go.AddComponent<CooguoControl>(); break;
            case "Pipaw": Instance = go.AddComponent<PipawControl>(); break;
            case "IFeng": Instance = go.AddComponent<IFengControl>(); break;
            case "IPhoneSDK": Instance = go.AddComponent<IPhoneSDKControl>(); break;
            default: Instance = go.AddComponent<CommonControl>(); break;
        }
        return Instance;
    }

    public static void Login() { Instance.sdkLogin(); }
    public static void Pay(int iPID, string OrderNo, string exData = "") { Instance.sdkPay(iPID, OrderNo, exData); }
    public static void Logout() { Instance.sdkLogout(); }
    public static void Exit() { Instance.sdkExit(); }
    public static void SwitchAccount() { Instance.ChangeAccount(); }
    public static void RoleUpgrade() { Instance.sdkRoleUpgrade(); }
    public static void SubmitLoginInfo() { Instance.sdkSubmitLoginInfo(); }

    void Awake()
    {
        PlatformServer.OnMessage += OnPlatformMessage;
    }

    void OnDestroy()
    {
        PlatformServer.OnMessage -= OnPlatformMessage;
    }

    void OnPlatformMessage(CMD_Net_Mes nm)
    {
        if (nm.dwMainID == 20001u && Array.IndexOf(ReplySubs, nm.dwSubID) >= 0)
        {
            RecvSdkLogin(nm);
            ValidatedUser();
        }
    }

    /// <summary>
    /// Shows the SDK's login screen; the result comes back as OnLoginResult.
    /// </summary>
    protected virtual void sdkLogin()
    {
        SDKStat = Status.Login;
        Call("Login");
    }

    /// <summary>
    /// The SDK login is done (info is empty when an earlier one is reused): sends the channel login.
    /// </summary>
    protected virtual void OnLoginResult(string info)
    {
        SDKStat = Status.Game;
        SendSdkLogin();
    }

    protected abstract void SendSdkLogin();

    protected abstract void RecvSdkLogin(CMD_Net_Mes nm);

    /// <summary>
    /// The platform server has validated the user.
    /// </summary>
    protected virtual void ValidatedUser(string name = null)
    {
        SDKStat = Status.Game;
        Debug.Log("SDK user validated: " + account + " " + (name ?? strWelcome));
    }

    protected virtual void sdkPay(int iPID, string OrderNo, string exData = "")
    {
        G_ChargeData data = new G_ChargeData();
        if (0 >= ScriptInfo.G_GetChargeData(iPID, ref data))
        {
            Debug.LogError("Erro PID = " + iPID);
            return;
        }
        Call("Pay", iPID, data.iRMB, OrderNo, strPayParams, exData);
    }

    /// <summary>
    /// The game side of a logout: the account is no longer valid.
    /// </summary>
    protected virtual void sdkLogout()
    {
        account = null;
        SDKStat = Status.None;
    }

    protected virtual void sdkExit()
    {
        appExit();
    }

    protected virtual void appExit()
    {
        Application.Quit();
    }

    // Channels without these SDK calls have nothing to do.
    protected virtual void ChangeAccount() { }
    protected virtual void sdkPayLostFix() { }
    protected virtual void sdkPayConsume(string order) { }
    protected virtual void sdkRoleUpgrade() { }
    protected virtual void sdkSubmitLoginInfo() { }

    protected void Call(string method, params object[] args)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call(method, args);
            }
        }
    }

    protected T CallReturn<T>(string method, params object[] args)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                return jo.Call<T>(method, args);
            }
        }
    }
}
