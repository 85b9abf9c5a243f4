/*
 * Exposes public, parameterless methods, one per ad network and format, that each forward a single
 * call to LPADManager.Instance: interstitials for AdMob, GDT, Unity and Vungle, and banners for
 * AdMob and GDT, with nothing else kept or checked.
 */
using UnityEngine;

public class ADTEST : MonoBehaviour {


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}


    public void ShowAdmob()
    {
        LPADManager.Instance.showInterstitial(LPADManager.ADType.Admob);
    }

    public void ShowGDT()
    {
		LPADManager.Instance.showInterstitial(LPADManager.ADType.GDT);
    }


    public  void ShowUnity()
    {

		LPADManager.Instance.showInterstitial(LPADManager.ADType.Unity);
    }


    public void ShowVungle()
    {
		LPADManager.Instance.showInterstitial(LPADManager.ADType.Vungle);
    }

   

    public void ShowAdmobBanner()
    {
		LPADManager.Instance.showBanner(LPADManager.ADType.Admob);
    }

    public void ShowGDTBanner()
    {
		LPADManager.Instance.showBanner(LPADManager.ADType.GDT);
    }





}
