using UnityEngine;

[System.Serializable]
public class Slider : MonoBehaviour
{
	// The car chosen on the car-choice screen (1-4), which sets it.
	[System.NonSerialized]
	public static int car_apply_texture = 1;
}
