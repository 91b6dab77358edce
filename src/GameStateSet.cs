using UnityEngine;

/// <summary>
/// State that outlives a scene: on the object named GameStateSet, kept across scene loads. Gold and
/// owned characters load from PlayerPrefs; stage 1 is opened when no stage is open yet.
/// </summary>
public class GameStateSet : MonoBehaviour {
	public int Gold;
	public int[] Item = new int[6];
	public int[] Cube_Have = new int[16];
	public int Mission_Type;
	public int Mission_Cube_Count;
	public int GameType;
	public int Cube_001;
	public int Cube_002;
	public int Cube_003;
	public int Cube_004;
	public string Mission_Stage;
	public int Stage_Curser;

	void Awake () {
		DontDestroyOnLoad(gameObject);
		Gold = PlayerPrefs.GetInt("Game_Gold");
		for(int i = 0; i < 16; i++)
		{
			Cube_Have[i] = PlayerPrefs.GetInt("Game_Cube_Have_"+(i+1).ToString("000"));
		}
		if(PlayerPrefs.GetInt("Stage_Level001") == 0)
		{
			PlayerPrefs.SetInt("Stage_Level001", 1);
		}
	}

	/// <summary>
	/// Writes Gold only: a stage reward is claimed straight into PlayerPrefs, so writing Cube_Have
	/// back would undo it.
	/// </summary>
	public void Save_Data_Set () {
		PlayerPrefs.SetInt("Game_Gold", Gold);
	}
}
