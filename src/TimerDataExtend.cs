using System;

/// <summary>
/// Save times as longs (DateTime ticks) and back.
/// </summary>
public static class TimerDataExtend
{
    public static long GetCurrentTimeLong()
    {
        return DateTime.Now.Ticks;
    }

    public static DateTime GetDateTimeTick(long p_ticks)
    {
        return new DateTime(p_ticks);
    }
}
