/*
 * Shows a logo by fading m_Fade in and back out with iTween, then loads the scene named in
 * NextScene about two seconds after start.
 */
using UnityEngine;
using System.Collections;

public class Logo_01 : MonoBehaviour {
	public GameObject m_Fade;
	public float m_fDuration = 3;
	public string NextScene;

	// Use this for initialization
	void Start ()
	{
		iTween.FadeTo(m_Fade, iTween.Hash("alpha", 1, "time", 1f, "easetype", "easeincubic"));	// ease In
		// Runs alongside the fade-in, so its first one-second wait ends just as the fade-in
		// finishes.
		StartCoroutine(FadeOut());
	}

	IEnumerator FadeOut()
	{
		yield return new WaitForSeconds(1);
		iTween.FadeTo(m_Fade, iTween.Hash("alpha", 0, "time", 1f, "easetype", "easeincubic"));	// ease In		
		
		// Waits out the one-second fade-out before switching scenes.
		yield return new WaitForSeconds(1);
		NextSceneCall();
	}

	void NextSceneCall()
	{
		Application.LoadLevel(NextScene);
	}
}
