/*
 * Tracks one group of aircraft as a member list plus a remaining count. Add raises the count and
 * writes the group id onto the aircraft. Remove takes the aircraft out and sets its id to -1 but
 * does not lower the count. DestroyCounter takes it out and lowers the count but does not touch
 * its id.
 */
using System.Collections.Generic;

public class AircraftGroupDetail
{
    public int id;
    private List<TestAircraft> listAircraft;
    private int RemainAircraftInGroup;

    public AircraftGroupDetail(int groupid)
    {
        id = groupid;
        listAircraft = new List<TestAircraft>();
        RemainAircraftInGroup = 0;
    }

    public void SetId(int groupid)
    {
        id = groupid;
    }

    public int GetId()
    {
        return id;
    }

    public void Add(TestAircraft aircraft)
    {
        listAircraft.Add(aircraft);
        RemainAircraftInGroup++;
        aircraft.groupid = id;
    }

    public void Remove(TestAircraft aircraft)
    {
        aircraft.groupid = -1;
        listAircraft.Remove(aircraft);
    }

    public void DestroyCounter(TestAircraft aircraft)
    {
        listAircraft.Remove(aircraft);
        RemainAircraftInGroup--;
    }

    public int GetRemainAircraft()
    {
        return RemainAircraftInGroup;
    }
}
