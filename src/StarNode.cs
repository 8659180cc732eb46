/*
 * Drops stars from child markers as the camera reaches them. Init collects the active children
 * tagged "Star", totals the stars they will drop, and sorts them by z ascending so Update can wake
 * them in order. Each frame only the next unwoken node is checked; when it comes within 3 units of
 * the screen edge it spawns its stars and is removed. Update does nothing until Init has run,
 * since the node count starts at zero.
 */
using UnityEngine;
using System.Collections.Generic;
using SoContants;

public class StarNode : MonoBehaviour
{
	const int distanceWakeup = 3;

	private float angle;
	private int countStarNode;		
	private List<Transform> starNode; //chua thwo tu cac star node	
	private int starNodeIndex;
	private int TotalStarDrop;

	public void Init ()
	{
		countStarNode = 0;
		// Stored as the tangent, used to turn a height difference into a z distance.
		angle = Mathf.Tan (26.5f * Mathf.Deg2Rad);
		TotalStarDrop = 0;
		starNodeIndex = 0;
		
		TotalStarDrop = FindStarNode ();
		
		// right is exclusive: countStarNode is one past the last index.
		MyQuickSort (starNode, 0, countStarNode);
	}

	public int GetTotalStarDrop ()
	{		
		return TotalStarDrop;
	}

	public void Update ()
	{
		ActiveStarNode ();
	}

	private void ActiveStarNode ()
	{
		if (starNodeIndex >= countStarNode)//khong con star node
			return;

		if (starNode [starNodeIndex] == null)
			return;
			
		Vector3 vt;
		//Lay vi tri cua node theo goc 26.5f (goc rotation cua MainCamera)
		vt.x = 0;		
		vt.y = starNode [starNodeIndex].position.y;//position y cua star node		
		// Example: a camera 20 above the node gives z = 20 / tan 26.5° ≈ 40.1 ahead of the camera.
		float z = (Camera.main.transform.position.y - starNode [starNodeIndex].position.y) / angle;
		vt.z = Camera.main.transform.position.z + z;//z: khoang canh euler cua goc 26.5f				
		
		float distanceDelta = starNode [starNodeIndex].position.z - vt.z;//khoang cach star node va vien man hinh	

		// At most one node wakes per frame, and a node with no StarNodeElem is never passed.
		if (distanceDelta <= distanceWakeup) {
			
			StarNodeElem starNodeElem = starNode [starNodeIndex].GetComponent<StarNodeElem> ();
			
			if (starNodeElem != null) {
				if (starNodeElem.isRandomStar) {
					CreateStarRand (starNodeIndex, starNode [starNodeIndex].position, starNodeElem.numberStartPerNode, false);
				} else {
					CreateStarBytype (starNodeIndex, starNode [starNodeIndex].position, starNodeElem.starType, false);
				}
				starNodeIndex++;
			}
		}
	}

	private void CreateStarRand (int id, Vector3 pos, int count, bool isLapse)
	{
		Utils.CreateStar (pos, count, false, StarScript.AppearMoveType.Rand);			
		
		RemoveStarNode (id);
	}

	private void CreateStarBytype (int id, Vector3 pos, StarNodeElem.STARTYPE starType, bool isLapse)
	{
		// Index for Utils.CreateStarByType is 0, 1 or 2 for STARS_1, STARS_5 and STARS_10; any
		// other value is logged and the node stays.
		int itype = -1;
		switch (starType) {
		case StarNodeElem.STARTYPE.STARS_1:
			itype = 0;
			break;
		case StarNodeElem.STARTYPE.STARS_5:
			itype = 1;
			break;
		case StarNodeElem.STARTYPE.STARS_10:
			itype = 2;
			break;
		default:
			Utils.CLog ("ERROR [Wrong type]: CreateStarBytype");
			break;
		}
		if (itype >= 0) {
			Utils.CreateStarByType (pos, itype, false, StarScript.AppearMoveType.None);
			
			RemoveStarNode (id);
		}
	}
	
	private int FindStarNode ()
	{
		// The first pass only counts, to size the list.
		for (int i = 0; i < transform.childCount; i++) {
			if (transform.GetChild (i).CompareTag ("Star") && transform.GetChild (i).gameObject.activeSelf) {
				countStarNode++;
			}
		}
		starNode = new List<Transform> (countStarNode);
		int startNodeIndex = 0;
		int starCount = 0;
		for (int i = 0; i < transform.childCount; i++) {
			if (transform.GetChild (i).tag.CompareTo ("Star") == 0 && transform.GetChild (i).gameObject.activeSelf
				) {
				starNode.Add (transform.GetChild (i));
				StarNodeElem starNodeElemComp = starNode [startNodeIndex].gameObject.GetComponent<StarNodeElem> ();
			
				// Example: a random node with 3 stars, a STARS_5 node and a STARS_10 node total
				// 18.
				if (starNodeElemComp.isRandomStar) {
					starCount += starNodeElemComp.numberStartPerNode;
				} else {
					if (starNodeElemComp.starType == StarNodeElem.STARTYPE.STARS_1) {
						starCount += 1;
					}
					if (starNodeElemComp.starType == StarNodeElem.STARTYPE.STARS_5) {
						starCount += 5;
					}
					if (starNodeElemComp.starType == StarNodeElem.STARTYPE.STARS_10) {
						starCount += 10;				
					}
				}
				startNodeIndex++;
			}
		}
		return starCount;
	}

	private void SetActive (GameObject obj, bool active)
	{
		// Compares against activeInHierarchy, so an object under an inactive parent gets SetActive
		// called even when it is already set active itself.
		if (obj.activeInHierarchy != active) {
			obj.SetActive (active);
		}
	}

	private void RemoveStarNode (int id)
	{
		starNode [id] = null;
		DestroyObject (starNode [id]);
	}

	//-----QUICK SORT LIB FUNCS----
	private int MyPartition (List<Transform> listObj, int left, int right)
	{
		// mảng data, điểm đầu, điểm cuối
		int i = left;  
		// The first element is the pivot and right becomes the last index; it ends with the pivot
		// at left-1 and returns left, with every z before the pivot no greater and every z after
		// it greater.
		Transform pivot = listObj [i];
		left++;
		right--;
		while (true) {
			while (left <= right && listObj [left].position.z <= pivot.transform.position.z) {				
				left++;  
			}
			while (left <= right && listObj [right].position.z > pivot.transform.position.z) {			
				right--;
			}
			
			if (left > right) { // xac nhan vi tri pivot				
				listObj [i] = listObj [left - 1];
				listObj [left - 1] = pivot;
				return left;
			} else {				
				Transform swap = listObj [left];
				listObj [left] = listObj [right];		
				listObj [right] = swap;
			}			
		} 
	}

	private void MyQuickSort (List<Transform> listObj, int left, int right)
	{
		if (listObj == null || listObj.Count <= 1)
			return;
			
		int pivot;
		// A one-element range still partitions and returns left + 1, which ends the recursion on
		// both sides.
		if (left < right) {
			pivot = MyPartition (listObj, left, right); // het doan chia doi mang listObj[]         
			MyQuickSort (listObj, left, pivot - 1); // bat dau goi de quy -->  pivot // khong doi mang listObj[]
			MyQuickSort (listObj, pivot, right);// pivot --> finish           
		}//point hear is "pivot-1" not "pivot" like in lession.
	}

	private void DumpList (List<Transform> listObj)
	{
		for (int i = 0; i < listObj.Count; i++) {
			Utils.CLog ("Obj name: " + listObj[i].name + " --- Pos: " + listObj[i].position);        
		}
	}
}
