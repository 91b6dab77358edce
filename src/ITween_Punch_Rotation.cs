using UnityEngine;

public class ITween_Punch_Rotation : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// A new one-second punch of 10 degrees about z is started every frame.
		iTween.PunchRotation(gameObject, new Vector3(0,0,10),1);
	}
}
