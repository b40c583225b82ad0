using UnityEngine;

/// <summary>
/// A pooled truck of the traffic: it drives as a car does, only slower.
/// </summary>
[System.Serializable]
public class TruckAIScript : AccordAIScript {
	
	public TruckAIScript ()
	{
		speed = 20;
	}
}
