using UnityEngine;
using LitJson;

/// <summary>
/// IPhone的SDK登录
/// </summary>
public class IPhoneSDKControl : CommonControl
{
}
