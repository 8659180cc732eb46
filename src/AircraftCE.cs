/*
 * Spawns a set of air units from path prefabs chosen by the current map difficulty. Init picks a
 * random folder name from that difficulty's list and loads every GameObject under Resources
 * "Path/<folder>". For each prefab it places a temporary copy of the path and spawns an _AirUnit
 * at the path's first child. It then gives the unit's TestAircraft the path points, a copy of the
 * PathData and any AircraftAI data, and destroys the temporary path. A bad folder or a failed load
 * is logged and stops the whole spawn.
 */
using System;
using UnityEngine;

public class AircraftCE : MonoBehaviour
{

    public GameObject _AirUnit;
    /// <summary>
    /// Supplies the folder lists for each difficulty through its Easy, Normal, Hard and Nightmare
    /// members.
    /// </summary>
    public DifficultyModes _Difficulty;

    public void Init()
    {
        InitCE();
    }

    private void InitCE()
    {
        // Null and empty both mean no folder. Empty comes from an unrecognised difficulty or from
        // an absent or empty folder list.
        string pathfolder = GetRandomFolderByMode();

        if (pathfolder == null)
        {
            Utils.Log("InitCE error: pathfolder incorrect");
            return;
        }

        if (pathfolder == string.Empty)
        {
            Utils.Log("InitCE error: pathfolder incorrect");
            return;
        }

        GameObject[] path = Resources.LoadAll<GameObject>("Path/" + pathfolder);

        if (path == null)
        {
            Utils.Log("InitCE error: load path failed");
            return;
        }

        if (path.Length == 0)
        {
            Utils.Log("InitCE error: load path failed");
            return;
        }

        // Each loaded prefab becomes one air unit, so three prefabs in the folder give three
        // units.
        for (int i = 0; i < path.Length; ++i)
        {
            SpawnAirUnitAtPath(path[i]);
        }

    }

    private void SpawnAirUnitAtPath(GameObject path)
    {
        GameObject go = Instantiate(path, Vector3.zero, Quaternion.identity) as GameObject;
        SpecificMovePath cs_path = go.GetComponent<SpecificMovePath>();

        if (cs_path == null)
        {
            Utils.Log("spawn air unit error: path incorrect");
            return;
        }

        // Sets the path's height to 20 and x to 0, and offsets its z from this object by _Z. For
        // example, _Z 30 with this object at z 100 puts the path at z 130.
        Vector3 spawnPos = new Vector3(0, 20, transform.position.z + cs_path._PathData._Z);
        go.transform.position = spawnPos;
        
        GameObject airUnit = Instantiate(_AirUnit, Vector3.zero, Quaternion.identity) as GameObject;
        // The unit starts at the first child of the moved path, so each path prefab needs at least
        // one child.
        airUnit.transform.position = go.transform.GetChild(0).position;
        airUnit.name = _AirUnit.name;
        airUnit.transform.parent = this.transform;

        TestAircraft testCS = airUnit.GetComponent<TestAircraft>();
        // The points are read after the path object was moved, so they include the height and _Z
        // offset.
        testCS.SetMovePath(cs_path.GetPath());
        testCS.vPathData = new PathData();
        testCS.vPathData.Set(cs_path._PathData);
        testCS.distanceWakeup = 1f;

        TestAircraftGroup testCSGroup = airUnit.GetComponent<TestAircraftGroup>();
        if (testCSGroup != null)
        {
            // Turns off group use on the spawned unit when it has a group component.
            testCSGroup.UseGroup = false;
        }

        AircraftAI cs_ai = go.GetComponent<AircraftAI>();
        if (cs_ai != null)
        {
            // The AI data is copied from the temporary path object before that object is destroyed
            // below.
            testCS.AIData = new AircraftAIData();
            testCS.AIData.Set(cs_ai.Data);
        }

        // The path object only serves as a template; everything needed from it has already been
        // copied into the unit.
        Destroy(go);
    }

    private string GetRandomFolderByMode()
    {
        switch (AdventureController.instance.mapDifficulty)
        {
            case DifficultyModes.EASY: return GetRandomFolderPath(_Difficulty.Easy);

            case DifficultyModes.NORMAL: return GetRandomFolderPath(_Difficulty.Normal);

            case DifficultyModes.HARD: return GetRandomFolderPath(_Difficulty.Hard);

            case DifficultyModes.NIGHTMARE: return GetRandomFolderPath(_Difficulty.Nightmare);

            default: return string.Empty;
        }
    }

    private string GetRandomFolderPath(DifficultyFolders difffolders)
    {
        // An absent or empty list gives an empty string, which InitCE treats as a failure.
        if (difffolders.Folders == null || difffolders.Folders.Length <= 0)
        {
            return string.Empty;
        }

        int index = GameCore.Instance.RandomRange(0, difffolders.Folders.Length);
        return difffolders.Folders[index];
    }
}

[System.Serializable]
public class DifficultyFolders
{
    public string[] Folders;
}
