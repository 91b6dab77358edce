/*
 * Shows a stage-select screen of 60 stages, split over five panels of 12, for the block of stages
 * picked by Stage_Mode_Level. Start first reads each stage's saved mode from PlayerPrefs into
 * Stage_Mode and counts stars, then paints every slot, refreshes the two star-threshold rewards,
 * and slides the first playable stage's panel into view. Stage_Mode is shared state for all of
 * this: 0 is locked, 1 is open with no stars, and 2 to 4 mean one to three stars. Stage_Run copies
 * the chosen stage's mission arrays into the GameStateSet object before loading the ready scene.
 */
using UnityEngine;

public class Stage_001_Set : MonoBehaviour 
{
	/// <summary>
	/// Index 0..4 of the panel now shown at Panel_Pos[0]; kept in that range by Panel_Left and
	/// Panel_Right.
	/// </summary>
	private int Panel_Station;

	public UILabel Label_Star;
	/// <summary>
	/// Sum of stars over the 60 loaded stages, so at most 180; both reward checks compare against
	/// it.
	/// </summary>
	public int StarCount; 

	public UILabel 		Coin_Show;

	/// <summary>
	/// Selects which block of 60 stages is shown, and feeds both the PlayerPrefs keys and
	/// Stage_Curser.
	/// </summary>
	public int Stage_Mode_Level;
	public int Mission_Thema;

	public string Stage_CurSor;

	public int 			Reward_Cube_001_Count;
	public int 			Reward_Cube_002_Count;
	public int 			Reward_Cube_001_Type;
	public int 			Reward_Cube_002_Type;

	public UISprite 	Reward_Cube_001_Sprite;
	public UISprite 	Reward_Cube_002_Sprite;
	public UILabel 		UILabel_Reward_Count_001;
	public UILabel 		UILabel_Reward_Count_002;
	public GameObject 	Reward_Panel;

	//-- Stage Lable --//
	public UILabel[] Stage_Label = new UILabel[60];
	public UISprite[] Stage_Back = new UISprite[60];
	public GameObject[] Lock = new GameObject[60];
	public UISprite[] Star_Set = new UISprite[60];	
	
	public int[] Stage_Mode 			= new int[60];
	
	public GameObject[] Panel 		= new GameObject[5];
	public GameObject[] Panel_Pos 	= new GameObject[2];

	public int[] Mission_Cube_Count_Stage_set = new int[60];
	public int[] Mission_Cube_Cube_001 = new int[60];
	public int[] Mission_Cube_Cube_002 = new int[60];
	public int[] Mission_Cube_Cube_003 = new int[60];
	public int[] Mission_Cube_Cube_004 = new int[60];
	
	public GameObject[] Label_Set_Reward = new GameObject[6];

	/// <summary>
	/// Load_Set must run first, because it fills Stage_Mode, StarCount and the widget arrays that
	/// the later calls read.
	/// </summary>
	void Start () 
	{
		Load_Set();
		Load_Stage_Set();

		Reward_Load_Data();

		Coin_Show.text = GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Gold.ToString();
		Reward_Panel.SetActive(false);

		Panel_Load_Set();
	}
	
	void Update () 
	{
	}

	void Reward_Panel_On()
	{
		Reward_Panel.SetActive(true);
	}

	void Reward_Panel_Off()
	{
		Reward_Panel.SetActive(false);
	}

	/// <summary>
	/// Sets the ownership flag only once the star threshold is met, then redraws the reward labels;
	/// pressing again just writes 1 again.
	/// </summary>
	void Reward_Cube_001_Get()
	{
		if(StarCount >= 	Reward_Cube_001_Count)
		{
			PlayerPrefs.SetInt ("Game_Cube_Have_"+Reward_Cube_001_Type.ToString("000"), 1);
			
			Reward_Load_Data();
		}
	}
	
	void Reward_Cube_002_Get()
	{
		if(StarCount >= 	Reward_Cube_002_Count)
		{
			PlayerPrefs.SetInt ("Game_Cube_Have_"+Reward_Cube_002_Type.ToString("000"), 1);
			Reward_Load_Data();
		}
	}

	/// <summary>
	/// Arg is the 1-based slot number, so it must be 1..60. A locked slot (mode 0) only logs Arg
	/// and stays on this screen.
	/// </summary>
	void Stage_Run(int Arg)
	{
		if(Stage_Mode[Arg-1] > 0)
		{
			GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Mission_Stage	= Application.loadedLevelName;
			GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Mission_Type	= 1;  

			GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Mission_Cube_Count = Mission_Cube_Count_Stage_set[Arg-1] ; 
			
			GameObject.Find("GameStateSet").GetComponent<GameStateSet>().GameType	= Mission_Thema;
			
			GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Cube_001 = Mission_Cube_Cube_001[Arg-1];
			GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Cube_002= Mission_Cube_Cube_002[Arg-1];
			GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Cube_003= Mission_Cube_Cube_003[Arg-1];
			GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Cube_004= Mission_Cube_Cube_004[Arg-1];

			// Turns the slot into a global stage number, e.g. Arg 5 with Stage_Mode_Level 1 gives
			// 5 + 60 = 65.
			GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Stage_Curser =  Arg + (Stage_Mode_Level*60);

			Application.LoadLevel("Main_Stage_Ready");
		}
		Debug.Log (Arg.ToString());
	}

