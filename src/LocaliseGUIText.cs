using UnityEngine;

// Class for localising Unity GUIText components
[AddComponentMenu("ExcelLocal/Localise GUI Text")]
public class LocaliseGUIText : MonoBehaviour {
	
	public string id;

	// override the static defaultLanguageKey if need.
	public string overrideDefaultLanguage = string.Empty;

	// Use this for initialization
	void Start () {
		// Start order between components is not fixed, so set the default language earlier.
		GUIText label = GetComponent<GUIText>();
		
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
	
	// Update is called once per frame
	void Update () {
		
	}
}
