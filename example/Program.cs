// The start: does Unity's part, a scene of panels, then clicks each panel.
using UnityEngine;
using UnityEngine.UI;
public static class Program {
	/// <summary>
	/// Each panel carries the types the manager looks up directly, a CanvasGroup and a Button, plus
	/// children named Text and Image that are found by name.
	/// </summary>
	public static MoreGamesManager Scene (int panels) {
		MoreGamesManager manager = new MoreGamesManager { moreGamesPanels = new GameObject[panels] };
		for (int i = 0; i < panels; i++) {
			manager.moreGamesPanels [i] = new GameObject ("Panel " + (i + 1), new CanvasGroup (), new Button (), new GameObject ("Text", new Text ()), new GameObject ("Image", new RawImage ()));
		}
		return manager;
	}
	public static void Main () {
		MoreGamesManager manager = Scene (2);
		// The stub finishes the whole coroutine here, so the texts are already set when the loop
		// reads them.
		manager.StartCoroutine ("Start");
		foreach (GameObject o in manager.moreGamesPanels) {
			Debug.Log (o.name + ": " + o.transform.Find ("Text").GetComponent<Text> ().text);
			o.GetComponent<Button> ().onClick.Invoke ();
		}
	}
}
