using UnityEngine;

// CanUpgrade's answers, as MenuMng switches on them.
public partial class ItemUgradeNew : MonoBehaviour
{
	public enum GOODSTATE
	{
		GOOD = UPGRADE_OK,
		NOTSTAR = UPGRADE_NOT_ENOUGH_STAR,
		NOTCAT = UPGRADE_NOT_ENOUGH_CAT
	}
}
