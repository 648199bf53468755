using UnityEngine;

[System.Serializable]
public class Bottom_right : MonoBehaviour
{
	
	// Use this for initialization
	public virtual void Start (){
	
	}
	
	// Update is called once per frame
	public virtual void Update (){
	
	}
	
	/// <summary>
	/// Any other collider entering resets the flag, even while the car stays inside.
	/// </summary>
	public virtual void OnTriggerEnter ( Collider collision  ){
	if(collision.gameObject.name ==  "Player_car")
	Car_parked._rightbottom = true ;
	else
	Car_parked._rightbottom = false ;
	}
}
