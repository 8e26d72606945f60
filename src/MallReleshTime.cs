/*
 * Keeps a repeating 11-hour countdown whose period start is stored in a file under
 * persistentDataPath, so the countdown survives restarts. Start restores or creates the start
 * time. Update rolls the period forward once it ends and rewrites the file. The static GetTime
 * reads the remaining time through the single instance set in Awake.
 */
using UnityEngine;
using System.IO;
using System;

public class MallReleshTime : MonoBehaviour
{
    /// <summary>
    /// Period length in hours.
    /// </summary>
    public const float spanTime = 11;
    private string pathTime;

    private DateTime starTime;
    private DateTime endTime;

    private bool reflesh = false;


    public static MallReleshTime _instance = null;

    void Awake()
    {
        pathTime = Application.persistentDataPath + "/MallFSTime";

        _instance = this;
    }
    void Start()
    {
        if (!File.Exists(pathTime))
        {
            starTime = System.DateTime.Now;
            endTime = starTime.AddHours(spanTime);
            WriteTime(starTime);
        }
        else
        {
            starTime = ReadTime();
            endTime = starTime.AddHours(spanTime);
            // A stored start is discarded when its period ended more than 2 days ago. A more
            // recent one is kept even if already ended, and Update then rolls it forward.
            if (endTime.AddDays(2) < System.DateTime.Now)
            {
                starTime = System.DateTime.Now;
                endTime = starTime.AddHours(spanTime);
                WriteTime(starTime);
            }
        }
       
    }

    void WriteTime(System.DateTime time)
    {
        // Six lines, year to second, in local time; ReadTime parses them back in the same order.
        string[] data = new string[]{
            time.Year.ToString(),
            time.Month.ToString(),
            time.Day.ToString(),
            time.Hour.ToString(),
            time.Minute.ToString(),
            time.Second.ToString()
        };
        File.WriteAllLines(pathTime, data);
    }

    DateTime ReadTime()
    {
        string[] data = File.ReadAllLines(pathTime);
        int index = 0;
        int year = int.Parse(data[index++]);
        int month = int.Parse(data[index++]);
        int day = int.Parse(data[index++]);
        int hour = int.Parse(data[index++]);
        int min = int.Parse(data[index++]);
        int sec = int.Parse(data[index++]);

        return new DateTime(year, month, day, hour, min, sec);
    }

    void Update()
    {


        // Once the period has ended: if it ended at least one period ago, the start moves forward
        // by just one period; otherwise the new period starts now. Example: end 10:00 and now
        // 22:00 is 12 h overdue, giving start 10:00 and end 21:00. On the next frame that is 1 h
        // overdue, so the start becomes 22:00.
        if (endTime.CompareTo(System.DateTime.Now) <= 0)
        {
            if (System.DateTime.Now.Subtract(endTime).TotalHours >= spanTime)
            {
                starTime = endTime;
                endTime = starTime.AddHours(spanTime);
                WriteTime(starTime);
            }
            else
            {
                starTime = System.DateTime.Now;
                endTime = starTime.AddHours(spanTime);
                WriteTime(starTime);
            }
        }
    }

    /// <summary>
    /// Time left in the current period, a full period if the timer is already due, or 0 if no
    /// instance exists.
    /// </summary>
    public static TimeSpan GetTime()
    {
        if (_instance == null)
            return new TimeSpan(0);

        if (_instance.endTime.CompareTo(System.DateTime.Now) > 0)
        {
            return _instance.endTime.Subtract(System.DateTime.Now);
        }

        return new TimeSpan((int)spanTime, 0, 0);
    }

    /// <summary>
    /// 是否刷新
    /// </summary>
    public static bool Reflesh()
    {
        if (_instance == null)
            return false;

        return _instance.reflesh;
    }
}
