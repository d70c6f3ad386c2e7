/*
 * Checks Level1's dashboard and bus scripts by starting the scene with chosen preferences and
 * feeding it command lines. The tests cover bump charges, the cash pop-up's timing, the indicator,
 * horn and light buttons, and the bus lights' blink.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DashboardTests
{
	[Fact]
	public void ABumpCostsAHundredAndShowsThePopUp ()
	{
		// Each bump takes 100: 250 falls to 150, then Bump2 leaves 50.
		Play.Start ("Level1", ("UserCash", 250));
		Play.Run ("hit Bump Bus");
		Assert.Equal (150, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal ("150", Play.Get<Text> ("Cash").text);
		Play.Showing ("CashPopUp");
		// 1.5 seconds is 15 frames, after which the pop-up is gone.
		Play.Run ("wait 1.5");
		Play.Hidden ("CashPopUp");
		Play.Run ("hit Bump2 Bus");
		Assert.Equal (50, PlayerPrefs.GetInt ("UserCash"));
	}

	[Fact]
	public void ABumpChargesOncePerContactAndNeverBelowZero ()
	{
		Play.Start ("Level1", ("UserCash", 150));
		// A second hit during the same contact costs nothing; after unhit, 50 minus 100 stops at
		// 0.
		Play.Run ("hit Bump Bus", "hit Bump Bus");
		Assert.Equal (50, PlayerPrefs.GetInt ("UserCash"));
		Play.Run ("unhit Bump Bus", "hit Bump Bus");
		Assert.Equal (0, PlayerPrefs.GetInt ("UserCash"));
	}

	[Fact]
	public void IndicatorsBlinkUntilPressedAgain ()
	{
		Play.Start ("Level1");
		Play.Run ("click Dashboard LeftIndicatorButtonclicked");
		Play.Hidden ("LeftIndi");
		Assert.True (Play.Get<AudioSource> ("IndicatorSound").enabled);
		// Seven frames later the left light is back on, and five more turn it off.
		Play.Run ("wait 0.7");
		Play.Showing ("LeftIndi");
		Play.Hidden ("RightIndi");
		Play.Run ("wait 0.5");
		Play.Hidden ("LeftIndi");

		Play.Run ("click Dashboard CenterIndicatorButtonclicked", "wait 0.7");
		Play.Showing ("LeftIndi", "RightIndi");
		Play.Run ("click Dashboard CenterIndicatorButtonclicked", "wait 1");
		Play.Hidden ("LeftIndi", "RightIndi");
		Assert.False (Play.Get<AudioSource> ("IndicatorSound").enabled);

		Play.Run ("click Dashboard hornButtonDown");
		Assert.True (Play.Get<AudioSource> ("HornSound").enabled);
		Play.Run ("click Dashboard hornButtonUp", "click Dashboard LightButtonClicked", "click Dashboard LightButtonClicked");
		Assert.False (Play.Get<AudioSource> ("HornSound").enabled);
		Play.Hidden ("SpotLight");
	}

	[Fact]
	public void TheBusLightsBlinkInTheirPattern ()
	{
		Play.Start ("Level1");
		Play.Showing ("LeftLight");
		// Four frames per change: on at the start, off after 0.4 seconds, on again after 0.8.
		Play.Run ("wait 0.4");
		Play.Hidden ("LeftLight");
		Play.Run ("wait 0.4");
		Play.Showing ("LeftLight");

		Play.Run ("click Bus rightindicatoron");
		Play.Showing ("RightLight");
		Play.Hidden ("LeftLight");
		Play.Run ("wait 0.4");
		Play.Hidden ("RightLight");

		Play.Run ("click Bus StopIndicator");
		Play.Showing ("LeftLight", "RightLight");
		Play.Run ("wait 0.4");
		Play.Hidden ("LeftLight", "RightLight");
		Play.Run ("click Bus leftindicatoron");
		Play.Showing ("LeftLight");

		Play.Run ("click Bus hornButtonDown");
		Assert.True (Play.Get<AudioSource> ("HornSound").enabled);
	}
}
