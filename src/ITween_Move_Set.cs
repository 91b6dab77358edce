using UnityEngine;

/// <summary>
/// Fly-in: the object starts 1000 units above its placed position and moves back down to it over 2
/// seconds.
/// </summary>
public class ITween_Move_Set : MonoBehaviour {
    public Vector3 Move_Target;
	// Use this for initialization
	void Start () {
	  Move_Target = gameObject.transform.position;
        gameObject.transform.position += new Vector3(0,1000,0);
        iTween.MoveTo(gameObject, Move_Target, 2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
