/*
 * Moves a car rigidbody forward at a set speed and sideways from device tilt, spinning the wheels
 * and banking the body; the position is copied into the static thisPosition each physics step.
 */
using UnityEngine;

public class test1 : MonoBehaviour {
	
	public GameObject car;
	public static float isDoubleSpeed = 1;
	public GameObject Plusten;
	public float turnSpeed;
	public float carSpeed;
	public float tilt;
	public float[] limits;
	public Transform carBody;
	public Transform[] wheelObjs;
	public float wheelSpeed;
	 public static Vector3 thisPosition;
	private Transform thisTrans;
	private float brakeSpeed = 1f;
	
	
	
	void Start () {
		thisTrans = transform;
	}
	


	void FixedUpdate () {
		thisPosition = thisTrans.position;
		
		
		foreach (Transform theWheel in wheelObjs) {
			theWheel.Rotate(wheelSpeed * Time.deltaTime, 0, 0);
		}
		float moveHorizontal;
		var xMove = Input.acceleration.x;
		if(xMove < -0.5f && xMove < 0) {
			// Tilts stronger than 0.5 are nudged slightly toward full lock; with deltaTime 0.02
			// the step is 0.0033 of the gap, so -0.8 becomes about -0.8007.
			xMove = Mathf.Lerp(xMove, -1f, Time.deltaTime / 6); //так резко повернуть нельзя
		}else if(xMove > 0.5f ) {
			xMove = Mathf.Lerp(xMove, 1f, Time.deltaTime / 6);
		}
		
		moveHorizontal = xMove*5;
		Vector3 movement =new Vector3(moveHorizontal,0,carSpeed*isDoubleSpeed/brakeSpeed);
		rigidbody.velocity = movement * turnSpeed;
		// Clamps sideways position between limits[0] and limits[1] and pins height to 0.
		rigidbody.position = new Vector3(Mathf.Clamp(rigidbody.position.x, limits[0], limits[1]),0,rigidbody.position.z);
		rigidbody.rotation = Quaternion.Euler(0.0f,rigidbody.velocity.x*tilt,0.0f);
		carBody.rotation = Quaternion.Euler(				0.0f,rigidbody.velocity.x*tilt,-rigidbody.velocity.x*tilt/2);
		
		
		
		
		
	}
 
}
