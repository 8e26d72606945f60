/// <summary>MyData slot numbers.</summary>
public enum PlayerDataType
{
    SignIn = 10,
}
