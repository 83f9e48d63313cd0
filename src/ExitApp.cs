/*
 * Handles the in-game exit popup, its buttons and a downloaded ad image. Start sends every button
 * to one click handler and starts a web request. WaitForRequest splits the reply into a store
 * package name and an image URL, and RealLoadImage turns that URL into the texture of img.
 * Clicking img opens the store page for that package, but only if the name passes a format check.
 * LateUpdate keeps the screen awake and shows the popup while Android's back key is held.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class ExitApp : MonoBehaviour
{ 
	
	public  GameObject yesBtn,noBtn,exitPop,exitMainMenuBtn,img;
	private string package;
	
	// Use this for initialization
	void Start ()
	
	{
		
		UIEventListener.Get(yesBtn).onClick+=OnButtonClick;
		UIEventListener.Get(noBtn).onClick+=OnButtonClick;
		UIEventListener.Get(exitMainMenuBtn).onClick+=OnButtonClick;
		UIEventListener.Get(img).onClick+=OnButtonClick;

		string url="http://www.studio-ads.example/ads_xml/xml.php";
		
		WWW www=new WWW(url);

		StartCoroutine(WaitForRequest(www));


	}
	
	void OnButtonClick(GameObject obj)
	{
		// The handler picks its action by GameObject name, so a renamed button silently stops
		// doing anything.
		switch (obj.name) {
		case "yesBtn":
				Application.Quit();
				break;
		case "noBtn":
				exitPop.SetActive(false);
				break;
		case "exitMainMenuBtn":
				Time.timeScale=1f;
				Application.LoadLevel("menu");
				break;
		case "img":
			OpenthisUrl();
			break;

		}
	}
	
	
	void  LateUpdate ()
	{
	Screen.sleepTimeout = -1;
	
	if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKey(KeyCode.Escape))
			{
				exitPop.SetActive(true);
			}
		}
	}
	
	IEnumerator WaitForRequest(WWW www)
	{
		yield return www;
		string url=null;
		
		if(www.error==null)
		{
			Debug.Log("WWW Ok!: " + www.data);
			// A reply of "pkg###img" gives package "pkg" and url "img", and any parts after the
			// second are ignored. With no "###" the url stays null, so RealLoadImage hides img.
			string[] result  = Regex.Split (www.data, "###");
			
			for(int i=0;i<result.Length;i++)
			{
				Debug.Log (result[i]);
				if(i==0)
				{
					package=result[i];
				}
				if(i==1)
				{
					url=result[i];
				}
			}
			
			Debug.Log("The package name::: "+package);
			Debug.Log("The package name::: "+url);
			StartCoroutine(RealLoadImage(package,url));
		}
		else
		{
			Debug.Log("WWW Error: "+ www.error);
		}
	}
	
	IEnumerator RealLoadImage(string package,string imageUrl)
	{
		if(!IsWebUrl(imageUrl))
		{
			img.SetActive(false);
			yield break;
		}
		WWW imageURLWWW = new WWW(imageUrl);
		
		yield return imageURLWWW;
		
		Texture2D tex=new Texture2D(2,2);
		if(imageURLWWW.error==null && tex.LoadImage(imageURLWWW.bytes))
		{
			img.GetComponent<UITexture>().mainTexture=tex;
		}
		else
		{
			img.SetActive(false);
		}
	   	yield return null;
	}
	
	public void OpenthisUrl()
	{
		if(!IsPackageName(package))
		{
			return;
		}
		Application.OpenURL("market://details?id="+package);
	}

	private static bool IsPackageName(string name)
	{
		// Needs at least two dot-separated parts, each starting with a letter: "com.game" passes,
		// but "game" and "1x.y" fail.
		return name != null && Regex.IsMatch(name, @"^[A-Za-z][A-Za-z0-9_]*(\.[A-Za-z][A-Za-z0-9_]*)+$");
	}

	private static bool IsWebUrl(string address)
	{
		System.Uri uri;
		return System.Uri.TryCreate(address, System.UriKind.Absolute, out uri) && (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps);
	}
}
