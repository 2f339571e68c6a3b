/// <summary>
/// One timer of TimerEvent: its interval, the time left, and the callback with its parameter.
/// </summary>
public class TimerEventTask
{
    public int ID;
    public float timer;
    public float leftTime;
    public TimerCallback action;
    public object param;
    public bool isRepeat;
} // TimerEventTask