	/// <summary>
	/// Picks the panel of the first stage in mode 1, e.g. index 30 gives 30 / 12 = panel 2. With no
	/// such stage, Panel_Station keeps its value, which is 0 on first load.
	/// </summary>
	void Panel_Load_Set()
	{
		for(int i=0; i<60; i++)
		{
			if(Stage_Mode[i] == 1)
			{
				Panel_Station = i / 12;
				break;
			}	
		}

		for(int i=0; i<5; i++)
		{
			// Every panel is sent to Panel_Pos[1] first, and then the chosen one gets a second
			// move to Panel_Pos[0].
			iTween.MoveTo(Panel[i],Panel_Pos[1].transform.position, 1.0f);	
		}
		
		iTween.MoveTo(Panel[Panel_Station],Panel_Pos[0].transform.position ,1.0f);	
	}

	void Panel_Left()
	{
		if(Panel_Station > 0)
		{
			Panel_Station--;

			for(int i=0; i<5; i++)
			{
				iTween.MoveTo(Panel[i],Panel_Pos[1].transform.position, 1.0f);	
			}
			
			iTween.MoveTo(Panel[Panel_Station],Panel_Pos[0].transform.position ,1.0f);
		}
	}

	void Panel_Right()
	{
		// Caps at 4, the last of the five panels; Panel_Left likewise stops at 0.
		if(Panel_Station < 4)
		{
			Panel_Station++;

			for(int i=0; i<5; i++)
			{
				iTween.MoveTo(Panel[i],Panel_Pos[1].transform.position, 1.0f);	
			}
			
			iTween.MoveTo(Panel[Panel_Station],Panel_Pos[0].transform.position ,1.0f);
		}
	}

	void Load_Set()
	{
		StarCount = 0;

		for(int i=0;i< 60;i++)
		{
			// Key is the global stage number padded to three digits, e.g. i 0 with level 1 gives
			// "Stage_Level061". A key that was never saved reads as 0, which is locked.
			Stage_Mode[i] =  PlayerPrefs.GetInt ("Stage_Level"+((i+1)+(Stage_Mode_Level*60)).ToString("000"))	;
			// Stars are mode minus one. Modes outside 0..4 add no stars.
			if(Stage_Mode[i] == 2){StarCount++;}
			if(Stage_Mode[i] == 3){StarCount+=2;}
			if(Stage_Mode[i] == 4){StarCount+=3;}
		}
			
		// These lookups need the exact scene hierarchy. A missing label, stage, or star object
		// makes GetComponent fail on a null result.
		Panel[0]  = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_1st");
		Panel[1]  = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_2st");
		Panel[2]  = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_3st");
		Panel[3]  = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_4st");
		Panel[4]  = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_5st");

		Panel_Pos[0]  = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_Middle");
		Panel_Pos[1]  = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_UnView");

		for(int i=0;i< 12;i++) 
		{
			// Slot i of panel p lands at array index i + 12*p, matching the i / 12 panel mapping
			// used in Panel_Load_Set.
			Stage_Label[i+0]	=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_1st/Label_"+(i+1).ToString("000")).GetComponent<UILabel>() ;
			Stage_Label[i+12]	=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_2st/Label_"+(i+1).ToString("000")).GetComponent<UILabel>() ;
			Stage_Label[i+24]	=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_3st/Label_"+(i+1).ToString("000")).GetComponent<UILabel>() ;
			Stage_Label[i+36]	=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_4st/Label_"+(i+1).ToString("000")).GetComponent<UILabel>() ;
			Stage_Label[i+48]	=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_5st/Label_"+(i+1).ToString("000")).GetComponent<UILabel>() ;

			Stage_Back[i+0]		=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_1st/Stage_"+(i+1).ToString("000")).GetComponent<UISprite>() ;
			Stage_Back[i+12]	=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_2st/Stage_"+(i+1).ToString("000")).GetComponent<UISprite>() ;
			Stage_Back[i+24]	=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_3st/Stage_"+(i+1).ToString("000")).GetComponent<UISprite>() ;
			Stage_Back[i+36]	=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_4st/Stage_"+(i+1).ToString("000")).GetComponent<UISprite>() ;
			Stage_Back[i+48]	=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_5st/Stage_"+(i+1).ToString("000")).GetComponent<UISprite>() ;

			Lock[i+0]			=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_1st/Lock_"+(i+1).ToString("000"));
			Lock[i+12]			=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_2st/Lock_"+(i+1).ToString("000"));
			Lock[i+24]			=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_3st/Lock_"+(i+1).ToString("000"));
			Lock[i+36]			=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_4st/Lock_"+(i+1).ToString("000"));
			Lock[i+48]			=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_5st/Lock_"+(i+1).ToString("000"));

			Star_Set[i+0]		=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_1st/StarSet_"+(i+1).ToString("000")).GetComponent<UISprite>();
			Star_Set[i+12]		=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_2st/StarSet_"+(i+1).ToString("000")).GetComponent<UISprite>();
			Star_Set[i+24]		=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_3st/StarSet_"+(i+1).ToString("000")).GetComponent<UISprite>();
			Star_Set[i+36]		=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_4st/StarSet_"+(i+1).ToString("000")).GetComponent<UISprite>();
			Star_Set[i+48]		=  GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_5st/StarSet_"+(i+1).ToString("000")).GetComponent<UISprite>();

		}

		Label_Star.text = StarCount.ToString();
	}

