using UnityEngine;

public class splash : MonoBehaviour {
	
	
	// Splash Screen
	public string SceneName; // The name of Scene to Load
	public int splashTime = 1; // This affects how long the Splash screen will be shown before next level loaded
	
	
	// Use this for initialization
	void Start () 
	
	{	
		// A missing key reads as 0, so these defaults are written only on first launch.
		if(PlayerPrefs.GetInt("level") == 0)
		{
			PlayerPrefs.SetInt("level",1);
			PlayerPrefs.SetInt("snd",1);
			PlayerPrefs.SetInt("music",1);
			PlayerPrefs.SetInt("vib",1);
			
			// All four ranks start at 0.
			PlayerPrefs.SetInt("Rank",0);	// 01
			PlayerPrefs.SetInt("Rank_02",0);
			PlayerPrefs.SetInt("Rank_03",0);
			PlayerPrefs.SetInt("Rank_04",0);
			
						
		} 
		
		
	}
	
	// Update is called once per frame
	void Update() 
	
	{
		
		// This dictates the time before loaded the next level
		// The time setup can only be done in Unity Editor (Do NOT change it in this code)
		if(Time.time>splashTime)
		{
			Application.LoadLevel(SceneName);
		}
		
		
				
	}
}
