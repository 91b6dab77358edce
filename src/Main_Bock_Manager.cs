/*
 * Runs a collection screen where Set_Button locks the view: 0 lets the player switch between the
 * character and item panels and open one entry, 1 blocks both until Button_X closes the entry and
 * hides every entry again.
 */
using UnityEngine;

public class Main_Bock_Manager : MonoBehaviour {
	public GameObject Game_Character;
	public GameObject Game_Item;

	public GameObject Panel_Game_Character;
	public GameObject Panel_Game_Item;

	public int Character_Index_Suv;
	public int Item_Index_Suv;

	public GameObject[] Game_Character_Suv = new GameObject[16];
	public GameObject[] Game_Item_Suv = new GameObject[6];

	public int Set_Button;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Does nothing while an entry is open (Set_Button is 1).
	/// </summary>
	void Button_Item()
	{
		if(Set_Button == 0)
		{
			Panel_Game_Character.SetActive(false);
			Panel_Game_Item.SetActive(true);
		}
	}

	void Button_Cube()
	{
		if(Set_Button == 0)
		{
			Panel_Game_Character.SetActive(true);
			Panel_Game_Item.SetActive(false);
		}
	}

	void Button_Back()
	{
		Application.LoadLevel("Main_Select");
	}

	/// <summary>
	/// Clearing Set_Button here is the only shown way to unlock the panel switches and picks.
	/// </summary>
	void Button_X()
	{
		Set_Button = 0;
		Game_Character.SetActive(false);
		Game_Item.SetActive(false);

		// The loop bounds 16 and 6 match the array sizes, so a shorter array assigned in the
		// inspector would throw.
		for(int i = 0; i< 16; i ++)
		{
			Game_Character_Suv[i].SetActive(false);
		}

		for(int i = 0; i< 6; i ++)
		{
			Game_Item_Suv[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Arg is 1-based: Arg 1 opens Game_Character_Suv[0].
	/// </summary>
	void Button_Character_Pick(int Arg)
	{
		if(Set_Button == 0)
		{
			Game_Character_Suv[Arg-1].SetActive(true);
			Set_Button = 1;
		}
	}
	
	void Button_Item_Pick(int Arg)
	{
		if(Set_Button == 0)
		{
			Game_Item_Suv[Arg-1].SetActive(true);
			Set_Button = 1;
		}
	}
}
