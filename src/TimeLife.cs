/// <summary>
/// InactiveByTime whose life is given by code: SetDuration hides the object that many seconds later
/// (power-up effects).
/// </summary>
public class TimeLife : InactiveByTime
{
	public void SetDuration(float duration)
	{
		timeLifeDelta = duration;
		Reborn();
	}
}
