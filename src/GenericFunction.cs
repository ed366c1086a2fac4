/*
 * Static helpers that format times as text and compare dates. IntToTimeString gives m:ss, and
 * FloatToTimeString adds truncated hundredths. LongToTimeString and TimeToTimeString give h:mm:ss
 * with hours not wrapped at 24. BigSaleMenu uses TimeToTimeString for its countdown.
 */
using UnityEngine;
public class GenericFunction : MonoBehaviour
{
    private const string Colon = ":";
    private const string Zero = "0";
    private const string NullString = "";
	public static string IntToTimeString(int time)
    {
        int minute = time / 60;
        int second = time % 60;
        string s = string.Empty;
        s = minute.ToString();
        s += Colon;
        // second / 10 < 1 is true for 0 to 9, so 65 becomes "1:05".
        if(second/10 < 1)
            s += Zero;
        s += second.ToString();
        return s;
    }
    public static string FloatToTimeString(float time)
    {
        int wholeSeconds = (int)time;
        float fraction = time - wholeSeconds;
        int minute = wholeSeconds / 60;
        int second = wholeSeconds % 60;
        string s = string.Empty;
        s = minute.ToString();
        s += Colon;
        if (second/10 < 1)
            s += Zero;
        s += second.ToString();
        s += Colon ;
        // The fraction is cut to hundredths, so 75.456 becomes "1:15:45".
        if (((int)(fraction * 100))/10 < 1)
            s += Zero;
        s += ((int)(fraction * 100)).ToString();
        return s;
    }
    public static string LongToTimeString(long totalSeconds)
    {
        int hour = (int)(totalSeconds / 3600);
        // 3725 gives hour 1, minute (3725 - 3600) / 60 = 2 and second 5, so "1:02:05".
        int minute = (int)((totalSeconds - hour*3600)/60);
        int second = (int)(totalSeconds % 60);

        string s = string.Empty;
        s = hour.ToString() + Colon;
        if (minute / 10 < 1)
            s += Zero;
        s += minute.ToString();
        s += Colon;
        if (second / 10 < 1)
            s += Zero;
        s += second.ToString();
        return s;
    }
    public static string TimeToTimeString(System.TimeSpan ts)
    {
        string[] parts = new string[3];

        // Days are folded into hours: 1 day, 2 h, 3 min, 4 s gives "26:03:04".
        parts[0] = (ts.Hours + (ts.Days * 24)).ToString();

        parts[1] = ts.Minutes.ToString();
        if (parts[1].Length <= 1)
        {
            parts[1] = Zero + parts[1];
        }

        parts[2] = ts.Seconds.ToString();
        if (parts[2].Length <= 1)
        {
            parts[2] = Zero + parts[2];
        }

        string s = string.Empty;
        s = parts[0] + Colon;
        s += parts[1];

        s += Colon;
        s += parts[2];

        return s;
    }
    public static bool Date1LaterThanDate2(System.DateTime d1,System.DateTime d2)
    {
        // True only for a gap of at least one whole day, so 23 hours later returns false.
        if((d1 - d2).Days >= 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public static long GetSaleEndPushDelay()
    {
        // Milliseconds from now until six hours before the sale ends; negative once that moment
        // has passed.
        return (PlayerData.SaleEndDate.AddHours(-6) - System.DateTime.Now).Ticks/System.TimeSpan.TicksPerMillisecond;
    }
}
