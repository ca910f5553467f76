/*
 * Every frame starts a half-second iTween move of this object back to its starting local position.
 */
using UnityEngine;

public class tweeneffect : MonoBehaviour {
	private Vector3 startPos;
	void Start () {
		startPos = transform.localPosition;
	}
	
	void Update () {
	iTween.MoveTo(gameObject,iTween.Hash("position",startPos,"time",0.5,"isLocal",true,"easetype",iTween.EaseType.easeInOutExpo));
		
		}

	
}
