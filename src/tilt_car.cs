/*
 * Reads device tilt each frame, pushes tilts past 0.5 a little toward full lock, then scales the
 * result by five.
 */
using UnityEngine;

public class tilt_car : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
		
		float moveHorizontal;
		var xMove = Input.acceleration.x;
		if(xMove < -0.5f && xMove < 0) {
			xMove = Mathf.Lerp(xMove, -1f, Time.deltaTime / 6); //так резко повернуть нельзя
		}else if(xMove > 0.5f ) {
			xMove = Mathf.Lerp(xMove, 1f, Time.deltaTime / 6);
		}
		
		moveHorizontal = xMove*5;
		
	}
}
