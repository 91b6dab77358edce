using UnityEngine;

/// <summary>
/// On the combo prefab: shows the combo number on its label, then goes away after a second.
/// </summary>
public class Combo_Effect : MonoBehaviour {
	public int Number;

	void Start () {
		GetComponent<UILabel>().text = Number.ToString();
		Destroy(gameObject, 1);
	}
}
