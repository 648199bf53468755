/*
 * Drives a car from touch and steering input. Start lowers the centre of mass and picks the body
 * material once. Each frame Update calls Controle, Handbrake and Brakelight in that order, then
 * turns the wheel meshes to match their colliders. Handbrake overrides the rear-wheel torques and
 * lights that Controle and Brakelight would otherwise leave.
 */
using UnityEngine;

[System.Serializable]
public class Car_Controller : MonoBehaviour
{
	public WheelCollider wheel_FL ;
	public WheelCollider wheel_FR ;
	public WheelCollider wheel_RL1 ;
	public WheelCollider wheel_RR1 ;
	 	public Transform wheel_FL_Trans ;
		public Transform wheel_FR_Trans ;
		public Transform wheel_RL1_Trans ;
		public Transform wheel_RR1_Trans ;
		public int maxtorque  = 40;
		public float lowestSpeedAtspeed  = 30;
		public float lowspeedsteerangle  = 35;
		public float highspeedsteerangle  = 15;
		public float deceleration  = 40;
		public float currentspeed  = 0;
		public float topspeed  = 50;
		public float maxreversespeed  = 25;
		public GameObject backLight ;
		public GameObject backLight_left ;
		public Material idlelightmaterial ;
		public Material brakelightmaterial ;
		public Material reverselightmaterial ;
		public bool braked = new bool();
		public float maxBrakeTorque  = 1000;
		public GUITexture joystickControl ;
		
		public GameObject car_body ;
		public Material car1_D_texture ;
		public Material car2_D_texture ;
		public Material car3_D_texture ;
		public Material car4_D_texture ;
		
		public Material car1_N_texture ;
		public Material car2_N_texture ;
		public Material car3_N_texture ;
		public Material car4_N_texture ;
	// Use this for initialization
	public virtual void Start (){
	// Lowering the centre of mass to y = -0.9 in local space makes the car less prone to rolling
	// in turns.
	float PositionY = -0.9f ;
	Vector3 v  = rigidbody.centerOfMass;
	v.y = PositionY;
	rigidbody.centerOfMass = v;
	// Values 1 to 4 pick a material pair. Scenes 6, 10, 14, 18 and 22 get the _N_ material and all
	// other scenes the _D_ one. Any other value leaves the body material unchanged.
	if(Slider.car_apply_texture == 1)
	if(Application.loadedLevel == 6 || Application.loadedLevel == 10 || Application.loadedLevel == 14 || Application.loadedLevel == 18 || Application.loadedLevel == 22)
	car_body.renderer.material = car1_N_texture ;
	else
	car_body.renderer.material = car1_D_texture ;
	else if(Slider.car_apply_texture == 2)
	if(Application.loadedLevel == 6 || Application.loadedLevel == 10 || Application.loadedLevel == 14 || Application.loadedLevel == 18 || Application.loadedLevel == 22)
	car_body.renderer.material = car2_N_texture ;
	else
	car_body.renderer.material = car2_D_texture ;
	else if(Slider.car_apply_texture == 3)
	if(Application.loadedLevel == 6 || Application.loadedLevel == 10 || Application.loadedLevel == 14 || Application.loadedLevel == 18 || Application.loadedLevel == 22)
	car_body.renderer.material = car3_N_texture ;
	else
	car_body.renderer.material = car3_D_texture ;
	else if(Slider.car_apply_texture == 4)
	if(Application.loadedLevel == 6 || Application.loadedLevel == 10 || Application.loadedLevel == 14 || Application.loadedLevel == 18 || Application.loadedLevel == 22)
	car_body.renderer.material = car4_N_texture ;
	else
	car_body.renderer.material = car4_D_texture ;
	}
	
	public virtual void FixedUpdate (){
	
	}

	
	// Update is called once per frame
	public virtual void Update (){
		// Handbrake must run after Controle so that its brake torque and zero motor torque replace
		// what Controle just set.
		Controle();
		Handbrake();
		Brakelight();
		// rpm / 60 * 360 is degrees per second. For example, 120 rpm gives 720 degrees per second,
		// or 14.4 degrees in a 0.02 s frame.
		wheel_FL_Trans.Rotate ( (wheel_FL.rpm / 60 * 360) * Time.deltaTime, 0, 0);
		wheel_FR_Trans.Rotate ( (wheel_FR.rpm / 60 * 360) * Time.deltaTime, 0, 0);
		wheel_RL1_Trans.Rotate ( (wheel_RL1.rpm / 60 * 360) * Time.deltaTime, 0, 0);
		wheel_RR1_Trans.Rotate ( (wheel_RR1.rpm / 60 * 360) * Time.deltaTime, 0, 0);
		Vector3 leftAngles = wheel_FL_Trans.localEulerAngles;
		leftAngles.y = wheel_FL.steerAngle - wheel_FL_Trans.localEulerAngles.z;
		wheel_FL_Trans.localEulerAngles = leftAngles;
		Vector3 rightAngles = wheel_FR_Trans.localEulerAngles;
		rightAngles.y = wheel_FR.steerAngle - wheel_FR_Trans.localEulerAngles.z;
		wheel_FR_Trans.localEulerAngles = rightAngles;
	}
	
