// Tests of the manager's jobs, through the example's scene, against the served stubs/www.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
public class MoreGamesManagerTests {
	/// <summary>
	/// Console output is redirected before the coroutine runs, so the returned writer captures
	/// every Debug.Log and OpenURL line the stubs print.
	/// </summary>
	static StringWriter Start (MoreGamesManager manager) {
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		manager.StartCoroutine ("Start");
		return log;
	}

	[Fact]
	public void ShowsTheGamesAndOpensALink () {
		MoreGamesManager manager = Program.Scene (2);
		StringWriter log = Start (manager);
		GameObject panel = manager.moreGamesPanels [1];
		Assert.Equal ("Play Game Two", panel.transform.Find ("Text").GetComponent<Text> ().text);
		Assert.Equal (File.ReadAllBytes ("../../../stubs/www/2.png"), panel.transform.Find ("Image").GetComponent<RawImage> ().texture);
		Assert.Equal (1, panel.GetComponent<CanvasGroup> ().alpha);
		panel.GetComponent<Button> ().onClick.Invoke ();
		Assert.EndsWith ("OpenURL https://example.com/game2\n", log.ToString ());
	}

	/// <summary>
	/// Each case expects a logged message and the first panel left hidden at alpha 0: an
	/// unreachable file, or too few or too many panels for the served XML.
	/// </summary>
	[Theory]
	[InlineData ("http://localhost/none.xml", 2, "ERROR: ")]
	[InlineData ("http://localhost/moregames.xml", 1, "in scene!")]
	[InlineData ("http://localhost/moregames.xml", 3, "in XML!")]
	public void ShowsNothingOnAnError (string url, int panels, string message) {
		MoreGamesManager manager = Program.Scene (panels);
		manager.mGXMLUrlWeb = url;
		Assert.Contains (message, Start (manager).ToString ());
		Assert.Equal (0, manager.moreGamesPanels [0].GetComponent<CanvasGroup> ().alpha);
	}

	[Fact]
	public void SetLoadsAgainAndAClickOpensOnce () {
		MoreGamesManager manager = Program.Scene (2);
		string url = manager.mGXMLUrlWeb;
		// The first load fails on purpose, so the later Set calls must load the restored address
		// themselves.
		manager.mGXMLUrlWeb = "http://localhost/none.xml";
		StringWriter log = Start (manager);
		manager.mGXMLUrlWeb = url;
		manager.Set ();
		// Set is called twice, so the single expected open shows listeners from earlier calls do
		// not pile up on the button.
		manager.Set ();
		// Clearing drops the loading output, leaving only what the click prints.
		log.GetStringBuilder ().Clear ();
		manager.moreGamesPanels [0].GetComponent<Button> ().onClick.Invoke ();
		Assert.Equal ("Going to the game...\nOpenURL https://example.com/game1\n", log.ToString ());
	}
}
