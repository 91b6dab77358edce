// Stand-in for the Mi billing SDK: it takes no payment and answers every purchase unpaid, with
// PayResult(0) on the Shop_Manager object.
using UnityEngine;

public class MiSDKProcessor
{
	public static readonly MiSDKProcessor instance = new MiSDKProcessor();

	/// <summary>Set only by a test's own call; the answer is then paid, PayResult(station).</summary>
	public bool Paid;

	public void Billing(int station)
	{
		GameObject.Find("Shop_Manager").SendMessage("PayResult", Paid ? station : 0);
	}
}
