/*
 * Runs one round of a cube-matching game. Start copies the item flags out of the shared
 * GameStateSet and clears them there, then loads the cube prefabs and button textures, lays out
 * two to four buttons by GameType, and builds the pool of cube kinds in play. It sets 40 seconds
 * plus 10 per unit of Have_Item[1] and four hearts; in mission mode it also drops a fixed stack of
 * cubes. GameStation drives Update: -1 starts the Ready_Set countdown, 0 waits, 1 is play, 2 is
 * paused, and 8, 9 and 10 are the end states. During play each frame it refreshes the labels,
 * counts down, checks the end conditions, refills cubes in endless mode, triggers fever or
 * rampage, and handles clicks in Pick_Button. Every result path adds gold (five times as much with
 * Have_Item[3]) to GameStateSet and writes it to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Game_Manager : MonoBehaviour {
	
	/// <summary>
	/// Shared GameStateSet found in Start; it supplies the items, stage cursor and gold, and
	/// results write the gold back into it.
	/// </summary>
	private GameStateSet Gss;
	public GameObject Stump;
	public GameObject Fever_Effect;
	/// <summary>
	/// Copied from GameStateSet in Gen_Cube_Set. Value 1 means mission mode, a fixed cube stack
	/// that is won when no cubes remain; value 0 means endless refill through Gen_Cube.
	/// </summary>
	public int Mission_Type;
	public int Mission_Cube_Count;
	public int GameType;
	public int GameStation;
	/// <summary>
	/// Cube_001 to Cube_004 are zero-based indices into Cube_Set. Button N accepts a clone whose
	/// name is that index plus one, in three digits, followed by "(Clone)". For example, Cube_001 =
	/// 4 matches "005(Clone)".
	/// </summary>
	public int Cube_001;
	public int Cube_002;
	public int Cube_003;
	public int Cube_004;
	/// <summary>
	/// Item flags copied from Gss.Item. In this file, [0] skips the miss overlay, [1] adds 10
	/// seconds per unit, [2] stops heart loss, [3] multiplies gold by five, [4] swaps fever for
	/// rampage, and [5] lowers the star time thresholds.
	/// </summary>
	public int[] Have_Item = new int[6];
	public GameObject[] Rampage_Effect = new GameObject[4];
	public int Fever_Mode;
	public float Fever_Mode_Time;
	public int Rampage_Mode;
	public float Rampage_Mode_Time;
	public int Combo;
	public int Max_Combo;
	public int Heart;
	public int Score;
	public int Get_Gold;
	public UISprite Star_Level;
	public GameObject Panel_Mission_Done;
	public GameObject Panel_Game_Done;
	public float Play_Time;
	public UILabel UILabel_Play_Time;
	public UILabel UILabel_Score;
	public GameObject MissBlack;
	public GameObject MissUI;
	public GameObject Pause_Panel;
	public GameObject Result_Panel;
	public GameObject Effect_Cube;
	public AudioSource Fx_GameOver;
	public AudioSource Fx_PopEffect2;
	public AudioSource Fx_stage_go;
	public AudioSource Fx_stage_ready;
	public AudioSource Fx_Warning2;
	public AudioSource Fx_Result2;
	public GameObject Fever_Back_Effect;
	public GameObject Fever_Back_Effect2;
	public GameObject objCombo_Effect;
	/// <summary>
	/// Count of correct picks in a row. Any wrong pick sets it back to 0, even during rampage;
	/// Update reads it to start fever or rampage.
	/// </summary>
	public int Fever_Combo;
	/// <summary>
	/// Pool of cube indices that spawning picks from at random. Gen_Cube_Set fills it with two,
	/// three or four entries for GameType 2, 3 or 4, so it must run before any cube is spawned.
	/// </summary>
	private List<int> SCube_List = new List<int>();
	public TweenAlpha[] Item_set = new TweenAlpha[6];
	public GameObject[] Button_Set = new GameObject[4];
	public GameObject[] Cube_Set = new GameObject[16];
	public GameObject[] Heart_Obj = new GameObject[4];
	public UILabel[] Label_Score = new UILabel[2];
	public UILabel[] Label_Combo = new UILabel[2];
	public UILabel[] Label_Gold = new UILabel[2];
	public Texture2D[] Texture_Cube = new Texture2D[16];
	// Use this for initialization
	void Start () {
		Gss = GameObject.Find("GameStateSet").GetComponent<GameStateSet>();
		for(int i = 0; i < 6; i++)
		{
			// Copying and then zeroing each slot spends the items on this round. A restart through
			// Button_Restart therefore runs Start again with all items at 0.
			Have_Item[i] = Gss.Item[i];
			Gss.Item[i] =0;
		}
		MissBlack.SetActive(false);
		// Gen_Cube_Set must run before the Mission_Type check and Mission_Cube_Gen, because it
		// sets Mission_Type and fills SCube_List.
		Gen_Cube_Set ();
		Load_Item ();
		// With Have_Item[1] = 1 this gives 40 + 10 = 50 seconds.
		Play_Time = 40 + (Have_Item[1] * 10);
		Heart = 4;
		if(Mission_Type ==1)
		{
			Mission_Cube_Gen();
		}
	
		Pause_Panel.SetActive(false);
		// -1 makes the first Update start the ready countdown. Input and the timer stay idle until
		// Ready_Set sets the state to 1.
		GameStation = -1;
		PlayerPrefs.SetInt ("Game_Gold",Gss.Gold);
	}
	
	// Update is called once per frame
	void Update () {
	
		if(GameStation  == -1)
		{
			// The state is set to 0 straight away so the coroutine starts only once.
			StartCoroutine("Ready_Set");
			GameStation =0;
		}
		// Every game rule below runs only in state 1, so pause (2) and the end states (8, 9, 10)
		// freeze the timer, spawning and clicks.
		if(GameStation  ==1)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				GameStation = 2;
				Pause_Panel.SetActive(true);
			}
			if(Max_Combo <=Combo)
			{
				Max_Combo =Combo;
			}
			// Mission win: no object tagged "Cube" is left. The rest of this block still runs in
			// the same frame, because the state is read only at its top.
			if(Mission_Type ==1)
			{
				GameObject[] TargetObjs = GameObject.FindGameObjectsWithTag("Cube");
				
				if(TargetObjs.Length ==0)
				{
					GameStation = 8;
					Mission_Result_Set();
					Fx_Result2.Play();
				}
			}
			// The "00" format rounds, so 9.6 seconds shows as "10s".
			UILabel_Play_Time.text = Play_Time.ToString("00") +"s";
			UILabel_Score.text  = Score.ToString();
			Play_Time -= Time.deltaTime;
			if(Heart <=0)
			{
				GameStation = 10;
				// Zeroing the time makes the time-out check below false this frame, so the
				// result is not shown, nor the gold added, twice.
				Play_Time =0;
				if(Mission_Type == 1)
				{
					Mission_Result_Fail();
					Fx_GameOver.Play();
				}
				else
				{
					Game_Result_Set();
					Fx_GameOver.Play();
				}
				
			}
			// A time-out in mission mode counts as a failure, with zero stars but gold still paid.
			if(Play_Time < 0)
			{
				GameStation = 9;
				if(Mission_Type == 1)
				{
					Fx_GameOver.Play();
					Mission_Result_Fail();
				}
				else
				{
					Fx_GameOver.Play();
					Game_Result_Set();
				}
			}
			// Endless mode tops up the cubes every frame; mission mode never adds any after Start.
			if(Mission_Type ==0)
			{
				Gen_Cube();
			}
			// This holds on every frame while the count rests on a nonzero multiple of 30, such as
			// 30 or 60. Fever time is held at 10 until the next pick moves the count. Rampage is
			// armed only when it is off: Rampage_Set turns the mode on in the same frame, so its
			// 10 seconds then run down.
			if(Fever_Combo > 0 && Fever_Combo%30 == 0)
			{
				if(Have_Item[4] ==0)
				{
					Fever_Mode_Time = 10;
				}
				if(Have_Item[4] ==1 && Rampage_Mode == 0)
				{
					Rampage_Mode_Time = 10;
				}
			}
			// These four calls run after the end checks, so an end state set above still updates
			// the hearts and effects, and still takes a click, in this frame.
			Heart_Set ();
			Fever_Set ();
			Rampage_Set();
			Pick_Button();
		}
	
	
	}
	/// <summary>
	/// Plays the ready sound, waits 1.5 seconds, plays the go sound, and waits 0.5 seconds more, so
	/// play starts 2 seconds after the round opens.
	/// </summary>
	IEnumerator Ready_Set()
	{
		Fx_stage_ready.Play ();
		yield return new WaitForSeconds(1.5f);
		Fx_stage_go.Play ();
		yield return new  WaitForSeconds(0.5f);
		GameStation =1;
	}
	/// <summary>
	/// Does the same as the Escape key in Update: state 2 stops the timer and the game rules until
	/// Button_Resume sets state 1 again.
	/// </summary>
	void Button_Pause()
	{
		GameStation = 2;
		Pause_Panel.SetActive (true);
	}
	void Button_Resume()
	{
		GameStation =1;
		Pause_Panel.SetActive (false);
	}
	void Button_Restart()
	{
		// Reloads the current scene, which runs Start again from scratch.
		Application.LoadLevel(Application.loadedLevelName);
	}
	void Buttion_Mission_Exit()
	{
		Application.LoadLevel(Gss.Mission_Stage);
	}
	void Button_Exit()
	{
		Application.LoadLevel("Main_Select");
	}
	/// <summary>
	/// Result for endless mode. The best score is kept under "Game_Score" and only replaced by a
	/// higher one.
	/// </summary>
	void Game_Result_Set()
	{
		Panel_Game_Done.SetActive (true);
		Label_Score[0].text = Score.ToString();
		Label_Combo[0].text = Max_Combo.ToString();
		if(PlayerPrefs.GetInt ("Game_Score") < Score)
		{
			PlayerPrefs.SetInt ("Game_Score", Score);
		}
		// Gold is credited once at the end. For example, Get_Gold = 12 gives 12, or 60 with
		// Have_Item[3].
		if(Have_Item[3] == 0)
		{
			Gss.Gold += Get_Gold;
			Label_Gold[0].text = Get_Gold.ToString();
		}
		else
		{
			Gss.Gold += (Get_Gold*5);
			Label_Gold[0].text = (Get_Gold*5).ToString();
		}
		PlayerPrefs.SetInt ("Game_Gold",Gss.Gold);
	}
	/// <summary>
	/// Mission failure, by time-out or lost hearts. It shows zero stars and writes no stage level,
	/// but it still pays gold the same way as the other results.
	/// </summary>
	void Mission_Result_Fail()
	{
		Panel_Mission_Done.SetActive (true);
		Label_Score[1].text = Score.ToString();
		Label_Combo[1].text = Max_Combo.ToString();
		Star_Level.spriteName = "star_level_00";
		if(Have_Item[3] ==0)
		{
			Gss.Gold += Get_Gold;
			Label_Gold[1].text = Get_Gold.ToString();
		}
		else
		{
			Gss.Gold += (Get_Gold*5);
			Label_Gold[1].text = (Get_Gold*5).ToString();
		}
		PlayerPrefs.SetInt ("Game_Gold",Gss.Gold);
	}
	/// <summary>
	/// Mission win. Stars come from the time left. The stored stage level is the star count plus
	/// one, so three stars store 4. The key is "Stage_Level" plus the stage cursor in three digits,
	/// e.g. cursor 7 gives "Stage_Level007".
	/// </summary>
	void Mission_Result_Set()
	{
		Panel_Mission_Done.SetActive (true);
		Label_Score[1].text = Score.ToString();
		Label_Combo[1].text = Max_Combo.ToString();
		
		if(Have_Item[5] ==0)
		{
			if(Play_Time >= 30)
			{
				// Each write first checks that the stored level is not higher, so a better earlier
				// result is never lowered.
				if(PlayerPrefs.GetInt ("Stage_Level"+Gss.Stage_Curser.ToString("000"))<=4)
				{
					PlayerPrefs.SetInt ("Stage_Level"+Gss.Stage_Curser.ToString("000"),4);
				}
				Star_Level.spriteName = "star_level_03";
				// Unlocks the next stage by setting its level to 1, but only if it is still 0.
				if(PlayerPrefs.GetInt ("Stage_Level"+(Gss.Stage_Curser+1).ToString("000"))==0)
				{
					PlayerPrefs.SetInt ("Stage_Level"+(Gss.Stage_Curser+1).ToString("000"),1);
				}
			}
			if(Play_Time >= 20 && Play_Time < 30)
			{
				if(PlayerPrefs.GetInt ("Stage_Level"+Gss.Stage_Curser.ToString("000"))<=3)
				{
					PlayerPrefs.SetInt ("Stage_Level"+Gss.Stage_Curser.ToString("000"),3);
				}
				Star_Level.spriteName = "star_level_02";
				if(PlayerPrefs.GetInt ("Stage_Level"+(Gss.Stage_Curser+1).ToString("000"))==0)
				{
					PlayerPrefs.SetInt ("Stage_Level"+(Gss.Stage_Curser+1).ToString("000"),1);
				}
			}
			if(Play_Time >= 10 && Play_Time < 20)
			{
				if(PlayerPrefs.GetInt ("Stage_Level"+Gss.Stage_Curser.ToString("000"))<=2)
				{
					PlayerPrefs.SetInt ("Stage_Level"+Gss.Stage_Curser.ToString("000"),2);
				}
				Star_Level.spriteName = "star_level_01";
				if(PlayerPrefs.GetInt ("Stage_Level"+(Gss.Stage_Curser+1).ToString("000"))==0)
				{
					PlayerPrefs.SetInt ("Stage_Level"+(Gss.Stage_Curser+1).ToString("000"),1);
				}
			}
			// The lowest band, under 10 seconds without the item, does not unlock the next stage.
			if(Play_Time >= 0 && Play_Time <10)
			{
				if(PlayerPrefs.GetInt ("Stage_Level"+Gss.Stage_Curser.ToString("000"))<=1)
				{
					PlayerPrefs.SetInt ("Stage_Level"+Gss.Stage_Curser.ToString("000"),1);
				}
				Star_Level.spriteName = "star_level_00";
			}
		}
		// Have_Item[5] shifts every threshold down by 10 seconds. For example, 25 seconds left
		// gives two stars (level 3) without the item and three stars (level 4) with it.
		if(Have_Item[5] ==1)
		{
			if(Play_Time >= 20)
			{
				if(PlayerPrefs.GetInt ("Stage_Level"+Gss.Stage_Curser.ToString("000"))<=4)
				{
					PlayerPrefs.SetInt ("Stage_Level"+Gss.Stage_Curser.ToString("000"),4);
				}
				Star_Level.spriteName = "star_level_03";
				if(PlayerPrefs.GetInt ("Stage_Level"+(Gss.Stage_Curser+1).ToString("000"))==0)
				{
					PlayerPrefs.SetInt ("Stage_Level"+(Gss.Stage_Curser+1).ToString("000"),1);
				}
			}
			if(Play_Time >= 10 && Play_Time < 20)
			{
				if(PlayerPrefs.GetInt ("Stage_Level"+Gss.Stage_Curser.ToString("000"))<=3)
				{
					PlayerPrefs.SetInt ("Stage_Level"+Gss.Stage_Curser.ToString("000"),3);
				}
				Star_Level.spriteName = "star_level_02";
				if(PlayerPrefs.GetInt ("Stage_Level"+(Gss.Stage_Curser+1).ToString("000"))==0)
				{
					PlayerPrefs.SetInt ("Stage_Level"+(Gss.Stage_Curser+1).ToString("000"),1);
				}
			}
			
			if(Play_Time >= 0 && Play_Time <10)
			{
				if(PlayerPrefs.GetInt ("Stage_Level"+Gss.Stage_Curser.ToString("000"))<=2)
				{
					PlayerPrefs.SetInt ("Stage_Level"+Gss.Stage_Curser.ToString("000"),2);
				}
				Star_Level.spriteName = "star_level_01";
				if(PlayerPrefs.GetInt ("Stage_Level"+(Gss.Stage_Curser+1).ToString("000"))==0)
				{
					PlayerPrefs.SetInt ("Stage_Level"+(Gss.Stage_Curser+1).ToString("000"),1);
				}
			}
		}
		if(PlayerPrefs.GetInt ("Game_Score") < Score)
		{
			PlayerPrefs.SetInt ("Game_Score", Score);
		}
		if(Have_Item[3] ==0)
		{
			Gss.Gold += Get_Gold;
			Label_Gold[1].text = Get_Gold.ToString();
		}
		else
		{
			Gss.Gold += (Get_Gold*5);
			Label_Gold[1].text = (Get_Gold*5).ToString();
		}
		
		PlayerPrefs.SetInt ("Game_Gold",Gss.Gold);
	}
	/// <summary>
	/// Shows the first Heart icons and hides the rest. A value outside 0 to 4 leaves the icons as
	/// they were.
	/// </summary>
	void Heart_Set()
	{
		if(Heart ==4)
		{
			Heart_Obj[0].SetActive(true);
			Heart_Obj[1].SetActive(true);
			Heart_Obj[2].SetActive(true);
			Heart_Obj[3].SetActive(true);
		}
		if(Heart ==3)
		{
			Heart_Obj[0].SetActive(true);
			Heart_Obj[1].SetActive(true);
			Heart_Obj[2].SetActive(true);
			Heart_Obj[3].SetActive(false);
		}
		if(Heart ==2)
		{
			Heart_Obj[0].SetActive(true);
			Heart_Obj[1].SetActive(true);
			Heart_Obj[2].SetActive(false);
			Heart_Obj[3].SetActive(false);
		}
		if(Heart ==1)
		{
			Heart_Obj[0].SetActive(true);
			Heart_Obj[1].SetActive(false);
			Heart_Obj[2].SetActive(false);
			Heart_Obj[3].SetActive(false);
		}
		if(Heart ==0)
		{
			Heart_Obj[0].SetActive(false);
			Heart_Obj[1].SetActive(false);
			Heart_Obj[2].SetActive(false);
			Heart_Obj[3].SetActive(false);
		}
	}
	/// <summary>
	/// Counts the fever timer down while it is positive. Fever_Mode, read in Pick_Button, gives 20
	/// extra points for each correct pick.
	/// </summary>
	void Fever_Set()
	{
		if(Fever_Mode_Time > 0)
		{
			Fever_Mode =1;
			Fever_Mode_Time -= Time.deltaTime;
			Fever_Effect.SetActive(true);
			Fever_Back_Effect2.SetActive(true);
			
		}
		if(Fever_Mode_Time <= 0)
		{
			Fever_Mode =0;
			Fever_Effect.SetActive(false);
			Fever_Back_Effect2.SetActive(false);
			
		}
	}
	/// <summary>
	/// While rampage time remains, Pick_Button destroys even a wrong cube, with no heart loss and
	/// no miss overlay.
	/// </summary>
	void Rampage_Set()
	{
		if(Rampage_Mode_Time > 0)
		{
			Rampage_Mode = 1;
			Rampage_Mode_Time -= Time.deltaTime;
			Rampage_Effect[0].SetActive(true);
			Rampage_Effect[1].SetActive(true);
			Rampage_Effect[2].SetActive(true);
			Rampage_Effect[3].SetActive(true);
			Fever_Back_Effect.SetActive(true);
		}
		if(Rampage_Mode_Time <= 0)
		{
			Rampage_Mode = 0;
			Rampage_Effect[0].SetActive(false);
			Rampage_Effect[1].SetActive(false);
			Rampage_Effect[2].SetActive(false);
			Rampage_Effect[3].SetActive(false);
			Fever_Back_Effect.SetActive(false);
		}
	}
	/// <summary>
	/// For each owned item, sets that icon tween's target alpha to the item value. Icons for items
	/// that are not owned keep their existing target.
	/// </summary>
	void Load_Item()
	{
		for(int i =0; i < 6; i++)
		{
			if(Have_Item[i] >0)
			{
				Item_set[i].to = Have_Item[i];
			}
		}
	}
	/// <summary>
	/// Hides MissUI behind the black overlay for 0.5 seconds after a wrong pick.
	/// </summary>
	IEnumerator Miss_State()
	{
		MissUI.SetActive(false);
		MissBlack.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		MissBlack.SetActive(false);
		MissUI.SetActive(true);
	}
	/// <summary>
	/// A click casts a ray from the main camera, and any collider it hits gets a punch-scale tween.
	/// If the collider is one of the four buttons, a second ray goes out along the Stump's forward
	/// axis from 0.2 units above it, up to 10 units, to find the cube in front. A click that
	/// reaches no cube costs nothing.
	/// </summary>
	void Pick_Button()
	{
		if(Input.GetButtonDown("Fire1"))
		{
			RaycastHit hit;
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit)){
				iTween.PunchScale(hit.collider.gameObject,new Vector3(1,1,1),0.2f);
				if(hit.collider.name == "Button_001")
				{
					Fx_PopEffect2.Play();
				Debug.Log((Cube_001+1).ToString("000")+"(Clone)");
					RaycastHit hit2;
					Vector3 fwd2 = Stump.gameObject.transform.TransformDirection(Vector3.forward);
					if(Physics.Raycast(Stump.gameObject.transform.position+new Vector3(0,0.2f,0), fwd2, out hit2, 10))
					{
						// A correct pick is the front cube's name matching this button's cube
						// index plus one, in three digits, with "(Clone)" after it.
						if(hit2.collider.name == (Cube_001+1).ToString("000")+"(Clone)")
						{
							
							hit2.collider.gameObject.GetComponent<Cube_Set>().Destroy_Cube();
							if(Fever_Mode == 1)
							{
								Score +=20;
							}
							Instantiate(Effect_Cube, hit2.collider.gameObject.transform.position, hit2.collider.gameObject.transform.rotation);
							GameObject Tempobjc = (GameObject)Instantiate(objCombo_Effect,new Vector3(0,0,-2), objCombo_Effect.transform.rotation);
							// The combo popup shows Combo as it is; nothing in this method
							// increases Combo.
							Tempobjc.GetComponent<Combo_Effect>().Number = Combo;
							Fever_Combo ++;
						}
						else
						{
							// Any wrong pick breaks the fever streak, even when rampage saves the
							// cube.
							Fever_Combo = 0;
							if(Rampage_Mode ==1)
							{
								hit2.collider.gameObject.GetComponent<Cube_Set>().Destroy_Cube();
								Instantiate(Effect_Cube, hit2.collider.gameObject.transform.position, hit2.collider.gameObject.transform.rotation);
								GameObject Tempobjc = (GameObject)Instantiate(objCombo_Effect,new Vector3(0,0,-2), objCombo_Effect.transform.rotation);
								Tempobjc.GetComponent<Combo_Effect>().Number = Combo;
							}
							
							
							
							else
							{
								// The penalty needs both rampage off and no Have_Item[2]. It costs
								// one heart and resets Combo; Update ends the round when Heart
								// reaches 0.
								if(Rampage_Mode ==0 && Have_Item[2] ==0)
								{
									Heart --;
									Combo = 0;
								}
								// Have_Item[0] only skips the overlay; the warning sound plays
								// either way.
								if(Have_Item[0] ==0)
								{
									StartCoroutine("Miss_State");
									Fx_Warning2.Play();
								}
								else
								{
									Fx_Warning2.Play();
								}
								
							}
						}
					}
				}
				// Buttons 2 to 4 repeat the same logic with their own cube index. Their hit effect
				// spawns 1 unit higher than button 1's.
				if(hit.collider.name == "Button_002")
				{
					Fx_PopEffect2.Play();
					RaycastHit hit2;
					Vector3 fwd2 = Stump.gameObject.transform.TransformDirection(Vector3.forward);
					if(Physics.Raycast(Stump.gameObject.transform.position+new Vector3(0,0.2f,0), fwd2, out hit2, 10))
					{
						if(hit2.collider.name == (Cube_002+1).ToString("000")+"(Clone)")
						{
							hit2.collider.gameObject.GetComponent<Cube_Set>().Destroy_Cube();
							if(Fever_Mode == 1)
							{
								Score +=20;
							}
							Instantiate(Effect_Cube, hit2.collider.gameObject.transform.position+new Vector3(0,1,0), hit2.collider.gameObject.transform.rotation);
							GameObject Tempobjc = (GameObject)Instantiate(objCombo_Effect,new Vector3(0,0,-2), objCombo_Effect.transform.rotation);
							Tempobjc.GetComponent<Combo_Effect>().Number = Combo;
							Fever_Combo ++;
						}
						else
						{
							Fever_Combo = 0;
							if(Rampage_Mode ==1)
							{
								hit2.collider.gameObject.GetComponent<Cube_Set>().Destroy_Cube();
								Instantiate(Effect_Cube, hit2.collider.gameObject.transform.position+new Vector3(0,1,0), hit2.collider.gameObject.transform.rotation);
								GameObject Tempobjc = (GameObject)Instantiate(objCombo_Effect,new Vector3(0,0,-2), objCombo_Effect.transform.rotation);
								Tempobjc.GetComponent<Combo_Effect>().Number = Combo;
							}
							
							
							
							else
							{
								if(Rampage_Mode ==0 && Have_Item[2] ==0)
								{
									Heart --;
									Combo = 0;
								}
								if(Have_Item[0] == 0)
								{
									StartCoroutine("Miss_State");
									Fx_Warning2.Play();
								}
								else 
								{
									Fx_Warning2.Play();
								}
								
							}
						}
					}
				}
				if(hit.collider.name == "Button_003")
				{
					Fx_PopEffect2.Play();
					RaycastHit hit2;
					Vector3 fwd2 = Stump.gameObject.transform.TransformDirection(Vector3.forward);
					if(Physics.Raycast(Stump.gameObject.transform.position+new Vector3(0,0.2f,0), fwd2, out hit2, 10))
					{
						if(hit2.collider.name == (Cube_003+1).ToString("000")+"(Clone)")
						{
							hit2.collider.gameObject.GetComponent<Cube_Set>().Destroy_Cube();
							if(Fever_Mode == 1)
							{
								Score +=20;
							}
							Instantiate(Effect_Cube, hit2.collider.gameObject.transform.position+new Vector3(0,1,0), hit2.collider.gameObject.transform.rotation);
							GameObject Tempobjc = (GameObject)Instantiate(objCombo_Effect,new Vector3(0,0,-2), objCombo_Effect.transform.rotation);
							Tempobjc.GetComponent<Combo_Effect>().Number = Combo;
							Fever_Combo ++;
						}
						else
						{
							Fever_Combo = 0;
							if(Rampage_Mode ==1)
							{
								hit2.collider.gameObject.GetComponent<Cube_Set>().Destroy_Cube();
								Instantiate(Effect_Cube, hit2.collider.gameObject.transform.position+new Vector3(0,1,0), hit2.collider.gameObject.transform.rotation);
								GameObject Tempobjc = (GameObject)Instantiate(objCombo_Effect,new Vector3(0,0,-2), objCombo_Effect.transform.rotation);
								Tempobjc.GetComponent<Combo_Effect>().Number = Combo;
							}
							
							
							
							else
							{
								if(Rampage_Mode ==0 && Have_Item[2] ==0)
								{
									Heart --;
									Combo = 0;
								}
								if(Have_Item[0] ==0)
								{
									StartCoroutine("Miss_State");
									Fx_Warning2.Play();
								}
								else 
								{
									Fx_Warning2.Play();
								}
								
								
							}
						}
					}
				}
				// In GameType 2 and 3 this button is moved aside to x = 8, where a click can still
				// reach it.
				if(hit.collider.name == "Button_004")
				{
					
					Fx_PopEffect2.Play();
					RaycastHit hit2;
					Vector3 fwd2 = Stump.gameObject.transform.TransformDirection(Vector3.forward);
					if(Physics.Raycast(Stump.gameObject.transform.position+new Vector3(0,0.2f,0), fwd2, out hit2, 10))
					{
						if(hit2.collider.name == (Cube_004+1).ToString("000")+"(Clone)")
						{
							hit2.collider.gameObject.GetComponent<Cube_Set>().Destroy_Cube();
							if(Fever_Mode == 1)
							{
								Score +=20;
							}
							Instantiate(Effect_Cube, hit2.collider.gameObject.transform.position+new Vector3(0,1,0), hit2.collider.gameObject.transform.rotation);
							GameObject Tempobjc = (GameObject)Instantiate(objCombo_Effect,new Vector3(0,0,-2), objCombo_Effect.transform.rotation);
							Tempobjc.GetComponent<Combo_Effect>().Number = Combo;
							Fever_Combo ++;
						}
						else
						{
							Fever_Combo = 0;
							if(Rampage_Mode ==1)
							{
								hit2.collider.gameObject.GetComponent<Cube_Set>().Destroy_Cube();
								Instantiate(Effect_Cube, hit2.collider.gameObject.transform.position+new Vector3(0,1,0), hit2.collider.gameObject.transform.rotation);
								GameObject Tempobjc = (GameObject)Instantiate(objCombo_Effect,new Vector3(0,0,-2), objCombo_Effect.transform.rotation);
								Tempobjc.GetComponent<Combo_Effect>().Number = Combo;
							}
							
							
							
							else
							{
								if(Rampage_Mode ==0 && Have_Item[2] ==0)
								{
									Heart --;
									Combo = 0;
								}
								if(Have_Item[0] == 0)
								{
									StartCoroutine("Miss_State");
									Fx_Warning2.Play();
								}
								else
								{
									Fx_Warning2.Play();
								}
								
							}
						}
					}
				}
			}
			
		}
	}
	void Gen_Cube_Set()
	{
		for(int i =0; i < 16; i++)
		{
			// Cube_Set[i] and Texture_Cube[i] load "Prefabs/001" to "Prefabs/016" and their "Bt_"
			// textures, so index i names file i+1.
			Cube_Set[i] = (GameObject)Resources.Load("Prefabs/"+(i+1).ToString("000"));
			Texture_Cube[i] = (Texture2D)Resources.Load("Prefabs/Bt_"+(i+1).ToString("000"));
		}
		Button_Set[0] = GameObject.Find("Button_001");
		Button_Set[1] = GameObject.Find("Button_002");
		Button_Set[2] = GameObject.Find("Button_003");
		Button_Set[3] = GameObject.Find("Button_004");
		
		// Each of these values is read from the same GameStateSet that Start stored in Gss.
		Mission_Type = GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Mission_Type;
		
		Mission_Cube_Count = GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Mission_Cube_Count;
		GameType = GameObject.Find("GameStateSet").GetComponent<GameStateSet>().GameType;
		
		Cube_001 = GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Cube_001;
		Cube_002 = GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Cube_002;
		Cube_003 = GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Cube_003;
		Cube_004 = GameObject.Find("GameStateSet").GetComponent<GameStateSet>().Cube_004;
		if(GameType ==  2)
		{
			// Each shown button takes the texture with the same index as its cube, so it looks
			// like the cube it clears. Buttons that are not used are placed at x = 8, to the side
			// of the row.
			Button_Set[0].gameObject.renderer.material.mainTexture = Texture_Cube[Cube_001];
			Button_Set[0].gameObject.transform.position = new Vector3(-1,-1.5f , -4.5f);
			Button_Set[1].gameObject.renderer.material.mainTexture = Texture_Cube[Cube_002];
			Button_Set[1].gameObject.transform.position = new Vector3(1,-1.5f , -4.5f);
			Button_Set[2].gameObject.transform.position = new Vector3(8 , -1.5f , -4.5f);
			Button_Set[3].gameObject.transform.position = new Vector3(8 , -1.5f , -4.5f);
		}
		if(GameType ==  3)
		{
			Button_Set[0].gameObject.renderer.material.mainTexture = Texture_Cube[Cube_001];
			Button_Set[0].gameObject.transform.position = new Vector3(-1,-1.5f , -4.5f);
			Button_Set[1].gameObject.renderer.material.mainTexture = Texture_Cube[Cube_002];
			Button_Set[1].gameObject.transform.position = new Vector3(0,-1.5f , -4.5f);
			Button_Set[2].gameObject.renderer.material.mainTexture = Texture_Cube[Cube_003];
			Button_Set[2].gameObject.transform.position = new Vector3(1,-1.5f , -4.5f);
			Button_Set[3].gameObject.transform.position = new Vector3(8,-1.5f , -4.5f);
		}
		if(GameType ==  4)
		{
			Button_Set[0].gameObject.renderer.material.mainTexture = Texture_Cube[Cube_001];
			Button_Set[0].gameObject.transform.position = new Vector3(-1.4f,-1.5f , -4.5f);
			Button_Set[1].gameObject.renderer.material.mainTexture = Texture_Cube[Cube_002];
			Button_Set[1].gameObject.transform.position = new Vector3(-0.45f,-1.5f , -4.5f);
			Button_Set[2].gameObject.renderer.material.mainTexture = Texture_Cube[Cube_003];
			Button_Set[2].gameObject.transform.position = new Vector3(0.45f,-1.5f , -4.5f);
			Button_Set[3].gameObject.renderer.material.mainTexture = Texture_Cube[Cube_004];
			Button_Set[3].gameObject.transform.position = new Vector3(1.4f,-1.5f , -4.5f);
		}
		// The cumulative checks add two, three or four cube kinds in button order, matching the
		// buttons that were placed.
		if(GameType >=2)
		{
			SCube_List.Add(Cube_001);
			SCube_List.Add(Cube_002);
		}
		if(GameType >=3)
		{
			SCube_List.Add(Cube_003);
		}
		if(GameType >=4)
		{
			SCube_List.Add(Cube_004);
		}
	}
	/// <summary>
	/// Stacks the cubes one unit apart from height 10 with a random turn about Y. For example, a
	/// count of 3 gives heights 10, 11 and 12.
	/// </summary>
	void Mission_Cube_Gen()
	{
		for(int i =0; i < Mission_Cube_Count; i++)
		{
			Instantiate(Cube_Set[SCube_List[Random.Range(0,SCube_List.Count)]],new Vector3(0,10+i,0), Quaternion.Euler(0,Random.Range(0,360),0));
		}
	}
	/// <summary>
	/// Keeps the endless board at up to 10 cubes, adding at most one per frame at height 10 while
	/// fewer remain.
	/// </summary>
	void Gen_Cube()
	{
		GameObject[] TargetObjs = GameObject.FindGameObjectsWithTag("Cube");
		
		if(TargetObjs.Length < 10)
		{
			Instantiate(Cube_Set[SCube_List[Random.Range(0,SCube_List.Count)]],new Vector3(0,10,0), Quaternion.Euler(0,Random.Range(0,360),0));
		}
	}
}
