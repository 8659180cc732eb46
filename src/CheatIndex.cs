/*
 * Debug panel whose buttons trigger gameplay shortcuts. Init activates the panel and gives each
 * Transform field its matching CHEAT button id; OnClick then maps a clicked id to a power-up
 * index, a bullet shield, the triple weapon, or an end-game call.
 */
using UnityEngine;

    
public class CheatIndex : MonoBehaviour {
	
	public Transform _z;
	public Transform _x;
	public Transform _c;
	public Transform _v;
	public Transform _b;
	public Transform _n;
	public Transform _m;
	public Transform _a;
	public Transform _f;
	public Transform _space;
	public Transform _w;
	public Transform _l;
    public void Init()
    {
        Utils.CLog("CheatIndex::Init");
        HideObj(true, this.gameObject);
        SetUpButtonID();
    }

    /// <summary>
    /// Ids matched by no case, and CHEAT_L, do nothing.
    /// </summary>
    public void OnClick(int id)
    {
		
		switch (id) 
		{
		case (int)MenuDef.BUTTONID.CHEAT_Z:
			// Power-up indices go straight to PowerUpManager with no range check here.
			PowerUpManager.ActivePowerUp(2);
			break;
		case (int)MenuDef.BUTTONID.CHEAT_X:
			PowerUpManager.ActivePowerUp(0);
			break;
		case (int)MenuDef.BUTTONID.CHEAT_C:
			PowerUpManager.ActivePowerUp(1);
			break;
		case (int)MenuDef.BUTTONID.CHEAT_V:
			PowerUpManager.ActivePowerUp(3);
			break;
		case (int)MenuDef.BUTTONID.CHEAT_B:
			PowerUpManager.ActivePowerUp(4);
			break;
		case (int)MenuDef.BUTTONID.CHEAT_N:
			PowerUpManager.ActivePowerUp(5);
			break;
		case (int)MenuDef.BUTTONID.CHEAT_M:
			PowerUpManager.ActivePowerUp(6);
			break;
		case (int)MenuDef.BUTTONID.CHEAT_SPACE:
			GameInstance.playerscript.ActiveShield(PLAYER.SHIELD.BULLET,15);
			break;
		case (int)MenuDef.BUTTONID.CHEAT_A:
			GameInstance.playerscript.ChangeWeapon(PLAYER.WEAPON.TRIPLE);
			break;
		case (int)MenuDef.BUTTONID.CHEAT_F:
			PowerUpManager.ActivePowerUp(7);
			break;
		case (int)MenuDef.BUTTONID.CHEAT_W:
			IGMMng.Instance.CheatEndGame (true);
			break;
		case (int)MenuDef.BUTTONID.CHEAT_L:
			
			break;
		}
    }

    /// <summary>
    /// Only toggles when the state differs; a null object is ignored.
    /// </summary>
    public void HideObj(bool value, GameObject obj)
    {
        if (obj != null)
        {
            if (value != obj.activeSelf)
            {
                obj.SetActive(value);
            }
        }
    }
    public void SetUpButtonID()
    {
		setMenuButtonId (_z, MenuDef.BUTTONID.CHEAT_Z);
		setMenuButtonId (_x, MenuDef.BUTTONID.CHEAT_X);
		setMenuButtonId (_c, MenuDef.BUTTONID.CHEAT_C);
		setMenuButtonId (_v, MenuDef.BUTTONID.CHEAT_V);
		setMenuButtonId (_b, MenuDef.BUTTONID.CHEAT_B);
		setMenuButtonId (_n, MenuDef.BUTTONID.CHEAT_N);
		setMenuButtonId (_m, MenuDef.BUTTONID.CHEAT_M);
		setMenuButtonId (_space, MenuDef.BUTTONID.CHEAT_SPACE);
		setMenuButtonId (_a, MenuDef.BUTTONID.CHEAT_A);
		setMenuButtonId (_f, MenuDef.BUTTONID.CHEAT_F);
		setMenuButtonId (_w, MenuDef.BUTTONID.CHEAT_W);
		setMenuButtonId (_l, MenuDef.BUTTONID.CHEAT_L);
    }

    /// <summary>
    /// Every Transform field must be assigned and carry an IGMButtonID, since neither lookup result
    /// is checked before setButtonId.
    /// </summary>
    private void setMenuButtonId(Transform obj, MenuDef.BUTTONID id)
    {
        int ID = (int)id;
        IGMButtonID buttonID = obj.GetComponent<IGMButtonID>();
        buttonID.setButtonId(ID);
    }

}
