using UnityEngine;

/// <summary>
/// Mini boss that uses the base behavior unchanged.
/// </summary>
public class MiniBoss01 : FUMiniBoss
{
	//Midi Boss 01
	//just need same as FU Mini boss
}
