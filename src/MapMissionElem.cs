/// <summary>
/// One challenge of a map mission: its kind (MapChallengeType), the amount asked (0 or less means
/// all there is on the map) and its status (1 once done).
/// </summary>
public class MapMissionElem
{
	public int ID;
	public int Count;
	public int Status;
	/// <summary>
	/// Set when the status changed in the last battle and the world map has not shown it yet.
	/// </summary>
	public bool IsNew;

	public MapMissionElem(int id, int count, int status)
	{
		ID = id;
		Count = count;
		Status = status;
	}

	public void SetStatus(int status, bool isNew)
	{
		if (Status != status)
		{
			Status = status;
			IsNew = isNew;
		}
	}
}