	/// <summary>
	/// Each reward has three label states: [0] or [3] when stars fall short, [1] or [4] when
	/// reached but not owned, [2] or [5] once owned. A stored flag other than 0 or 1 leaves the
	/// labels as they were.
	/// </summary>
	void Reward_Load_Data()
	{
		if(StarCount >= Reward_Cube_001_Count)
		{
			if(PlayerPrefs.GetInt ("Game_Cube_Have_"+Reward_Cube_001_Type.ToString("000")) == 0)
			{Label_Set_Reward[0].SetActive(false);	Label_Set_Reward[1].SetActive(true);	Label_Set_Reward[2].SetActive(false);}
			
			if(PlayerPrefs.GetInt ("Game_Cube_Have_"+Reward_Cube_001_Type.ToString("000")) == 1)
			{Label_Set_Reward[0].SetActive(false);	Label_Set_Reward[1].SetActive(false);	Label_Set_Reward[2].SetActive(true);}
		}
		else
		{
			Label_Set_Reward[0].SetActive(true);	Label_Set_Reward[1].SetActive(false);	Label_Set_Reward[2].SetActive(false);	
		}

		if(StarCount >= 	Reward_Cube_002_Count)
		{
			if(PlayerPrefs.GetInt ("Game_Cube_Have_"+Reward_Cube_002_Type.ToString("000")) == 0)
			{Label_Set_Reward[3].SetActive(false);	Label_Set_Reward[4].SetActive(true);	Label_Set_Reward[5].SetActive(false);}
			
			if(PlayerPrefs.GetInt ("Game_Cube_Have_"+Reward_Cube_002_Type.ToString("000")) == 1)
			{Label_Set_Reward[3].SetActive(false);	Label_Set_Reward[4].SetActive(false);	Label_Set_Reward[5].SetActive(true);}
		}
		else
		{
			Label_Set_Reward[3].SetActive(true);	Label_Set_Reward[4].SetActive(false);	Label_Set_Reward[5].SetActive(false);	
		}
		
		UILabel_Reward_Count_001.text = Reward_Cube_001_Count.ToString();
		UILabel_Reward_Count_002.text = Reward_Cube_002_Count.ToString();

		// The sprite name uses the type number as is, e.g. type 7 gives "char_007".
		Reward_Cube_001_Sprite.spriteName = "char_"+Reward_Cube_001_Type.ToString("000");
		Reward_Cube_002_Sprite.spriteName = "char_"+Reward_Cube_002_Type.ToString("000");
	}

	/// <summary>
	/// A slot whose mode is outside 0..4 matches no branch and keeps whatever the scene set up.
	/// </summary>
	void Load_Stage_Set()
	{
		for(int i=0; i<60; i++)
		{
			if(Stage_Mode[i] == 0)
			{
				// Locked slots hide the number and show the lock object.
				Stage_Label[i].text		=  string.Empty;
				Stage_Back[i].spriteName =  "slot_lock";
				Lock[i].SetActive(true);
				Star_Set[i].spriteName = "star_level_00";
			}
			
			if(Stage_Mode[i] == 1)
			{
				Stage_Label[i].text		  =	 (i+1).ToString();
				Stage_Back[i].spriteName  =  "slot_default";
				Lock[i].SetActive(false);
				Star_Set[i].spriteName    = "star_level_00";
			}
			if(Stage_Mode[i] == 2)
			{
				Stage_Label[i].text		  =	 (i+1).ToString();
				Stage_Back[i].spriteName  =  "slot_default";
				Lock[i].SetActive(false);
				Star_Set[i].spriteName    = "star_level_01";
			}
			if(Stage_Mode[i] == 3)
			{
				Stage_Label[i].text		  =	 (i+1).ToString();
				Stage_Back[i].spriteName  =  "slot_default";
				Lock[i].SetActive(false);
				Star_Set[i].spriteName    = "star_level_02";
			}
			if(Stage_Mode[i] == 4)
			{
				Stage_Label[i].text		  =	 (i+1).ToString();
				Stage_Back[i].spriteName  =  "slot_default";
				Lock[i].SetActive(false);
				Star_Set[i].spriteName    = "star_level_03";
			}
		}
	}

	void Go_Shop()
	{
		Application.LoadLevel("Main_Shop");
	}

	void Back_Button()
	{
		Application.LoadLevel ("Main_Select");	
	}
	
}
