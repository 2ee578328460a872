/// <summary>
/// 定时器的一条等待：到期的时刻（DateTime 的 Ticks）和回调。由 Timer.Add 创建。
/// </summary>
class TimerData
{
    public long time;
    public TimerHandle func;
}
