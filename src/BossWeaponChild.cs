/*
 * Moves a boss-spawned object toward the player in alternating phases, chasing for one interval
 * and standing still for another, and reports contact to the BossWeapon on its father object.
 * StartFollowPlayer sets the speed and both durations and begins with the chase.
 */
using UnityEngine;

public class BossWeaponChild : MonoBehaviour
{
    [HideInInspector]
    public GameObject father;

    private float speed;

    private float timefollow;
    private float timestop;

    private float ftimefollow;
    private float ftimestop;
    private bool isfollow;

    private float lasttimehitplayer;

    public void StartFollowPlayer(float s, float tf, float ts)
    {
        speed = s;
        timefollow = tf;
        timestop = ts;
        isfollow = true;
        ftimefollow = Time.time + timefollow;
        lasttimehitplayer = 0;
    }

    private void Update()
    {
        UpdateFollowUser();
        UpdateStatus();
    }

    private void UpdateStatus()
    {
        if(isfollow)
        {
            // When the chase time runs out, a pause of timestop seconds begins, and after that a
            // new chase.
            if(Time.time > ftimefollow)
            {
                isfollow = false;
                ftimestop = Time.time + timestop;
            }
        }
        else
        {
            if (Time.time > ftimestop)
            {
                isfollow = true;
                ftimefollow = Time.time + timefollow;
            }
        }
    }

    private void UpdateFollowUser()
    {
        if(isfollow)
        {
            transform.LookAt(GameInstance.mainPlayer.transform.position);
            // Turns to face the player, then moves speed units per second along that facing.
            transform.position += transform.forward * speed * Time.deltaTime;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // 1 << layer equals 1024 only for layer 10; AttackPlayer runs at most once per second.
        if((1 << other.gameObject.layer == 1024))
        {
            if (Time.time > lasttimehitplayer + 1f)
            {
                lasttimehitplayer = Time.time;
                BossWeapon bossweapon = father.GetComponent<BossWeapon>();
                bossweapon.AttackPlayer();
            }
        }
    }
}
