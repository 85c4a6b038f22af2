/*
 * Drives a sprite that chases the Player-tagged car, rides alongside it for five seconds, then
 * flies off upward. foeState selects the behaviour each frame: 0 chase, 1 stay with the car, 2 fly
 * out. Speeds are scaled from the car's rigidbody z velocity, and the object destroys itself once
 * it is far enough above the background camera.
 */
using UnityEngine;

public class NightWizard : SpriteAnim {
	private GameObject car;
	private float trackStep;
	private int foeState;
	
	private float starTime;
	
	// Use this for initialization
	void Start () {
		foeState = 0;		
		starTime = -1;

		car = GameObject.FindWithTag("Player");		
		// Starting at twice the car's forward speed lets it close in; while still out of range it
		// switches to 1.5 times.
		trackStep = car.rigidbody.velocity.z*2;

		base.Start();
	}
	
	// Update is called once per frame
	void Update () {
		base.Update();
		
		//move
		switch(foeState){ 
		case 0:	
			AddActionMoveToCar();
			break;
		case 1:
			AddActionWithCar();
			break;
		case 2:
			AddActionFlyOut();
			break;
		default:
			break;
		}
		DestroySelf();
	}
	
	void AddActionMoveToCar(){
		Vector3 travel = car.transform.position - transform.position;
		travel = travel.normalized * trackStep * Time.deltaTime;
		Vector3 p = transform.position;
		p += travel;
		transform.position = p;
		// Within 5 units the start time is recorded once and the state becomes 1; starTime of -1
		// marks not yet started.
		if(Vector3.Distance(car.transform.position,transform.position)<5){
			if(starTime==-1){
				starTime = Time.time;
				foeState = 1;
			}
		}else{
			trackStep = car.rigidbody.velocity.z*1.5f;
		}
	}
	void AddActionWithCar(){
		trackStep = car.rigidbody.velocity.z*1.1f;
		Vector3 travel = car.transform.position - transform.position;
		travel = travel.normalized * trackStep * Time.deltaTime;
		Vector3 p = transform.position;
		p += travel;
		transform.position = p;
		// Keeps the sprite between 3 and 5.1 units from the car, nudging it back and up when too
		// close, or forward and up when too far.
		if(Vector3.Distance(car.transform.position,transform.position)<3){
			p = transform.position;
			p.z -= 0.05f;
			p.y += 0.05f;
			transform.position = p;
		}
		if(Vector3.Distance(car.transform.position,transform.position)>5.1f){
			p = transform.position;
			p.y += 0.05f;
			p.z += 0.05f;
			transform.position = p;
		}
		// Five seconds after first reaching the car, it switches to flying out.
		if(starTime!=-1 && Time.time-starTime>=5){
			foeState = 2;
		}
	}
	void AddActionFlyOut(){
		Vector3 p = transform.position;
		p.z += 0.5f;
		p.y += 0.15f;
		transform.position = p;
	}
	
	void DestroySelf(){
		// Removal is tested on height, since flying out raises y every frame.
		if(transform.position.y-backGroundCamera.transform.position.y > destroyDis){
			Destroy(this.gameObject);
		}
	}
}
