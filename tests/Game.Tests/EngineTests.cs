/*
 * Project behaviours are run on bare GameObjects after EngineLoop.Reset and checked against
 * simulated engine time.
 */
using UnityEngine;
using Xunit;

// Project behaviours driven through their Unity messages over simulated frames.
[Collection("Engine")]
public class EngineTests
{
	public EngineTests() { EngineLoop.Reset(); }

	[Fact]
	public void RotateObjTurnsItsTransformByTurnsPerSecond()
	{
		GameObject go = new GameObject("spinner");
		RotateObj rot = go.AddComponent<RotateObj>();
		rot.rotateSpeed = 0.25f;
		rot.isZAxis = true;
		EngineLoop.RunFor(1f);
		// At 0.25 turns per second, one second is a quarter turn of 90 degrees. DeltaAngle reports
		// a z of 270 as -90, and the range allows for frame rounding.
		Assert.InRange(Mathf.DeltaAngle(0f, go.transform.eulerAngles.z), -91f, -89f);
	}

	[Fact]
	public void CDestroyByTimeDestroysItsObjectAfterItsLifetime()
	{
		GameObject go = new GameObject("shortLived");
		go.AddComponent<CDestroyByTime>().timelife = 0.5f;
		// 0.3 seconds is still inside the 0.5-second lifetime, while 0.7 seconds in total is past
		// it.
		EngineLoop.RunFor(0.3f);
		Assert.True(go != null);
		EngineLoop.RunFor(0.4f);
		Assert.True(go == null);
	}
}
