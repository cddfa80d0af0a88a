/*
 * Fills a fixed set of promo panels from an XML list of games fetched at runtime. Start, and any
 * later call to Set, hide every panel, download the XML from the URL for the current platform and
 * pass its games/game nodes to ProcessGames. ProcessGames writes each game's text and click link
 * into the panel chosen by its id. It then starts a separate thumbnail download per game. A panel
 * becomes visible only after its thumbnail arrives.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Xml;
public class MoreGamesManager : MonoBehaviour {
	/// <summary>
	/// Each loaded thumbnail adds 1/panel count, so with 4 panels each adds 0.25 and all four give
	/// 1.
	/// </summary>
	private float percentage;

	public GameObject[] moreGamesPanels;
	public string mGXMLUrlIOS="http://localhost/moregames.xml";
	public string mGXMLUrlWeb="http://localhost/moregames.xml";
	public string mGXMLUrlAndroid="http://localhost/moregames.xml";
	IEnumerator Start () {

		foreach (GameObject o in moreGamesPanels) {
			o.GetComponent<CanvasGroup> ().alpha = 0;
		}

		WWW www;
		if (Application.platform == RuntimePlatform.Android) {
			www = new WWW (mGXMLUrlAndroid);
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			www = new WWW (mGXMLUrlIOS);
		} else {
			www = new WWW (mGXMLUrlWeb);
		}
		yield return www;

		// On a failed request the panels stay at alpha 0.
		if (www.error == null) {
			Debug.Log ("Loaded following XML " + www.text);
			XmlDocument doc = new XmlDocument ();
			doc.XmlResolver = null;
			doc.LoadXml (www.text);
			ProcessGames (doc.SelectNodes ("games/game"));

		} else {
			Debug.Log ("ERROR: " + www.error);
		}

	}

	public void Set() {
		StartCoroutine (LaunchSet ());
	}


	IEnumerator LaunchSet() {

		foreach (GameObject o in moreGamesPanels) {
			o.GetComponent<CanvasGroup> ().alpha = 0;
		}
		WWW www;
		if (Application.platform == RuntimePlatform.Android) {
			www = new WWW (mGXMLUrlAndroid);
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			www = new WWW (mGXMLUrlIOS);
		} else {
			www = new WWW (mGXMLUrlWeb);
		}
		yield return www;

		if (www.error == null) {
			Debug.Log ("Loaded following XML " + www.text);
			XmlDocument doc = new XmlDocument ();
			doc.XmlResolver = null;
			doc.LoadXml (www.text);
			ProcessGames (doc.SelectNodes ("games/game"));

		} else {
			Debug.Log ("ERROR: " + www.error);
		}

	}


	void ProcessGames (XmlNodeList nodes) {
		////check if pregames objects left
		if (moreGamesPanels.Length < nodes.Count) {
			Debug.Log ("Please add remaining moreGames objects in scene!");
			return;
		}

		if (moreGamesPanels.Length > nodes.Count) {
			Debug.Log ("Please add remaining moreGames objects in XML!");
			return;
		}

		foreach (XmlNode node in nodes) {
			// Ids are 1-based, so id 2 fills panel index 1.
			int id = System.Convert.ToInt16 (node.Attributes.GetNamedItem ("id").Value);
			Debug.Log ("ID: "+id);
			string promoText = node.SelectSingleNode ("promoText").InnerText;
			string thumbURL = node.SelectSingleNode ("thumbURL").InnerText;
			string link = node.SelectSingleNode ("Link").InnerText;
			moreGamesPanels [id - 1].transform.Find ("Text").GetComponent<Text> ().text = promoText;
			// Clearing old listeners first keeps repeated Set calls from stacking several links on
			// one button.
			moreGamesPanels [id - 1].GetComponent<Button> ().onClick.RemoveAllListeners ();
			moreGamesPanels [id - 1].GetComponent<Button> ().onClick.AddListener (() => goPromoGame(link));
			StartCoroutine (setThumb (id-1, thumbURL));

		}


	}


	IEnumerator setThumb (int index, string thumbURL) {

		WWW www = new WWW (thumbURL);
		Debug.Log ("loading image "+www.progress);
		yield return www;
		// A failed thumbnail leaves its panel hidden and adds nothing to percentage.
		if (www.error != null) yield break;
		Debug.Log ("image loading..");
		moreGamesPanels [index].transform.Find ("Image").GetComponent<RawImage> ().texture = www.texture;
		moreGamesPanels [index].GetComponent<CanvasGroup> ().alpha = 1;
		percentage += 1f / moreGamesPanels.Length;
		Debug.Log ("image loaded "+index);


	}

	public void goPromoGame(string link) {
		Debug.Log ("Going to the game...");
		Application.OpenURL (link);
	}

}
