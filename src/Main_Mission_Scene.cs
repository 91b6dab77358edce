/*
 * Shows the gold held by the shared GameStateSet object once on start, and loads a scene by name
 * for each navigation handler.
 */
using UnityEngine;

public class Main_Mission_Scene : MonoBehaviour {
	public UILabel Gold_Show;

	// Use this for initialization
	void Start () 
	{
		// Requires an object named GameStateSet with that component in the scene, or this throws.
		Gold_Show.text = GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Gold.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void Back_Button()
	{
		Application.LoadLevel("Main_Select");
	}

	void Go_Shop()
	{
		Application.LoadLevel("Main_Shop");
	}

	void Go_Basic()
	{
		Application.LoadLevel("Main_Ready");
	}

	void Go_Stage_001()
	{
		Application.LoadLevel("Main_Stage_001");
	}

	void Go_Stage_002()
	{
		Application.LoadLevel("Main_Stage_002");
	}

	void Go_Stage_003()
	{
		Application.LoadLevel("Main_Stage_003");
	}

	void Go_Stage_004()
	{
		Application.LoadLevel("Main_Stage_004");
	}
}
