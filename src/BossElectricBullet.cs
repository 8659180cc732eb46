/*
 * Moves a boss projectile forward and brakes it to a stop once it is more than MoveDistance from
 * where it started. After it stops, it switches on its Electrics objects one after another.
 * InitConfig sets the lifetime, records the start point and hides every electric object. Move then
 * handles the travel, the braking, the timed electric reveal through MakeElectricEffect and an
 * optional z drift that keeps pace with the camera rig. OnTriggerEnter explodes the bullet against
 * objects on two layers and reduces either armor or the player's HP.
 */
using UnityEngine;

public class BossElectricBullet : EnemyBullet
{
    public Transform bulletAtlas;

    public float ActiveTime;

    public bool FollowCamera;

    public float MoveDistance;

    public float DeltaTimeAppear;
    private Vector3 startpoint;
    private bool brake;

    public GameObject[] Electrics;
    private float lasttimeupdateelectric;
    private int electricindex;
    private bool updateelectricappear;

    public override void InitConfig()
    {
        SetTimeLife(Time.time + ActiveTime);
        startpoint = base.transform.position;
        brake = false;
        electricindex = 0;
        updateelectricappear = false;
        for(int i = 0; i < Electrics.Length; i ++)
        {
            Electrics[i].SetActive(false);
        }
    }

    public override void Move()
    {
        float speed = GetSpeed();

        base.transform.position += base.transform.forward * Time.deltaTime * speed;

        float distance = Vector3.Distance(startpoint, base.transform.position);
        if(distance > MoveDistance && !brake)
        {
            brake = true;
        }
        if(brake)
        {
            // Speed drops by 5 units per second, so a bullet moving at 10 comes to rest after 2
            // seconds; the stored speed is written back only while braking.
            speed -= 5 * Time.deltaTime;
            if(speed < 0)
            {
                speed = 0;
                brake = false;
                // Stopping is the only trigger for the electric reveal, and clearing brake keeps
                // this block from running again once speed is zero.
                updateelectricappear = true;
            }

            SetSpeed(speed);
        }

        if(updateelectricappear)
        {
            MakeElectricEffect();
        }

        if (FollowCamera)
        {
            Vector3 position = base.transform.position;
            // Adds the camera rig's moveSpeed along z, so the bullet holds its place relative to
            // the moving camera even after it has stopped.
            position.z += Time.deltaTime * Camera.main.transform.parent.gameObject.GetComponent<CamAttMove>().moveSpeed;
            base.transform.position = position;
        }
    }
    public override void OnTriggerEnter(Collider other)
    {
        // Compares the single-bit mask of the collider's layer: 2048 is layer 11, and 1024 below
        // is layer 10.
        if (1 << other.gameObject.layer == 2048)
        {
            ImpactExplose(1);
            other.gameObject.SendMessage("DecreaseArmor", SendMessageOptions.DontRequireReceiver);
        }

        if (1 << other.gameObject.layer == 1024)
        {
            //player take damage
            ImpactExplose(1);
            GameInstance.playerscript.DecreaseHP((int)GetDamage(), true);
        }
    }

    private void MakeElectricEffect()
    {
        if(Electrics == null)
        {
            return;
        }
        if(electricindex >= Electrics.Length)
        {
            return;
        }
        if(Time.time > lasttimeupdateelectric)
        {
            // Each electric appears DeltaTimeAppear seconds after the previous one; with 0.1 and
            // three objects, they show about 0, 0.1 and 0.2 seconds after the stop.
            lasttimeupdateelectric = Time.time + DeltaTimeAppear;
            if(electricindex == 0)
            {
                // The atlas gets one random multiple of 90 degrees around z, chosen just before
                // the first electric shows.
                int randomvalue = GameCore.Instance.RandomRange(0, 4);
                bulletAtlas.localRotation = Quaternion.Euler(90f, 0.0f, randomvalue * 90f);
            }
            Electrics[electricindex].SetActive(true);
            electricindex += 1;
            if(electricindex >= Electrics.Length)
            {
                updateelectricappear = false;
            }
        }
    }

}
