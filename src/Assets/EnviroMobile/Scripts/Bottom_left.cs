using UnityEngine;

[System.Serializable]
public class Bottom_left : MonoBehaviour
{
	public bool hi = new bool();
	// Use this for initialization
	public virtual void Start (){
	
	}
	
	// Update is called once per frame
	public virtual void Update (){
	
	}
	
	/// <summary>
	/// Checks the tag, not the name as the other corners do.
	/// </summary>
	public virtual void OnTriggerEnter ( Collider collision  ){
	if(collision.gameObject.tag ==  "PlayerCar"){
	Car_parked._leftbottom = true ;
	hi = true ;
	}else
	Car_parked._leftbottom = false ;
	}
}
