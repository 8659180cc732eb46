/*
 * Turns one active aircraft into a timed group. On the first frame its TestAircraft is active with
 * UseGroup set, it pops NumberOfAircraft - 1 copies from the enemy pool, staggers their wake-up
 * times by DeltaTime, chooses the shooters and the power-up carrier, and registers all members in
 * one AircraftGroupManager group. Init, InitSortingView or UsedMyDataConst must run first to find
 * the TestAircraft, and SetGroupInfo must run before the spawn frame. UseGroup is cleared
 * afterwards, so the spawn happens once.
 */
using UnityEngine;
public class TestAircraftGroup : MonoBehaviour {
    [HideInInspector]
    public int NumberOfAircraft;
    [HideInInspector]
    public float DeltaTime;
    [HideInInspector]
    public int NumberOfEnemyCanShoot;
    public bool UseGroup;
    TestAircraft aircraft_script;
    AircraftGroupDetail groupdetail;
    int countSpawn;
    int poolid;
    int indexpower;
    FormationInfo formationifo;

    int[] canshootlist;

    public void Init()
    {
        aircraft_script = GetComponent<TestAircraft>();
        if (aircraft_script != null)
            aircraft_script.Init();
    }

    public void InitSortingView(int sortingValue)
    {
        aircraft_script = GetComponent<TestAircraft>();
        if (aircraft_script != null)
        {
            aircraft_script.InitSortingView(sortingValue);
        }
    }

    public void UsedMyDataConst(EnemyInfo ifo)
    {
        aircraft_script = GetComponent<TestAircraft>();
        if (aircraft_script != null)
        {
            aircraft_script.Init();
            aircraft_script.UsedMyDataConst(ifo);
        }
    }

    void Update()
    {
        if (UseGroup && aircraft_script != null && aircraft_script.IsActive())
        {
            if (aircraft_script.vPathData.isTrust == true)
            {
                // Trusted path data resets the leader to its original speed when the group forms.
                aircraft_script.fSpeed = aircraft_script.vPathData.OriginalSpeed;
            }
            
            formationifo = gameObject.GetComponent<FormationInfo>();

            //calculte the aircraft can shoot
            int[] canshoot = CreateCanShootList();

            // Entry 0 of the shoot list is the leader, and entry i is follower i.
            if (canshoot[0] == 1)
            {
                aircraft_script.canShoot = true;
            }
            else
            {
                aircraft_script.canShoot = false;
            }

            //spawn more aircraft
            int poolid = 0;
            int indexpower = -1;
            float powerupRate = GameCore.Instance.powerupDropRate.getDroprate(AdventureController.instance.mapID, AdventureController.instance.mapDifficulty);

            if (GameCore.Instance.RandomRange(0, 100) < powerupRate)
            {
                indexpower = GameCore.Instance.RandomRange(0, NumberOfAircraft);
            }

            // A linked formation always puts the power-up on the leader.
            if (formationifo != null && formationifo.RelationShip == true)
            {
                indexpower = 0;
            }

            if (indexpower == 0)
            {
                aircraft_script.HavePowerUp = true;
                aircraft_script.CustomForPowerUp();
            }

            aircraft_script.numStar *= NumberOfAircraft;

            AircraftGroupDetail groupdetail = new AircraftGroupDetail(AircraftGroupManager.GetNextGroupId());
            AircraftGroupManager.Add(groupdetail);

            if (aircraft_script.groupid == -1)
                groupdetail.Add(aircraft_script);

            for (int i = 1; i < NumberOfAircraft; i++)
            {
                // Middle followers come from the pool formationifo.All and the last one from
                // formationifo.Last. Without FormationInfo, every follower uses pool 0.
                if (formationifo != null)
                {
                    if (i < NumberOfAircraft - 1)
                    {
                        poolid = (int)formationifo.All;
                    }
                    else
                    {
                        poolid = (int)formationifo.Last;
                    }
                }

                GameObject obj = GameCore.Instance.poolEnemys.popFromPool(poolid);
                // Followers start at the leader's position and follow its path without an offset.
                // Only their delayed wake-up times spread them out.
                obj.transform.position = gameObject.transform.position;
                TestAircraft var = obj.GetComponent<TestAircraft>();
                var.CopyFrom(aircraft_script);
                var.setMeshRenderer(false, obj);
                var.EnableComponent(false);

                if (i == indexpower)
                {
                    var.HavePowerUp = true;
                }
                else
                {
                    var.HavePowerUp = false;
                }

                var.numStar = aircraft_script.numStar;

                var.Init();
                var.CustomForPowerUp();
                var.isEnemyActive = false;

                if (var.groupid != -1)
                    AircraftGroupManager.RemoveAircraft(var, var.groupid);
                groupdetail.Add(var);

                TestAircraftGroup tmp_group = obj.GetComponent<TestAircraftGroup>();
                if (var != null)
                {
                    // Follower i wakes DeltaTime * i seconds from now. For example, a DeltaTime of
                    // 0.5 makes the third follower wake 1.5 s after the group forms.
                    var.SetActiveByTime(Time.time + DeltaTime * i);
                    var.isStoreInPool = true;
                }

                if (tmp_group)
                {
                    tmp_group.UseGroup = false;
                }

                obj.SetActive(true);

                if (canshoot[i] == 1)
                {
                    var.canShoot = true;
                }
                else
                {
                    var.canShoot = false;
                }

                GameCore.Instance.poolEnemys.pushToPool(obj, poolid);
            }
            // Clearing the flag lets TestAircraft.Update take over the leader from the next frame.
            UseGroup = false;
        }
    }
    public int GetNumAircraft()
    {
        return NumberOfAircraft;
    }

    public void SetGroupInfo(int totalAircraftClone, float deltatime, int canshoot)
    {
        NumberOfAircraft = totalAircraftClone;
        DeltaTime = deltatime;
        NumberOfEnemyCanShoot = canshoot;
    }

    public void SetNumAircraftSpawn(int num)
    {
        NumberOfAircraft = num;
    }

    /// <summary>
    /// Chooses which members may shoot, marking a shooter with 1 and every other member with -1.
    /// Each member is drawn against the members still left (A) and the shooters still wanted (B),
    /// and every hit lowers B. For example, with 4 aircraft and 2 shooters, the first draw is made
    /// against 4 with a quota of 2.
    /// </summary>
    public int[] CreateCanShootList()
    {
        int[] result = new int[NumberOfAircraft];

        // On objects whose name contains Aircraft_Cobra, only the leader shoots. The other entries
        // stay 0, which Update treats as not shooting.
        if (gameObject.name.Contains("Aircraft_Cobra"))
        {
            NumberOfEnemyCanShoot = 0;
            result[0] = 1;
            return result;
        }

        int A = NumberOfAircraft;
        int B = NumberOfEnemyCanShoot;
        for (int i = 0; i < NumberOfAircraft; i++)
        {
            result[i] = -1;
            if (GameCore.Instance.RandomRange(0, A) < B)
            {
                result[i] = 1;
                B--;
            }
            A--;
        }
        return result;
    }
}
