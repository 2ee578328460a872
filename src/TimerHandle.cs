/// <summary>
/// Timer.Wait 的回调：无参数，无返回值。
/// </summary>
public delegate void TimerHandle();
