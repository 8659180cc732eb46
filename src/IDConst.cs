/// <summary>
/// A loadable resource: its slot in the array it is loaded into (ID) and its name or path (NAME).
/// DataConst lists these; ItemDropPoolInfo pairs one with a pool size.
/// </summary>
public class IDConst
{
	public int ID;
	public string NAME;

	public IDConst(int id, string name)
	{
		ID = id;
		NAME = name;
	}
}
