/*
 * Drives the pre-game setup screen: it reads the shared GameStateSet, lets the player fill three
 * character slots and toggle six paid items, and starts the game. Start empties the slots and
 * loads state, Update redraws gold and slot sprites every frame from Gss, and the button handlers
 * change Gss. Gold and item flags live only in Gss here, so spending is undone on refund but not
 * persisted by this class.
 */
using UnityEngine;

public class Main_Ready_Set : MonoBehaviour {
	/// <summary>
	/// Cached in Start; every handler and Update depend on it, so none may run before Start.
	/// </summary>
	GameStateSet Gss;

	public int Mission_Type;
	public int Mission_Cube_Count;
	public int GameType;

	public UIGrid Character_Grid;	
	public UILabel Gold;

	public UISprite Cube_Set_001;
	public UISprite Cube_Set_002;
	public UISprite Cube_Set_003;
	public UISprite Cube_Set_004;
	public UILabel Cube_Des_Count;

	public UISprite[] Item_Check = new UISprite[6];
	public GameObject[] Game_Character_Item = new GameObject[16];
	// Use this for initialization
	
	void Start () 
    {
		Gss = GameObject.Find("GameStateSet").GetComponent<GameStateSet>();
		// -1 marks an empty slot; Select_Character fills only slots holding -1.
		Gss.Cube_001 = -1;
		Gss.Cube_002 = -1;
		Gss.Cube_003 = -1;

		Stage_Ready_Load();
		Item_Check_Load();
		MyCharacter_Load();
	}
	

	void Update ()
	{
		Gold.text = Gss.Gold.ToString();

		if(Gss.Cube_001 >= 0)
		{
			// A slot value n shows sprite "char_" plus n+1 padded to three digits, e.g. 0 gives
			// "char_001" and 11 gives "char_012".
			Cube_Set_001.spriteName = "char_" + (Gss.Cube_001 + 1).ToString("000") ;
		}
		else
		{
			Cube_Set_001.spriteName = "bg_star_count";
		}

		if(Gss.Cube_002 >= 0)
		{
			Cube_Set_002.spriteName = "char_" + (Gss.Cube_002 + 1).ToString("000") ;
		}
		else
		{
			Cube_Set_002.spriteName = "bg_star_count";
		}

		if(Gss.Cube_003 >= 0)
		{
			Cube_Set_003.spriteName = "char_" + (Gss.Cube_003 + 1).ToString("000") ;
		}
		else
		{
			Cube_Set_003.spriteName = "bg_star_count";
		}
	}

	void MyCharacter_Load()
	{
		// Starts at 3 so the first three characters are always kept; an unset ownership key reads
		// as 0 and destroys that entry.
		for(int i = 3; i<16; i++)
		{
			if(PlayerPrefs.GetInt("Game_Cube_Have_"+(i+1).ToString("000")) == 0)
			{
				Destroy(Game_Character_Item[i]);
				// Tells the grid to lay out its remaining children again so no gap is left where
				// an entry was destroyed.
				Character_Grid.repositionNow = true;
			}
		}
	}

	void Stage_Ready_Load()
	{
		Mission_Type = GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Mission_Type;
		Mission_Cube_Count = GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Mission_Cube_Count;
		GameType = GameObject.Find("GameStateSet").GetComponent<GameStateSet>().GameType;
	}

