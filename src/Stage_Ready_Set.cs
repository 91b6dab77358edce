/*
 * Shows the mission chosen on the stage screen by reading its values back from the GameStateSet
 * object, and lets the player toggle six paid items before starting. Each item button charges its
 * price when the item is off and gold suffices, and refunds the same price when it is on. Update
 * redraws gold every frame, so the buttons need not touch that label. Go_Game calls Save_Data_Set
 * on GameStateSet before loading the game scene.
 */
using UnityEngine;

public class Stage_Ready_Set : MonoBehaviour 
{
	private GameStateSet Gss;

	public int Mission_Type;
	public int Mission_Cube_Count;
	public int GameType;
	
	public UILabel Gold;

	public int Cube_001;
	public int Cube_002;
	public int Cube_003;
	public int Cube_004;

	public UISprite Cube_Set_001;
	public UISprite Cube_Set_002;
	public UISprite Cube_Set_003;
	public UISprite Cube_Set_004;
	public UILabel Cube_Des_Count;
	
	public UISprite[] Item_Check = new UISprite[6];

	void Start ()
	{
		Gss = GameObject.Find("GameStateSet").GetComponent<GameStateSet>();
		Stage_Ready_Load();
		Item_Check_Load();
	}

	void Update ()
	{
		Gold.text = Gss.Gold.ToString();
	}

	void Stage_Ready_Load()
	{
		Mission_Type			= GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Mission_Type;
		Mission_Cube_Count		= GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Mission_Cube_Count;
		GameType				= GameObject.Find("GameStateSet").GetComponent<GameStateSet>().GameType;

		Cube_001				= GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Cube_001;
		Cube_002				= GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Cube_002;
		Cube_003				= GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Cube_003;
		Cube_004				= GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Cube_004;

		// Cube numbers are offset by one for sprite names, e.g. Cube_001 0 gives "char_001".
		Cube_Set_001.spriteName = "char_"+(Cube_001+1).ToString("000");
		Cube_Set_002.spriteName = "char_"+(Cube_002+1).ToString("000");

		// The third and fourth cube sprites are set only when GameType is at least 3 or 4.
		// Otherwise they keep their scene sprite.
		if(GameType >= 3) {Cube_Set_003.spriteName = "char_"+(Cube_003+1).ToString("000");}
		if(GameType >= 4) {Cube_Set_004.spriteName = "char_"+(Cube_004+1).ToString("000");}

		Cube_Des_Count.text = Mission_Cube_Count.ToString();
	}

	/// <summary>
	/// An item value other than 0 or 1 leaves its checkbox sprite unchanged.
	/// </summary>
	void Item_Check_Load()
	{
		for( int i=0; i<6; i++ )
		{
			if(Gss.Item[i] == 0)
			{
				Item_Check[i].spriteName = "radio_off";
			}
			else if(Gss.Item[i] == 1)
			{
				Item_Check[i].spriteName = "radio_on";
			}
		}
	}

	/// <summary>
	/// Costs 1500. For example, with 2500 gold one press leaves 1000 and turns the item on, and a
	/// second press refunds back to 2500. With less than 1500, nothing changes.
	/// </summary>
	void Item_001_Button()
	{
		if(Gss.Item[0] == 0)
		{
			if(Gss.Gold >= 1500)
			{
				Gss.Gold			-= 1500;

				Gss.Item[0] = 1;
				Item_Check[0].spriteName = "radio_on";
			}
		}
		else if(Gss.Item[0] == 1)
		{
			Gss.Gold			+= 1500;
			Gss.Item[0] = 0;
			Item_Check[0].spriteName = "radio_off";
		}
	}
	
	
	/// <summary>
	/// Same toggle as the first item, at 1000.
	/// </summary>
	void Item_002_Button()
	{
		if(Gss.Item[1] == 0)
		{
			if(Gss.Gold >= 1000)
			{
				Gss.Gold			-= 1000;

				Gss.Item[1] = 1;
				Item_Check[1].spriteName = "radio_on";
			}
		}
		else if(Gss.Item[1] == 1)
		{
			Gss.Gold			+= 1000;
			Gss.Item[1] = 0;
			Item_Check[1].spriteName = "radio_off";
		}
	}
	
	/// <summary>
	/// Same toggle, at 1000.
	/// </summary>
	void Item_003_Button()
	{
		if(Gss.Item[2] == 0)
		{
			if(Gss.Gold >= 1000)
			{
				Gss.Gold			-= 1000;

				Gss.Item[2] = 1;
				Item_Check[2].spriteName = "radio_on";
			}
		}
		else if(Gss.Item[2] == 1)
		{
			Gss.Gold			+= 1000;
			Gss.Item[2] = 0;
			Item_Check[2].spriteName = "radio_off";
		}
		
	}
	
	
	/// <summary>
	/// Same toggle, at 2000.
	/// </summary>
	void Item_004_Button()
	{
		if(Gss.Item[3] == 0)
		{
			if(Gss.Gold >= 2000)
			{
				Gss.Gold			-= 2000;

				Gss.Item[3] = 1;
				Item_Check[3].spriteName = "radio_on";
			}
		}
		else if(Gss.Item[3] == 1)
		{
			Gss.Gold			+= 2000;
			Gss.Item[3] = 0;
			Item_Check[3].spriteName = "radio_off";
		}
	}
	
	/// <summary>
	/// Same toggle, at 3000.
	/// </summary>
	void Item_005_Button()
	{
		if(Gss.Item[4] == 0)
		{
			if(Gss.Gold >= 3000)
			{
				Gss.Gold			-= 3000;

				Gss.Item[4] = 1;
				Item_Check[4].spriteName = "radio_on";
			}
		}
		else if(Gss.Item[4] == 1)
		{
			Gss.Gold			+= 3000;
			Gss.Item[4] = 0;
			Item_Check[4].spriteName = "radio_off";
		}
	}
	
	
	/// <summary>
	/// Same toggle, at 8000. An item in any state other than 0 or 1 ignores the press.
	/// </summary>
	void Item_006_Button()
	{
		if(Gss.Item[5] == 0)
		{
			if(Gss.Gold >= 8000)
			{
				Gss.Gold			-= 8000;

				Gss.Item[5] = 1;
				Item_Check[5].spriteName = "radio_on";
			}
		}
		else if(Gss.Item[5] == 1)
		{
			Gss.Gold			+= 8000;
			Gss.Item[5] = 0;
			Item_Check[5].spriteName = "radio_off";
		}
	}


	void Back_Button()
	{
		Application.LoadLevel("Main_Select");	
	}

	/// <summary>
	/// Save_Data_Set runs before the scene change, while Gss still refers to the live object.
	/// </summary>
	void Go_Game()
	{
		Gss.Save_Data_Set();
		Application.LoadLevel("Main_Game");		
	}

	void Go_Shop()
	{
		Application.LoadLevel("Main_Shop");		
	}
}
