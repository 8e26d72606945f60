// Stand-in for the channel SDKs' Java side: the game's activity behind com.unity3d.player.UnityPlayer.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AndroidSdk
{
    /// <summary>
    /// Registered for the Java class "com.unity3d.player.UnityPlayer" until disposed; its
    /// currentActivity is itself. Login sends its result to the SDK control object at once, in the
    /// form the channel's SDK gives it: UserId is who logs in on the SDK's screen, 0 when the player
    /// cancels. A purchase becomes an order that stays unpaid. Every call is recorded.
    /// </summary>
    public class ChannelSdk : IDisposable
    {
        public class Order
        {
            public int Rmb;
            public string OrderNo;
            public string Params;
        }

        const string ClassName = "com.unity3d.player.UnityPlayer";

        readonly string m_channel;
        public long UserId;
        public int SubVandor;
        /// <summary>The session, ticket or code of the last login.</summary>
        public string Token;
        /// <summary>The build's manifest meta-data.</summary>
        public readonly Dictionary<string, string> MetaData = new Dictionary<string, string>();
        /// <summary>Each call as "Name(arg,...)".</summary>
        public readonly List<string> Calls = new List<string>();
        public readonly List<Order> Orders = new List<Order>();

        /// <param name="channel">The build's VersionDefine.sdkName.</param>
        public ChannelSdk(string channel)
        {
            m_channel = channel;
            AndroidJavaClass.Register(ClassName, this);
        }

        public ChannelSdk currentActivity { get { return this; } }

        public void Dispose() { AndroidJavaClass.Register(ClassName, null); }

        public void Login()
        {
            Record("Login");
            Token = Guid.NewGuid().ToString("N");
            string id = UserId.ToString();
            string now = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
            bool ok = UserId != 0;
            string result;
            switch (m_channel)
            {
                case "MI": result = ok ? Json("err", "0", "uid", id, "session", Token) : Json("err", "-12", "uid", "0", "session", ""); break;
                case "QiHoo": result = ok ? "{\"errno\":0,\"data\":" + Json("code", Token) + "}" : ""; break;
                case "DownJoy": result = ok ? Json("errno", 0, "memberId", id, "token", Token, "errorMsg", "") : Json("errno", -2, "errorMsg", "cancel"); break;
                case "JiuYi": result = ok ? Json("code", 0, "sessionId", Token, "uid", id) : Json("code", -12); break;
                case "DianJin": result = ok ? Json("code", 0, "sessionId", Token, "uid", id, "DJID", id) : Json("code", -12); break;
                case "Cooguo": result = ok ? Json("code", 0, "userId", (int)UserId, "timestamp", now, "sign", Token) : Json("code", -1); break;
                case "Pipaw": result = ok ? Json("username", "user" + id, "sid", Token, "time", now) : ""; break;
                case "IFeng": result = ok ? Json("name", "user" + id, "ticket", Token) : Json("name", "", "ticket", ""); break;
                default: result = ok ? Json("code", 1, "welcome", "user" + id, "info", id) : Json("code", 0); break;
            }
            // UnityPlayer.UnitySendMessage
            GameObject go = GameObject.Find("/SdkControl");
            if (go) go.SendMessage("OnLoginResult", result);
        }

        public void Pay(int pid, int rmb, string order, string payParams, string ext)
        {
            Record("Pay", pid, rmb, order, payParams, ext);
            Orders.Add(new Order { Rmb = rmb, OrderNo = order, Params = payParams });
        }

        public void StartPay(int rmb, string order, string ext)
        {
            Record("StartPay", rmb, order, ext);
            Orders.Add(new Order { Rmb = rmb, OrderNo = order, Params = ext });
        }

        public int getSubVandor() { return SubVandor; }

        public string getMetaData(string key) { return MetaData.TryGetValue(key, out string v) ? v : null; }

        public void Logout() { Record("Logout"); }
        public void Exit() { Record("Exit"); }
        public void AppExit() { Record("AppExit"); }
        public void ChangeAccount() { Record("ChangeAccount"); }
        public void PayLostFix() { Record("PayLostFix"); }
        public void PayConsume() { Record("PayConsume"); }
        public void RoleUpgrade(string json) { Record("RoleUpgrade", json); }
        public void SubmitLoginInfo(string json) { Record("SubmitLoginInfo", json); }
        public void SetValidatedUser(int validated) { Record("SetValidatedUser", validated); }

        void Record(string name, params object[] args) { Calls.Add(name + "(" + string.Join(",", args) + ")"); }

        // {"key":value,...}: numbers bare, strings quoted.
        static string Json(params object[] kv)
        {
            List<string> parts = new List<string>();
            for (int i = 0; i < kv.Length; i += 2)
                parts.Add("\"" + kv[i] + "\":" + (kv[i + 1] is string ? "\"" + kv[i + 1] + "\"" : kv[i + 1]));
            return "{" + string.Join(",", parts) + "}";
        }
    }
}