		public virtual void Controle ()
		{
		// Circumference 2πr times rpm is distance per minute; multiplying by 60 and dividing by
		// 1000 turns a radius in metres into km/h. With r = 0.4 and rpm = 300: 2.513 × 300 × 60 /
		// 1000 ≈ 45.2, which rounds to 45. That is below topspeed 50, so torque is applied.
		// Reversing gives negative speeds.
		currentspeed = ((((2 * Mathf.PI) * wheel_RL1.radius) * wheel_RL1.rpm) * 60) / 1000;
		currentspeed = Mathf.Round(currentspeed);
		if ((currentspeed < topspeed) && (currentspeed > - maxreversespeed))
			{ 
				wheel_RL1.motorTorque = (maxtorque * TouchControl.moveCar);
				wheel_RR1.motorTorque = (maxtorque * TouchControl.moveCar);
			}
			else
			{
				wheel_RL1.motorTorque = 0;
				wheel_RR1.motorTorque = 0;
			}
// Mathf.Lerp clamps the factor to 0..1, so the steering lock falls from 35 degrees at rest to 15
// degrees at 30 units/s and above. At 15 units/s it is 25 degrees. The SteeringControl x value
// then scales the lock and sets its sign.
float speedfactor = ( rigidbody.velocity.magnitude / lowestSpeedAtspeed) ;
float currentsteerangle = Mathf.Lerp(lowspeedsteerangle, highspeedsteerangle, speedfactor) ;
currentsteerangle *= ((SteeringControl)joystickControl.GetComponent(typeof(SteeringControl))).x ;
			wheel_FL.steerAngle = currentsteerangle;
			wheel_FR.steerAngle = currentsteerangle;
			// With no throttle, the rear wheels get a light brake of deceleration so the car slows
			// to a stop.
			if (TouchControl.moveCar == 0)
			{
				wheel_RL1.brakeTorque = deceleration;
				wheel_RR1.brakeTorque = deceleration;
			}
			else
			{
				wheel_RL1.brakeTorque = 0;
				wheel_RR1.brakeTorque = 0;
			}
			}

		  public virtual void Brakelight ()
		  {
		// The brake light shows when input opposes the direction of travel, and the reverse light
		// when reversing under reverse input. Speed 0 falls through to idle. While braked, no
		// branch runs, so Handbrake's choice stays.
		if ((currentspeed>0) && (TouchControl.moveCar < 0) && (!braked)) 
			{
				backLight.renderer.material=brakelightmaterial;
				backLight_left.renderer.material=brakelightmaterial;
			} 
		 else if ((currentspeed < 0) && (TouchControl.moveCar > 0) && (!braked)) 
			{
				backLight.renderer.material=brakelightmaterial;
				backLight_left.renderer.material=brakelightmaterial;
			}
		else if ((currentspeed < 0) && (TouchControl.moveCar < 0) && (!braked)) 
			{
				backLight.renderer.material=reverselightmaterial;
				backLight_left.renderer.material=reverselightmaterial;
			}
		else if (!braked) 
			{
				backLight.renderer.material = idlelightmaterial;
				backLight_left.renderer.material = idlelightmaterial;
			}
		 }
		  public virtual void Handbrake ()
		  {
		if ((Input.GetButton("Jump")) || (TouchControl.handbrake))
			braked = true ;
			else
			braked = false ;
			if(braked) 
			{
				wheel_RL1.brakeTorque = maxBrakeTorque;
				wheel_RR1.brakeTorque = maxBrakeTorque;
				wheel_RL1.motorTorque = 0;
				wheel_RR1.motorTorque = 0;
				// currentspeed is already rounded, so this holds only at 0, and a stopped car
				// shows idle lights.
				if ((currentspeed < 1) && (currentspeed > - 1)) 
				{
					backLight.renderer.material=idlelightmaterial;
					backLight_left.renderer.material=idlelightmaterial;
				} 
				else 
				{
					backLight.renderer.material=brakelightmaterial;
					backLight_left.renderer.material=brakelightmaterial;
				}
			}
		  }
}
