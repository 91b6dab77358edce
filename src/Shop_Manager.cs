/*
 * Runs the shop: buy handlers record a purchase code in Buy_Station and raise PlayBuying, Update
 * hands that code to the SDK billing call, and PayResult applies the outcome to the shared
 * GameStateSet and PlayerPrefs. Change_Set redraws gold and each character's owned or not-owned
 * label from Gss.
 */
using UnityEngine;

public class Shop_Manager : MonoBehaviour {

	GameStateSet Gss;
	public string PostPayUrl = "http://op.miguyouxi.com/";
	public GameObject PayUI;
	public bool PlayBuying;

	public string order_id;

	public UILabel Gold;
	public GameObject[] Label_Have = new GameObject[10];

	public GameObject Panel_NoMoney;
	public GameObject Panel_Sucess;
	public GameObject Panel_Buyask;
	public UISprite Sprite_BuyAsk_Item;

	public int Item_Station;
	public int Buy_Station;

	public string[] Return_Set;

	public int Recheck_Count;

	void Awake()
	{
	}

	void Start () 
	{
		Debug.Log("Dev : ShopManager = "+MiSDKProcessor.instance);
		Gss = GameObject.Find("GameStateSet").GetComponent<GameStateSet>();
		Change_Set();
	}
	
	void Update () {
		// Clearing the flag before billing means each buy request starts only one billing call.
		if(PlayBuying == true ){
			PlayBuying = false;
			Debug.Log(MiSDKProcessor.instance); 
			MiSDKProcessor.instance.Billing(Buy_Station);
			
		}
	}

	void Buy_Item(int Arg)
	{
	}

	void Return_Scene()
	{
		Application.LoadLevel("Main_Select");
	}

	/// <summary>
	/// Label_Have holds pairs: the even entry shows when the character is not owned, the odd one
	/// when it is; a value other than 0 or 1 changes neither.
	/// </summary>
	void Change_Set()
	{
		Gold.text = Gss.Gold.ToString();

		// Cube_Have is 0-based, so index 3 is character 004 and index 11 is character 012.
		if(Gss.Cube_Have[3] == 0)
		{
			Label_Have[0].SetActive(true);
			Label_Have[1].SetActive(false);
		}
		if(Gss.Cube_Have[3] == 1)
		{
			Label_Have[0].SetActive(false);
			Label_Have[1].SetActive(true);
		}

		if(Gss.Cube_Have[4] == 0)
		{
			Label_Have[2].SetActive(true);
			Label_Have[3].SetActive(false);
		}
		if(Gss.Cube_Have[4] == 1)
		{
			Label_Have[2].SetActive(false);
			Label_Have[3].SetActive(true);
		}
		
		if(Gss.Cube_Have[5] == 0)
		{
			Label_Have[4].SetActive(true);
			Label_Have[5].SetActive(false);
		}
		if(Gss.Cube_Have[5] == 1)
		{
			Label_Have[4].SetActive(false);
			Label_Have[5].SetActive(true);
		}
		
		if(Gss.Cube_Have[9] == 0)
		{
			Label_Have[6].SetActive(true);
			Label_Have[7].SetActive(false);
		}
		if(Gss.Cube_Have[9] == 1)
		{
			Label_Have[6].SetActive(false);
			Label_Have[7].SetActive(true);
		}
		
		if(Gss.Cube_Have[11] == 0)
		{
			Label_Have[8].SetActive(true);
			Label_Have[9].SetActive(false);
		}
		if(Gss.Cube_Have[11] == 1)
		{
			Label_Have[8].SetActive(false);
			Label_Have[9].SetActive(true);
		}

	}
	
	void Gold_5000_Buy()
	{
		PayUI.SetActive(true);
		Buy_Station = 1;
		PlayBuying = true;
	}
	
	void Gold_30000_Buy()
	{
		PayUI.SetActive(true);
		Buy_Station = 2;
		PlayBuying = true;
	}
	
