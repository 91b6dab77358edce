using UnityEngine;

/// <summary>
/// On each cube prefab. A cleared cube raises the round's combo, base score and gold won, then goes.
/// </summary>
public class Cube_Set : MonoBehaviour {
	public void Destroy_Cube () {
		Game_Manager Gm = GameObject.Find("Game_Manager").GetComponent<Game_Manager>();
		Gm.Combo += 1;
		Gm.Score += 10;
		Gm.Get_Gold += 10;
		Destroy(gameObject);
	}
}
