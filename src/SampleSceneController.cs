/*
 * Sets the default language at scene start, then fills one label with a localised text.
 */
using UnityEngine;


public class SampleSceneController : MonoBehaviour {

	public GUIText labelDefaultLanguage;

	// Use this for initialization
	void Start () {
		// This must come before the lookup, because GetText without a language key reads this
		// default.
		ExcelLocal.SetDefaultLanguage("CHINESE");
		labelDefaultLanguage.text = ExcelLocal.GetText("MISSION_1");
	}
}
