using UnityEngine;

// Class for localising NGUI UILabel components
[AddComponentMenu("ExcelLocal/Localise NGUI Label")]
public class LocaliseNGUILabel : MonoBehaviour {
	
	public string id;

	// override the static defaultLanguageKey if need.
	public string overrideDefaultLanguage = string.Empty;

	// Use this for initialization
	void Start () {
		UILabel label = GetComponent<UILabel>();
		
		if (id == string.Empty) {
			Debug.Log(gameObject.name + " does not contain ExcelLocal ID");
			return;
		} 
		
		if (label == null) {
			Debug.Log(gameObject.name + " does not contain UI Label");
			return;
		}
		
		// An empty override uses the shared default language.
		if (overrideDefaultLanguage.Length == 0) {
			label.text = ExcelLocal.GetText(id);
		} else {
			label.text = ExcelLocal.GetText(id, overrideDefaultLanguage);
		}
	}
}
