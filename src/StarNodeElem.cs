using UnityEngine;

public class StarNodeElem : MonoBehaviour {

	public enum STARTYPE {
		STARS_1,
		STARS_5,
		STARS_10
	}
	
	/// <summary>
	/// Number of start per node.
	/// </summary>
	public int numberStartPerNode;
	
	/// <summary>
	/// If the value is "True" => Start per node will be random.
	/// Else => Start per node will be depends on "starType" param.
	/// </summary>
	public bool isRandomStar;	

	public STARTYPE starType;	
}
