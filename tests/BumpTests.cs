using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class BumpTests
{
	[Fact]
	public void ACollisionWithThePlayerCostsAHundredOnce ()
	{
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt ("UserCash", 150);
		Host.Scenes.Clear ();
		Host.Scenes.Add (("Bump", () => { }));
		Application.LoadLevel (0);
		Host.RunFrame (0.1f);
		GameObject bus = new GameObject ("Bus") { tag = "Player" };
		GameObject bump = new GameObject ("Bump");
		CashDeductionScript script = bump.AddComponent<CashDeductionScript> ();
		script.cashText = new GameObject ("CashText").AddComponent<Text> ();
		GameObject popUp = new GameObject ("CashPopUp");
		Host.RunFrame (0.1f);
		Assert.False (popUp.activeSelf);

		Host.RunFrame (0.1f, () => bump.SendMessage ("OnCollisionEnter", new Collision (bus)));
		Host.RunFrame (0.1f, () => bump.SendMessage ("OnCollisionEnter", new Collision (bus)));

		Assert.Equal (50, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal ("50", script.cashText.text);
		Assert.True (popUp.activeSelf);
	}
}
