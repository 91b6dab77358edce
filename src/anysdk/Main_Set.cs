using UnityEngine;
using anysdk;

namespace anysdk
{
/// <summary>
/// Menu button handlers: one loads Main_Select, and the others hand off to MiguSDKBilling.
/// </summary>
public class Main_Set : MonoBehaviour {

// Use this for initialization
void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void Stage_Select_Set()
	{
		Application.LoadLevel("Main_Select");
	}
		
	void AboutUs()
	{
		MiguSDKBilling.instance.ShowAboutUs();
	}
		
	void MoreGames()
	{
		MiguSDKBilling.instance.ShowMoreGames();
	}

	void WannaQuit()
	{
		MiguSDKBilling.instance.ExitWithUI();
	}
	}
}
