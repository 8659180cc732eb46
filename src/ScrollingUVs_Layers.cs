using UnityEngine;

/// <summary>
/// Scrolls the main texture of each layer renderer at its own rate (texture units per second);
/// WaterController turns it on for the optimized water.
/// </summary>
public class ScrollingUVs_Layers : MonoBehaviour
{
	public Renderer[] layers;
	public Vector2[] uvAnimationRates;
	private Vector2[] offsets;

	void LateUpdate()
	{
		if (offsets == null)
		{
			offsets = new Vector2[layers.Length];
		}
		for (int i = 0; i < layers.Length; i++)
		{
			offsets[i] += uvAnimationRates[i] * Time.deltaTime;
			layers[i].material.mainTextureOffset = offsets[i];
		}
	}
}
