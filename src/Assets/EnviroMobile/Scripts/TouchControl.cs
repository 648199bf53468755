/*
 * Reads the held touches each frame into two statics, reset first: moveCar 1, -1 or 0 for the
 * pedals, and handbrake; with both pedals held, the later touch decides.
 */
using UnityEngine;

[System.Serializable]
public class TouchControl : MonoBehaviour
{
	public GUITexture accelerate_Bttn ;
	public GUITexture reverse_Bttn ;
	public GUITexture handbrake_Bttn ;
	
	[System.NonSerialized]
	public static int moveCar ;
	[System.NonSerialized]
	public static bool handbrake ;
	
	// Update is called once per frame
	public virtual void Update (){
	moveCar = 0 ;
	handbrake = false ;
	foreach (Touch touch in Input.touches) {
	if (accelerate_Bttn.HitTest(touch.position))
	moveCar = 1 ;
	if (reverse_Bttn.HitTest(touch.position))
	moveCar = -1 ;
	if (handbrake_Bttn.HitTest(touch.position))
	handbrake = true ;
	}
	}
}
