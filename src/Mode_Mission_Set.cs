/*
 * Shows the current mission of one stage set, read from a saved cursor, and on reaching the last
 * of 11 missions marks the set finished and saves an unlock flag for one character cube.
 */
using UnityEngine;

public class Mode_Mission_Set : MonoBehaviour {
	/// <summary>
	/// Forms the progress key, e.g. 3 gives "Stage_Set_003".
	/// </summary>
	public int Stage_Set;

	public int Mission_Cursor;
	public int Mission_Num_Setting;

	public UILabel Label_Mission;
	public UILabel Lavel_Mission;

	/// <summary>
	/// Mission and Mission_Num_Set are parallel arrays indexed by the cursor, 0 to 10.
	/// </summary>
	public string[] Mission = new string[11];

	public int[] Mission_Num_Set = new int[11];

	// Use this for initialization
	void Start () 
	{
		// The saved cursor is 11 once the last mission is reached; that mission stays shown.
		Mission_Cursor = Mathf.Min(PlayerPrefs.GetInt("Stage_Set_"+Stage_Set.ToString("000")), 10);
		
		Label_Mission.text = Mission[Mission_Cursor];
		Lavel_Mission.text = (Mission_Cursor + 1).ToString() + "级 ";
		
		Mission_Num_Setting = Mission_Num_Set[Mission_Cursor];
		
		// Saving 11 marks the set as done; the clamp on read keeps showing mission 10.
		if(Mission_Cursor == 10)
		{
			PlayerPrefs.SetInt("Stage_Set_"+Stage_Set.ToString("000"),Mission_Cursor+1);

			// Each set 1 to 10 unlocks one cube flag; other values of Stage_Set unlock nothing.
			if(Stage_Set == 1)
			{
				PlayerPrefs.SetInt("Cube_004_PlaySet",1);
			}
			
			if(Stage_Set == 2)
			{
				PlayerPrefs.SetInt("Cube_005_PlaySet",1);
			}
			
			if(Stage_Set == 3)
			{
				PlayerPrefs.SetInt("Cube_006_PlaySet",1);
			}
			
			if(Stage_Set == 4)
			{
				PlayerPrefs.SetInt("Cube_008_PlaySet",1);
			}
			
			if(Stage_Set == 5)
			{
				PlayerPrefs.SetInt("Cube_011_PlaySet",1);
			}
			
			if(Stage_Set == 6)
			{
				PlayerPrefs.SetInt("Cube_014_PlaySet",1);
			}
			
			if(Stage_Set == 7)
			{
				PlayerPrefs.SetInt("Cube_015_PlaySet",1);
			}
			
			if(Stage_Set == 8)
			{
				PlayerPrefs.SetInt("Cube_007_PlaySet",1);
			}
			
			if(Stage_Set == 9)
			{
				PlayerPrefs.SetInt("Cube_005_PlaySet",1);
			}
			
			if(Stage_Set == 10)
			{
				PlayerPrefs.SetInt("Cube_012_PlaySet",1);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
