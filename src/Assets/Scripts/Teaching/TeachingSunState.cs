/*
 * States for TeachingSun's machine. Each is a lazily created singleton, so fields such as
 * playstate and enterTime hold one value shared by every sun. Track drops the sun 20 units behind
 * the camera, sends it forward at topSpeedX + 13 plus addSpeedX, and switches animation and plays
 * a sound when it passes the car. Nothing parks it at z -150 with no z velocity. Covered stops it,
 * hides its child and returns to Nothing after 5 s. Win sends it off, loops a laugh and sets the
 * game-over flag after 2 s. Racing places it 2 units behind the car.
 */
using UnityEngine;

public class TeachingSun_TrackState: State<TeachingSun> {
	
	private static TeachingSun_TrackState instance;
	private bool playstate = false;
	
	public static TeachingSun_TrackState Instance()
    {
        if (instance == null)
        {
            instance = new TeachingSun_TrackState();
        }

        return instance;
    }
    public override void  Enter(TeachingSun Entity)
    {
		playstate = false;
		Vector3 vec3Temp = Entity.transform.position;
		vec3Temp.z = Camera.main.transform.position.z - 20f;
		Entity.transform.position = vec3Temp;
		
		vec3Temp = Entity.transform.rigidbody.velocity;
    	vec3Temp.z = MyValues.topSpeedX + 13f;
		vec3Temp.z += MyValues.addSpeedX;
		Entity.transform.rigidbody.velocity = vec3Temp;
	}   
    public override void  Execute(TeachingSun Entity)
    {
		
		GameObject car = GameObject.FindWithTag("Player");
		float sum = car.transform.position.z - Entity.transform.position.z;
		// A negative difference means the sun is ahead of the car on z. playstate lets the sound
		// play once per overtaking and is cleared when the car gets back in front.
		if( sum < 0 )
		{
			if( GameObject.FindWithTag("SingleAudio") )
			{
				AudioSingle script = GameObject.FindWithTag("SingleAudio").GetComponent<AudioSingle>();
                if (!playstate)
				{	
                    playstate = true; 
					script.PlayOneShot(0);
				}
			}
			Entity.loopframe(Entity.winFrames);
		}else
		{
			playstate = false;
			Entity.loopframe(Entity.normalFrames);
		}
	}   
    public override void  Exit(TeachingSun Entity)
    {
		
	}
}

public class TeachingSun_RacingState: State<TeachingSun> {
	
	private Vector3 tempVec3;
	
	private static TeachingSun_RacingState instance;
	
	public static TeachingSun_RacingState Instance()
    {
        if (instance == null)
        {
            instance = new TeachingSun_RacingState();
        }

        return instance;
    }
    public override void  Enter(TeachingSun Entity)
    {
		
		tempVec3 = Entity.transform.position;
		
		GameObject car = GameObject.FindWithTag("Player");
    	tempVec3.z = car.transform.position.z - 2f;
		Entity.transform.position = tempVec3;
		
		tempVec3 = Entity.transform.rigidbody.velocity;
    	tempVec3.z = MyValues.topSpeedX + 3f;
		tempVec3.z += MyValues.addSpeedX;
		Entity.transform.rigidbody.velocity = tempVec3;
	}   
    public override void  Execute(TeachingSun Entity)
    {
	}   
    public override void  Exit(TeachingSun Entity)
    {	
		
	}
}

public class TeachingSun_NothingState: State<TeachingSun> {
	
	private static TeachingSun_NothingState instance;
	
	public static TeachingSun_NothingState Instance()
    {
        if (instance == null)
        {
            instance = new TeachingSun_NothingState();
        }

        return instance;
    }
    public override void  Enter(TeachingSun Entity)
    {
		Vector3 tempVec3 = Entity.transform.position;
    	tempVec3.z = -150f;
		Entity.transform.position = tempVec3;
	}   
    public override void  Execute(TeachingSun Entity)
    {
		
		Vector3 tempVec3 = Entity.transform.position;
		
		// Zeroing the z velocity every frame keeps the parked sun from drifting away from z -150.
		tempVec3 = Entity.transform.rigidbody.velocity;
    	tempVec3.z = 0f;
		Entity.transform.rigidbody.velocity = tempVec3;
	}   
    public override void  Exit(TeachingSun Entity)
    {	
		
	}
}


public class TeachingSun_Covered_State : State<TeachingSun> {

    private static TeachingSun_Covered_State instance;
	
	private float enterTime = 0f;
	
	public static TeachingSun_Covered_State Instance()
    {
        if (instance == null)
        {
            instance = new TeachingSun_Covered_State();
        }

        return instance;
    }
    public override void  Enter(TeachingSun Entity)
    {
		// The sun's z velocity becomes zero (topSpeedX times 0). Its child's renderer and its
		// first grandchild's collider stay disabled until Exit re-enables them.
		TempValue.bossCovered = true;
		AudioSingle script = GameObject.FindWithTag("SingleAudio").GetComponent<AudioSingle>();
		script.PlayOneShot(1);
		
		
		TempValue.blockSunTimes++;
		
		enterTime = Time.time;
		
		Vector3 vec3 = Entity.transform.rigidbody.velocity;
    	vec3.z = MyValues.topSpeedX * 0f;
		Entity.transform.rigidbody.velocity = vec3;
		
		Entity.childObject.gameObject.renderer.enabled = false;
		Entity.childObject.transform.GetChild(0).collider.enabled = false;
		
	    
	}   
    public override void  Execute(TeachingSun Entity)
    {
		
		Entity.loopframe();
		
		// Leaving after 5 seconds runs Exit, which clears bossCovered and shows the child again.
		if(Time.time - enterTime > 5)
		Entity.GetFSM().ChangeState(TeachingSun_NothingState.Instance());
    
	}   
    public override void  Exit(TeachingSun Entity)
    {	
		
		TempValue.bossCovered = false;
    	Entity.childObject.gameObject.renderer.enabled = true;
		Entity.childObject.transform.GetChild(0).collider.enabled = true;
	}
}

public class TeachingSun_Win_State : State<TeachingSun> {

    private static TeachingSun_Win_State instance;
	
	private float enterTime = 0f;
	private Vector3 tempVec3;
	
	public static TeachingSun_Win_State Instance()
    {
        if (instance == null)
        {
            instance = new TeachingSun_Win_State();
        }

        return instance;
    }
    public override void  Enter(TeachingSun Entity)
    {
		Audio script = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		script.PlayLoop((int)sound_type.sun_laugh);
		
		enterTime = Time.time;
		
		tempVec3 = Entity.transform.rigidbody.velocity;
    	tempVec3.z = 30f;
		Entity.transform.rigidbody.velocity = tempVec3;
	}   
    public override void  Execute(TeachingSun Entity)
    {
		Entity.loopframe(Entity.winFrames);
		
		// Every frame past 2 seconds sets gameover again; this state never changes state on its
		// own.
		if(Time.time - enterTime > 2)
			
					TempValue.gameover = true;
		
	}   
    public override void  Exit(TeachingSun Entity)
    {		
		// Stops the laugh loop started in Enter.
		Audio script = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		script.StopLoop((int)sound_type.sun_laugh);
	}
}
