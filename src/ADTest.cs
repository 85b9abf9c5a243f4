/*
 * Draws a debug grid of immediate-mode buttons that forward to the LPADManager singleton. The left
 * column shows an AdMob or Facebook banner or hides all banners, and the right column requests
 * interstitials from four providers.
 */
using UnityEngine;
public class ADTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
		// Update is called once per frame
		void Update () {
		
	}

	/// <summary>
	/// OnGUI can run several times per frame, but GUI.Button returns true only on the event where
	/// the click lands, so each click sends one request.
	/// </summary>
	void OnGUI(){

		if (GUI.Button (new Rect(10,10,100,50),"ShowAdmobBanner"))
		{
			LPADManager.Instance.showBanner (LPADManager.ADType.Admob);
		}

		if (GUI.Button (new Rect(10,110,100,50),"ShowFaceBanner"))
		{
			LPADManager.Instance.showBanner (LPADManager.ADType.FaceBook);
		}

		if (GUI.Button (new Rect (10, 210, 100, 50), "HideBanner"))
		{ 
			LPADManager.Instance.HideBanner ();		
		}


		if (GUI.Button (new Rect(210,10,100,50),"ShowAdmobFull"))
		{
			LPADManager.Instance.showInterstitial (LPADManager.ADType.Admob);
		}

		if (GUI.Button (new Rect(210,110,100,50),"ShowFaceBookFull"))
		{
			LPADManager.Instance.showInterstitial (LPADManager.ADType.FaceBook);
		}
		if (GUI.Button (new Rect(210,210,100,50),"ShowUnityFull"))
		{
			LPADManager.Instance.showInterstitial (LPADManager.ADType.Unity);
		}
		if (GUI.Button (new Rect(210,310,100,50),"ShowVungleFull"))
		{
			LPADManager.Instance.showInterstitial (LPADManager.ADType.Vungle);
		}
	}
	}