	void Item_Check_Load()
	{
		// Only 0 and 1 are mapped; any other value leaves the sprite as it was.
		for(int i = 0; i< 6; i++)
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
	/// Toggles item 1: buying needs at least 1500 gold and does nothing otherwise, and turning it
	/// off refunds the full price. The other five item handlers follow the same pattern with prices
	/// 1000, 1000, 2000, 3000 and 8000.
	/// </summary>
	void Item_001_Button()
	{
		if(Gss.Item[0] == 0)
		{
			if(Gss.Gold >= 1500)
			{
				Gss.Gold = Gss.Gold - 1500;
				Gss.Item[0] = 1;
				Item_Check[0].spriteName = "radio_on";

			}
		}
		else if(Gss.Item[0] == 1)
		{
			Gss.Gold = Gss.Gold + 1500;
			Gss.Item[0] = 0;
			Item_Check[0].spriteName = "radio_off";
		}
	}

	// 아이템 _ 002 버튼
	void Item_002_Button()
	{
		if(Gss.Item[1] == 0)
		{
			if(Gss.Gold >= 1000)
			{
				Gss.Gold = Gss.Gold - 1000;
				Gss.Item[1] = 1;
				Item_Check[1].spriteName = "radio_on";
				
			}
		}
		else if(Gss.Item[1] == 1)
		{
			Gss.Gold = Gss.Gold + 1000;
			Gss.Item[1] = 0;
			Item_Check[1].spriteName = "radio_off";
		}
	}

	// 아이템 _ 003 버튼
	void Item_003_Button()
	{
		if(Gss.Item[2] == 0)
		{
			if(Gss.Gold >= 1000)
			{
				Gss.Gold = Gss.Gold - 1000;
				Gss.Item[2] = 1;
				Item_Check[2].spriteName = "radio_on";
				
			}
		}
		else if(Gss.Item[2] == 1)
		{
			Gss.Gold = Gss.Gold + 1000;
			Gss.Item[2] = 0;
			Item_Check[2].spriteName = "radio_off";
		}
	}

	// 아이템 _ 004 버튼
	void Item_004_Button()
	{
		if(Gss.Item[3] == 0)
		{
			if(Gss.Gold >= 2000)
			{
				Gss.Gold = Gss.Gold - 2000;
				Gss.Item[3] = 1;
				Item_Check[3].spriteName = "radio_on";
				
			}
		}
		else if(Gss.Item[3] == 1)
		{
			Gss.Gold = Gss.Gold + 2000;
			Gss.Item[3] = 0;
			Item_Check[3].spriteName = "radio_off";
		}
	}

	// 아이템 _ 005 버튼
	void Item_005_Button()
	{
		if(Gss.Item[4] == 0)
		{
			if(Gss.Gold >= 3000)
			{
				Gss.Gold = Gss.Gold - 3000;
				Gss.Item[4] = 1;
				Item_Check[4].spriteName = "radio_on";
				
			}
		}
		else if(Gss.Item[4] == 1)
		{
			Gss.Gold = Gss.Gold + 3000;
			Gss.Item[4] = 0;
			Item_Check[4].spriteName = "radio_off";
		}
	}

	// 아이템 _ 006 버튼
	void Item_006_Button()
	{
		if(Gss.Item[5] == 0)
		{
			if(Gss.Gold >= 8000)
			{
				Gss.Gold = Gss.Gold - 8000;
				Gss.Item[5] = 1;
				Item_Check[5].spriteName = "radio_on";
				
			}
		}
		else if(Gss.Item[5] == 1)
		{
			Gss.Gold = Gss.Gold + 8000;
			Gss.Item[5] = 0;
			Item_Check[5].spriteName = "radio_off";
		}
	}

	/// <summary>
	/// Ignores a character already in any slot, then fills the first empty slot in order 1, 2, 3;
	/// with all three full nothing changes. Arg is the 0-based index shown by the slot sprite as
	/// Arg+1.
	/// </summary>
	void Select_Character(int Arg)
	{
		if(Gss.Cube_001 != Arg)
		{
			if(Gss.Cube_002 != Arg)
			{
				if(Gss.Cube_003 != Arg)
				{
					if(Gss.Cube_001 == -1)
					{
						Gss.Cube_001 = Arg;
					}
					else if(Gss.Cube_002 == -1)
					{
						Gss.Cube_002 = Arg;
					}
					else if(Gss.Cube_003 == -1)
					{
						Gss.Cube_003 = Arg;
					}
				}
			}
		}
	}

	/// <summary>
	/// Arg is the slot number 1 to 3; any other value clears nothing.
	/// </summary>
	void Select_Character_Off(int Arg)
	{
		if(Arg == 1)
		{
			Gss.Cube_001 = -1;
		}

		if(Arg == 2)
		{
			Gss.Cube_002 = -1;
		}

		if(Arg == 3)
		{
			Gss.Cube_003 = -1;
		}
	}

	/// <summary>
	/// Loads the game only when all three slots are filled, after setting the mode values the next
	/// scene reads from Gss.
	/// </summary>
	void Go_Game()
	{
		if(Gss.Cube_001 != -1)
		{
			if(Gss.Cube_002 != -1)
			{
				if(Gss.Cube_003 != -1)
				{
					Gss.Mission_Type = 0;
					Gss.GameType = 3;
					Application.LoadLevel("Main_Game");
				}
			}
		}
	}

	void Back_Button()
	{
		Application.LoadLevel("Main_Select");
	}

	void Go_Shop()
	{
		Application.LoadLevel("Main_Shop");
	}
}
