/*
 * Builds the stage-select screen: on start it shows the shared gold and fills a score board from
 * saved PlayerPrefs keys, and each handler loads a scene by name.
 */
using UnityEngine;

public class Main_Select_Scene : MonoBehaviour {
	public UILabel Gold_Show;

	public UILabel Label_Num_Character;
	public UILabel Label_Num_Character_Par;
	public UILabel Label_Num_Star;
	public UILabel Label_Num_Star_Par;
	public UILabel Label_Score;

	public int Num_Charater;
	public int Num_Star;
	public int Score;

	// Use this for initialization
	void Start ()
	{
		Gold_Show.text = GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Gold.ToString();
		Score_Board_Load();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void Back_Button()
	{
		Application.LoadLevel("Main");
	}
	
	void Go_Shop()
	{
		Application.LoadLevel("Main_Shop");
	}
	
	void Go_Basic()
	{
		Application.LoadLevel("Main_Ready");
	}
	
	void Go_Book()
	{
		Application.LoadLevel("Main_Book");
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

	void Go_Mission()
	{
		Application.LoadLevel("Main_Mission");
	}

	/// <summary>
	/// Counts add onto the fields' current values, so calling this twice would double them.
	/// </summary>
	void Score_Board_Load()
	{
		Score = PlayerPrefs.GetInt("Game_Score");
		Label_Score.text = Score.ToString();

		for(int i = 0; i< 16; i++)
		{
			// Counts only characters whose key is exactly 1.
			if(PlayerPrefs.GetInt("Game_Cube_Have_"+(i+1).ToString("000")) == 1)
			{
				Num_Charater = Num_Charater + 1;
			}
		}

		Label_Num_Character.text = Num_Charater.ToString();
		// Integer percent of 16 characters, e.g. 5 owned gives 500/16 = 31%.
		Label_Num_Character_Par.text = (Num_Charater * 100 / 16).ToString() + "%" ;

		for(int i = 0; i< 240; i++)
		{
			// Saved levels 2, 3 and 4 give 1, 2 and 3 stars; other values give none.
			if(PlayerPrefs.GetInt("Stage_Level"+(i+1).ToString("000")) == 2)
			{
				Num_Star = Num_Star + 1;
			}

			if(PlayerPrefs.GetInt("Stage_Level"+(i+1).ToString("000")) == 3)
			{
				Num_Star = Num_Star + 2;
			}

			if(PlayerPrefs.GetInt("Stage_Level"+(i+1).ToString("000")) == 4)
			{
				Num_Star = Num_Star + 3;
			}
		}
		Label_Num_Star.text = Num_Star.ToString();
		// 720 is 240 stages times 3 stars; e.g. 100 stars gives 10000/720 = 13%.
		Label_Num_Star_Par.text = (Num_Star * 100 / 720).ToString() + "%" ;
	}
}
