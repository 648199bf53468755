/*
 * Decides that a level is won: Start clears the four static corner flags, and once all four are
 * set Update saves the next scene index as progress.
 */
using UnityEngine;

[System.Serializable]
public class Car_parked : MonoBehaviour
{
	[System.NonSerialized]
	public static bool _lefttop ;
	[System.NonSerialized]
	public static bool _righttop ;
	[System.NonSerialized]
	public static bool _leftbottom ;
	[System.NonSerialized]
	public static bool _rightbottom ;
	
	// Use this for initialization
	public virtual void Start (){
	_lefttop = false ;
	_righttop = false ;
	_leftbottom = false ;
	_rightbottom = false ;
	}
	
	// Update is called once per frame
	public virtual void Update (){
	// Parking on scene 3 after 6 was saved writes nothing, because 4 is not above 6.
	if (_lefttop && _righttop && _leftbottom && _rightbottom && Application.loadedLevel + 1 > PlayerData.getLevel())
	PlayerData.SetLevel(Application.loadedLevel + 1);
	}
}
