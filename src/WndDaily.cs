using System.Collections;

/// <summary>
/// The sign-in calendar, one SignInEntry a day from day 1: the days before today are signed,
/// today's reward can be claimed once, the later days wait.
/// </summary>
public class WndDaily : MasterWnd
{
    public SignInEntry[] entries;

    /// <summary>Waits a frame, for the entries' buttons to start.</summary>
    protected override IEnumerator InitDisplay()
    {
        yield return null;
        UpdateDisplay(null);
    }

    public override void UpdateDisplay(object obj)
    {
        CMD_G_DailyLogin login = PlayerData.MyData.GetData<CMD_G_DailyLogin>((int)PlayerDataType.SignIn);
        for (int i = 0; i < entries.Length; i++)
        {
            SignInEntry entry = entries[i];
            entry.Day = i + 1;
            if (entry.Day < login.iCurrent)
                entry.Stat = SignInEntry.STAT.Expired;
            else if (entry.Day > login.iCurrent)
                entry.Stat = SignInEntry.STAT.Invalid;
            else
                entry.Stat = login.bReward == 0 ? SignInEntry.STAT.Valid : SignInEntry.STAT.Received;
        }
    }
}
