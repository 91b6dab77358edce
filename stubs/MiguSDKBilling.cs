// Stand-in for the anysdk Migu billing SDK: it shows nothing and takes no payment; it prints what
// the SDK would show and quits the game where the SDK would ask to.
using UnityEngine;

namespace anysdk
{
	public class MiguSDKBilling
	{
		public static readonly MiguSDKBilling instance = new MiguSDKBilling();

		public void ShowAboutUs() { Debug.Log("SDK: about us page"); }

		public void ShowMoreGames() { Debug.Log("SDK: more games page"); }

		public void ExitWithUI()
		{
			Debug.Log("SDK: exit");
			Application.Quit();
		}
	}
}
