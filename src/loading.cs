/*
 * Loads one of two race scenes in the background, chosen by PlayerTimer.levelNo, while a wheel
 * spins, and lets the scene take over five seconds after Start; on Android it also shows then
 * hides a banner and shows an interstitial ad.
 */
using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour {
    
	public GameObject wheel;
	private AdmobMIRETRA_Interstitial adInterstitial;
	private AdmobMIRETRA ad;
	private AsyncOperation async = null;	
	// Use this for initialization
	void Start () {
		if(Application.platform == RuntimePlatform.Android)
		    {
			ad = (AdmobMIRETRA)GameObject.Find ("AdmobMIRETRAObject").GetComponent ("AdmobMIRETRA");
			if(ad != null)
			{
				ad.showBanner();
				ad.hideBanner();
			}
		}





		// A levelNo of 1 picks the desert scene; any other value picks the hill scene.
		if(PlayerTimer.levelNo == 1)async = Application.LoadLevelAsync("Real Truck Racing desurt");
		else async = Application.LoadLevelAsync("RealTruckRacinghill");
		// Holding activation keeps this screen visible until LoadLevel releases it.
		async.allowSceneActivation = false;
		Invoke("LoadLevel",5f);
	}
	
	//*************************************************  update
	void Update () {
		
		// spin wheel
		wheel.transform.Rotate(0,0,Time.deltaTime*90,Space.World);
	}
	void LoadLevel()
	{
		async.allowSceneActivation = true;
		// This also clears any other pending Invoke calls on this component.
		CancelInvoke ();
		StartCoroutine("timerCount2");
	}
	IEnumerator timerCount2()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			adInterstitial = (AdmobMIRETRA_Interstitial)GameObject.Find ("AdmobMIRETRAInterstitialObject").GetComponent ("AdmobMIRETRA_Interstitial");
			if(adInterstitial != null)
			{
				adInterstitial.showInterstitial();
				yield return new WaitForSeconds(0.1f);
				StartCoroutine("run");
			}
		}
	}
	IEnumerator run()
	{
		yield return new WaitForSeconds(5f);
		async.allowSceneActivation = true;
	}
}
