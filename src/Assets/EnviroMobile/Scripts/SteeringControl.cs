/*
 * Turns touches on its GUITexture into x, the offset from its centre in half-widths, or 0
 * untouched; the last touch that hits wins.
 */
using UnityEngine;

[System.Serializable]
public class SteeringControl : MonoBehaviour
{
	public float x ;
	
	// Update is called once per frame
	public virtual void Update (){
	GUITexture joystick = (GUITexture)GetComponent(typeof(GUITexture));
	float half_width = joystick.pixelInset.width / 2 ;
	x = 0 ;
	foreach (Touch touch in Input.touches) {
	if (joystick.HitTest(touch.position))
	x = (touch.position.x - (joystick.pixelInset.x + half_width)) / half_width ;
	}
	}
}
