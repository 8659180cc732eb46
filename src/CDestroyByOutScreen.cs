/*
 * Four times a second, checks whether the object has dropped more than 10 pixels below the bottom
 * of the main camera's screen. If it has, the object is deactivated when its zombie id matches an
 * entry in GameCore's zombie data.
 */
using UnityEngine;

public class CDestroyByOutScreen : MonoBehaviour
{
    private int idZombie;
    private float lasttimeupdate;
    
    void LateUpdate()
    {
        if(Time.time > lasttimeupdate)
        {
            CheckOutOfScreen();
            // Throttles the check so the next one runs at least 0.25 seconds later.
            lasttimeupdate = Time.time + 0.25f;
        }
    }

    void CheckOutOfScreen()
    {
        if (Camera.main.WorldToScreenPoint(transform.position).y < -10f)
        {
            for (int i = 0; i < GameCore.Instance.zombieData.zombie.Length; ++i)
            {
                if (GameCore.Instance.zombieData.zombie[i].id == idZombie)
                    gameObject.SetActive(false);
            }
        }
    }

    public void setIdZombie(int value)
    {
        idZombie = value;
    }
}
