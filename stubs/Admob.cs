// Stand-ins for the two AdMob ad plugins: they show nothing and print each call.
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour
{
	public void showBanner()
	{
		Debug.Log("AdmobVNTIS.showBanner");
	}
}

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
}

public class AdmobMIRETRA : MonoBehaviour
{
	public void showBanner()
	{
		Debug.Log("AdmobMIRETRA.showBanner");
	}

	public void hideBanner()
	{
		Debug.Log("AdmobMIRETRA.hideBanner");
	}
}

public class AdmobMIRETRA_Interstitial : MonoBehaviour
{
	public void showInterstitial()
	{
		Debug.Log("AdmobMIRETRA_Interstitial.showInterstitial");
	}
}