	void Gold_80000_Buy()
	{
		PayUI.SetActive(true);
		Buy_Station = 3;
		PlayBuying = true;
	}
	
	/// <summary>
	/// Skips the request when the character is already owned; codes 4 to 8 map to characters 004,
	/// 005, 006, 010 and 012.
	/// </summary>
	void Character_004_Buy()
	{
		if(Gss.Cube_Have[3] == 0)
		{
			PayUI.SetActive(true);
			Buy_Station = 4;
			PlayBuying = true;
		}
	}
	
	void Character_005_Buy()
	{
		if(Gss.Cube_Have[4] == 0)
		{
			PayUI.SetActive(true);
			Buy_Station = 5;
			PlayBuying = true;
		}
	}
	
	void Character_006_Buy()
	{
		if(Gss.Cube_Have[5] == 0)
		{
			PayUI.SetActive(true);
			Buy_Station = 6;
			PlayBuying = true;
		}
	}

	void Character_010_Buy()
	{
		if(Gss.Cube_Have[9] == 0)
		{
			PayUI.SetActive(true);
			Buy_Station = 7;
			PlayBuying = true;
		}
	}

	void Character_012_Buy()
	{
		if(Gss.Cube_Have[11] == 0)
		{
			PayUI.SetActive(true);
			Buy_Station = 8;
			PlayBuying = true;
		}
	}
	
	/// <summary>
	/// Takes the code of the completed purchase; any value below 1 is treated as a cancel and only
	/// hides the pay UI.
	/// </summary>
	public void PayResult(int result_Buy_Station)
	{
		PayUI.SetActive(false);
		
		Buy_Station = result_Buy_Station;
		
		if(Buy_Station < 1)
		{
			Buy_Station = 0;
			// cancel
			return;
		}
		// success	
		if(Buy_Station == 1)
		{
			Gss.Gold = Gss.Gold +5000;
			Change_Set();
			// Gold is raised both in Gss for this session and in the saved "Game_Gold" key, since
			// each is updated separately.
			PlayerPrefs.SetInt("Game_Gold",PlayerPrefs.GetInt("Game_Gold") + 5000);
			Buy_Station = 0;
		}
		
		if(Buy_Station == 2)
		{
			Gss.Gold = Gss.Gold + 30000;
			Change_Set();
			PlayerPrefs.SetInt("Game_Gold",PlayerPrefs.GetInt("Game_Gold") + 30000);
			Buy_Station = 0;
		}
		
		if(Buy_Station == 3)
		{
			Gss.Gold = Gss.Gold + 80000;
			Change_Set();
			PlayerPrefs.SetInt("Game_Gold",PlayerPrefs.GetInt("Game_Gold") + 80000);
			Buy_Station = 0;
		}
		
		if(Buy_Station == 4)
		{
			Gss.Cube_Have[3] = 1;
			Change_Set();
			// The key suffix is the character number, index 3 plus one, matching the keys the
			// select screen counts.
			PlayerPrefs.SetInt("Game_Cube_Have_004",1);
		}
		
		if(Buy_Station == 5)
		{
			Gss.Cube_Have[4] = 1;
			Change_Set();
			PlayerPrefs.SetInt("Game_Cube_Have_005",1);
		}
		
		if(Buy_Station == 6)
		{
			Gss.Cube_Have[5] = 1;
			Change_Set();
			PlayerPrefs.SetInt("Game_Cube_Have_006",1);
		}
		
		if(Buy_Station == 7)
		{
			Gss.Cube_Have[9] = 1;
			Change_Set();
			PlayerPrefs.SetInt("Game_Cube_Have_010",1);
		}
		
		if(Buy_Station == 8)
		{
			Gss.Cube_Have[11] = 1;
			Change_Set();
			PlayerPrefs.SetInt("Game_Cube_Have_012",1);
		}
	}
}
