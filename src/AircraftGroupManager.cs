/*
 * Keeps a static registry of groups where a group's id is its position in the list. GetNextGroupId
 * returns the current count, which is the index the next added group will take. Every lookup
 * indexes the list directly, so ids must match the order in which groups were added.
 */
using System.Collections.Generic;

public class AircraftGroupManager
{
    static List<AircraftGroupDetail> listAircraftGroup = new List<AircraftGroupDetail>();

    public static void Add(AircraftGroupDetail group)
    {
        listAircraftGroup.Add(group);
    }

    public static void DestroyAircraft(TestAircraft aircraft, int groupid)
    {
        listAircraftGroup[groupid].DestroyCounter(aircraft);
    }

    public static void RemoveAircraft(TestAircraft aircraft, int groupid)
    {
        listAircraftGroup[groupid].Remove(aircraft);
    }

    public static int GetNextGroupId()
    {
        return listAircraftGroup.Count;
    }

    public static int GetRemainAircraftInGroup(int groupid)
    {
        return listAircraftGroup[groupid].GetRemainAircraft();
    }
}
