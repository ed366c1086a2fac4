using UnityEngine;
public class GenericFunction : MonoBehaviour
{
    private const string Colon = ":";
    private const string Zero = "0";
    private const string NullString = "";
	public static string IntToTimeString(int time)
    {
        int temp = time;
        int minute = temp / 60;
        int second = temp % 60;
        string s = string.Empty;
        s = minute.ToString();
        s += Colon;
        if(second/10 < 1)
            s += Zero;
        s += second.ToString();
        return s;
    }
    public static string FloatToTimeString(float time)
    {
        int temptime = (int)time;
        float floatremain = time - temptime;
        int minute = temptime / 60;
        int second = temptime % 60;
        string s = string.Empty;
        s = minute.ToString();
        s += Colon;
        if (second/10 < 1)
            s += Zero;
        s += second.ToString();
        s += Colon ;
        if (((int)(floatremain * 100))/10 < 1)
            s += Zero;
        s += ((int)(floatremain * 100)).ToString();
        return s;
    }
    public static string LongToTimeString(long l)
    {
        long temp = l;
        int hour = (int)(temp / 3600);
        int minute = (int)((temp - hour*3600)/60);
        int second = (int)(temp % 60);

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
        string[] Num = new string[3];

        Num[0] = (ts.Hours + (ts.Days * 24)).ToString();

        Num[1] = ts.Minutes.ToString();
        if (Num[1].Length <= 1)
        {
            Num[1] = "0" + Num[1];
        }

        Num[2] = ts.Seconds.ToString();
        if (Num[2].Length <= 1)
        {
            Num[2] = "0" + Num[2];
        }

        string s = string.Empty;
        s = Num[0] + Colon;
        s += Num[1];

        s += Colon;
        s += Num[2];

        return s;
    }
    public static bool Date1LaterThanDate2(System.DateTime d1,System.DateTime d2)
    {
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
        return (PlayerData.SaleEndDate.AddHours(-6) - System.DateTime.Now).Ticks/10000;
    }
}
