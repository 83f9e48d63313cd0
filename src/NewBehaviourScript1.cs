/*
 * Runs one race scene: the HUD, the pause, sound and camera buttons, the countdown, the finish
 * screen and the saved star ratings. Start clears shared static and PlayerPrefs state through
 * Reset, sets the time budget from PlayerTimer.levelNo, gives both AI trucks random top speeds,
 * and starts timerCount along with the same ad request and image loading as ExitApp. Update checks
 * GameFinishScript.comp every frame; the first time it is set, Update stops the timer, saves stars
 * and shows the finish panel. timerCount shows the crash panel instead if time runs out first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class NewBehaviourScript1 : MonoBehaviour
{
	public GameObject car1,car2;
	
	public UILabel lapstxt;
	
	public GameObject car;
	public GameObject popup;
	public GameObject checkPoint;
	public UILabel timer; 
	public GameObject PlayBtn;
	public GameObject pauseBtn;
	/// <summary>
	/// Seconds left in the race: Reset sets it to 180, Start adds 20 per level, and timerCount
	/// counts it down to 0.
	/// </summary>
	public static int baseTime;
	
	public GameObject MoreGames;
	
	public GameObject mainScreenPanel;
	public GameObject GameOverPanel;
	public GameObject finishPanel;
	public GameObject crashPanel;
	public UILabel _speed;
	
	public GameObject ReloadBtn;
	public GameObject MainMenuBtn;
	public GameObject moreGamesBtn2;
	public GameObject musicBg;
	public GameObject gameOver;
	public static int score=0;
	
	public UILabel Rank,BestTime,Player1Time,Player2Time,Player3Time,Player1Coins,Player2Coins,Player3Coins;
	/// <summary>
	/// The starting value of baseTime for this race, kept so postStarData can work out how long the
	/// race took.
	/// </summary>
	private float timeLimit;
	
	public GameObject soundoffBtn;
	public GameObject soundonBtn;
	public GameObject mainmenu2;
	public GameObject moreGamePause;
	public GameObject Restart;
	public GameObject stearing;
	public GameObject brk;
	public GameObject img;
	private string package;

	public GameObject[] levels;
	public GameObject[] levelObj;

	
	/// <summary>
	/// Set to 1 once the finish screen has run; Update also keeps the background music off after
	/// that.
	/// </summary>
	int finishShown=0;
	AdmobVNTIS banner;
	AdmobVNTIS_Interstitial interstitial;
	
	
	private static int _timeLeft;
	public UILabel _timeLeftLabel;
	
	private static float _topSpeed;
	public UILabel _topSpeedLabel;
	
	public UILabel _damageLabel;
	
	public UILabel _timerLeft;
	
	GameObject firstCam,secondCam;
	public GameObject cameraBtn;
	int h=0;
	
	public static bool timeOut=false;

	/// <summary>
	/// Runs before Start, so the front camera is already off when the race begins. The path lookup
	/// needs a frontCam child under an object with the same name as car.
	/// </summary>
	void Awake ()
	{
	
		firstCam = GameObject.Find ("backCam");
		
		secondCam = GameObject.Find (car.name+"/frontCam");
		
		secondCam.SetActive (false);
	}

	// Use this for initialization
	
	void Start ()
	{ h=0;
		
		// gameMode 0 shows the steering control and moves the brake button, 1 hides the steering
		// and moves the brake slightly left, and 3 only hides the steering. Any other value leaves
		// the layout as the scene has it.
		if(PlayerPrefs.GetInt("gameMode")==0)
		{
			
			stearing.SetActive(true);
			brk.transform.localPosition=new Vector3(-170.8f,-21.8f,-251.5f);
			
		}	
					
		else if(PlayerPrefs.GetInt("gameMode")==1)
		{
			
			stearing.SetActive(false);
			brk.transform.localPosition=new Vector3(-173.1f,-21.8f,-251.5f);
		}
		
		else if(PlayerPrefs.GetInt("gameMode")==3)
		{
			stearing.SetActive(false);
		}

		Reset();//call to the static method for Resetting All the existing value
		
		// This must come after Reset, which sets 180: for example, levelNo 2 gives 180 + 40 = 220
		// seconds.
		baseTime+= PlayerTimer.levelNo*20;
		
			_topSpeed=80f;
			_timeLeft=0;
	//Random veclocity invoked each time game is played
		int _minMaxSpeed=Random.Range(35,40);
		// Both AI trucks get a top speed in [35, 49); int Random.Range excludes the upper bound.
		int _topSpeedValue =Random.Range(45,50);
		
		car1.GetComponent<SmartAICar2_3>().maxSpeed=Random.Range(_minMaxSpeed,_topSpeedValue);
		car2.GetComponent<SmartAICar2_3>().maxSpeed=Random.Range(_minMaxSpeed,_topSpeedValue);
		
	if (Application.loadedLevelName == "RealTruckRacinghill")
	{
			Debug.Log("THE value of the PlayerTimer.levelNo"+PlayerTimer.levelNo);
			// On the hill scene, levelNo 2 enables levelObj[0], 3 enables levelObj[1] and so on,
			// so levelNo must be at least 2 there.
			levelObj[PlayerTimer.levelNo-2].SetActive(true);
		}
	
	
		PlayerPrefs.SetFloat ("distance", 8.47f);
		PlayerPrefs.SetFloat ("height", 3.91f);
		PlayerPrefs.SetInt ("score", 0);
		finishShown=0;

		if (PlayerPrefs.GetInt ("snd") == 0) {
			AudioListener.volume = 0;
			soundonBtn.SetActive (false);
			soundoffBtn.SetActive (true);
		} else {
			AudioListener.volume = 1;
			soundonBtn.SetActive (true);
			soundoffBtn.SetActive (false);
		}
		
		if (Application.platform == RuntimePlatform.Android){
			
			// On Android the scene must contain an object named AdmobVNTISObject.
			banner = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
			banner.showBanner();
		}

		PlayerPrefs.SetInt("comp",2);
		
		// Button Calll
		
		UIEventListener.Get(pauseBtn).onClick+=OnButtonClk;
		
		UIEventListener.Get(PlayBtn).onClick+=OnButtonClk;
			
		UIEventListener.Get(MoreGames).onClick+=OnButtonClk;
			
		UIEventListener.Get(ReloadBtn).onClick+=OnButtonClk;
	
		UIEventListener.Get(MainMenuBtn).onClick+=OnButtonClk;
			
		UIEventListener.Get(moreGamesBtn2).onClick+=OnButtonClk;
			
		UIEventListener.Get(soundoffBtn).onClick+=OnButtonClk;
	
		UIEventListener.Get(soundonBtn).onClick+=OnButtonClk;
			
		UIEventListener.Get(mainmenu2).onClick+=OnButtonClk;
			
		UIEventListener.Get(moreGamePause).onClick+=OnButtonClk;
	
		UIEventListener.Get(Restart).onClick+=OnButtonClk;
			
		UIEventListener.Get(cameraBtn).onClick+=OnButtonClk;

		UIEventListener.Get(img).onClick+=OnButtonClk;
			
		// All Button Call Completed
		

	
		string url="http://www.studio-ads.example/ads_xml/xml.php";
		
		WWW www=new WWW(url);
		
		StartCoroutine(WaitForRequest(www));
		
		// Read after Start has set baseTime and before timerCount starts lowering it.
		timeLimit=baseTime;
		// Started by name; it restarts itself every second, and StopAllCoroutines in Update ends
		// that chain when the race is finished.
		StartCoroutine("timerCount");
	}
	
	void OnButtonClk(GameObject obj)
	{
		switch (obj.name) {
		
		
	// Reloads the desert scene when already in it, and the hill scene from any other scene.
	// timeScale is set back to 1 first because it carries over into the loaded scene.
	case "reset":
			
		Debug.Log("ResetBtnCalled...");	
			Time.timeScale=1f;
			
			if(Application.loadedLevelName=="Real Truck Racing desurt")
			{
				Application.LoadLevel("Real Truck Racing desurt");
			}
			else
			{
				Application.LoadLevel("RealTruckRacinghill");
			}
			break;
			
	   	// Freezing timeScale also freezes the countdown, because WaitForSeconds in timerCount runs
	   	// on scaled time. Volume is only changed when sound is on, so a muted player stays muted
	   	// after resuming.
	   	case "PauseBtn":
					
					if(PlayerPrefs.GetInt("snd")==1)
					{
						AudioListener.volume =0;
					}
			
					PlayBtn.SetActive(true);
					pauseBtn.SetActive(false);	
		
					Time.timeScale=0f;
			break;
			
		case "PlayBtn":
			
			
					if(PlayerPrefs.GetInt("snd")==1)
					{
						AudioListener.volume =1;
					}
			
					PlayBtn.SetActive(false);
					pauseBtn.SetActive(true);
					Time.timeScale=1f;
			break;

		case "mainmenuBtn":

		
					Reset();
					Time.timeScale=1f;
					Application.LoadLevel("menu");
			Debug.Log("main manu btn clk");
					break;
			
		// SoundOff is the button shown while muted, so clicking it turns sound on and stores snd
		// 1; SoundOn does the reverse.
		case "SoundOff":
			soundoffBtn.SetActive(false);
			soundonBtn.SetActive(true);
			AudioListener.volume =1;
			PlayerPrefs.SetInt("snd",1);
			break;
		
		case "SoundOn":
		
			AudioListener.volume =0;
			soundoffBtn.SetActive(true);	
		    soundonBtn.SetActive(false);
			PlayerPrefs.SetInt("snd",0);
			
					break;

		// nextBtn and reloadBtn both load the loading scene with only and reload set to 1; only
		// nextBtn calls Reset first.
		case "nextBtn":
		
			Reset();
				PlayerPrefs.SetInt("only",1);
				PlayerPrefs.SetInt("reload",1);

					Time.timeScale=1f;
					Debug.Log("level clicked :"+menu.userlevel);
				Application.LoadLevel("loading");
			break;

		case "reloadBtn":
					
					Debug.Log("reload");
					Time.timeScale=1f;
					PlayerPrefs.SetInt("only",1);
					PlayerPrefs.SetInt("reload",1);
					Application.LoadLevel("loading");	
					break;

		case "cameraBtn":
			if(firstCam.activeSelf)
			{
				firstCam.SetActive(false);
				secondCam.SetActive (true);
				
			}
			else
			{
				firstCam.SetActive(true);
				secondCam.SetActive (false);
			}
			break;	
		case "MoreGBtn":
			Application.OpenURL("market://search?q=pub:Sample+Studio");
			
			break;
		case "img":
			OpenthisUrl();
			
			break;
		}
	}
	
	/// <summary>
	/// Rewrites the player's entry in the starData string, where entries are separated by '|' and
	/// slot userlevel-1 belongs to the current level. It also stores a separate lNstar value of 1
	/// or 2, because the int Random.Range(1,3) never returns 3.
	/// </summary>
	private void postStarData()
	{
		string strfirstStar=string.Empty;
		// If nothing is saved, these nine null entries remain and add nothing when appended. A
		// first save for level 2 with star S is therefore "|S|||||||".
		string[] arrStar=new string[9];
		
		strfirstStar=PlayerPrefs.GetString("starData");
		
			if(strfirstStar!=string.Empty)
			{
					arrStar=strfirstStar.Split('|');
					Debug.Log(arrStar.Length);
			}
			
			// baseTime holds the seconds left, so this is the time the race took.
			int raceTime=Mathf.RoundToInt(timeLimit-baseTime);
		
			string str_returnStar=string.Empty;
			// Used only when none of the ranges below matches: the text "1" or "2".
			str_returnStar=str_returnStar+Random.Range(1,3);
		
		if(menu.userlevel==1)
		{
			PlayerPrefs.SetInt("l1star",Random.Range(1,3));
		}
		if(menu.userlevel==2)
		{
			PlayerPrefs.SetInt("l2star",Random.Range(1,3));
		}
		if(menu.userlevel==3)
		{
			PlayerPrefs.SetInt("l3star",Random.Range(1,3));
		}
		
		if(menu.userlevel==4)
		{
			PlayerPrefs.SetInt("l4star",Random.Range(1,3));
		}
		
		if(menu.userlevel==5)
		{
			PlayerPrefs.SetInt("l5star",Random.Range(1,3));
		}
		
		if(menu.userlevel==6)
		{
			PlayerPrefs.SetInt("l6star",Random.Range(1,3));
		}
		
		if(menu.userlevel==7)
		{
			PlayerPrefs.SetInt("l7star",Random.Range(1,3));
		}
		
		if(menu.userlevel==8)
		{
			PlayerPrefs.SetInt("l8star",Random.Range(1,3));
		}
		
		if(menu.userlevel==9)
		{
			PlayerPrefs.SetInt("l9star",Random.Range(1,3));
		}
					
			
			 // Against the seconds left: a race time as long or longer gives 1 star, half to all of
			 // it 2, a third to a half 3; a shorter time keeps the random value.
			 if(raceTime>=baseTime )
			{
				
				// Worked example with 220 seconds given. 100 left means raceTime 120, which gives
				// 1 star. 130 left means raceTime 90 and 2 stars, since 180 ≥ 130. 150 left means
				// raceTime 70 and 3 stars, since 210 ≥ 150 but 140 < 150.
				str_returnStar="1";
				
			}
			else if(raceTime*2>=baseTime && raceTime<baseTime)
			{
				
				str_returnStar="2";
				
			}
			else if(raceTime*3>=baseTime && raceTime*2<baseTime)
			{
			
				str_returnStar="3";
			}
	
			string result=string.Empty;
	
	// Copies every saved entry except the current level's, which gets the new star. A userlevel
	// outside 1..length replaces nothing.
	for(int i=0;i<arrStar.Length;i++)
	{
				if(i==menu.userlevel-1)
				{
					
					result=result+str_returnStar;
				}
				else
				{
					result=result+arrStar[i];
				}
		
				if(i< arrStar.Length-1)
				{
					result=result+"|";
				}
	}
	
	Debug.Log("result"+result);
	PlayerPrefs.SetString("starData",result);
}
	
	void Update ()
	{
			
			// The int cast truncates, so a speed of 57.8 shows as 57 Km/h.
			float speed=(int)car.GetComponent<CarControllerV2>().Speed;
			
			if( _topSpeed <= speed)
			{
			}
			
			if(speed>0f && speed<1f)
			{
				_speed.text = "0 Km/h";
			}
			else
			{
				_speed.text =speed.ToString()+" Km/h";
			}
			if(cube3.wrongWay)
		{
			popup.SetActive(true);
		}
		else
		{
			popup.SetActive(false);
		}
		   	// Checked every frame, so the music follows the music setting and stays off once the
		   	// finish screen has shown.
		   	if (PlayerPrefs.GetInt ("music") == 0 || finishShown==1) {
			musicBg.GetComponent<AudioSource> ().enabled = false;
		} else {
			musicBg.GetComponent<AudioSource> ().enabled = true;
		
		}
		
		// finishShown makes the finish screen run once even though comp stays true on later frames.
		if (GameFinishScript.comp == true && finishShown==0) {
		
			Rank.text=PlayerTimer._yourPos.ToString();
			BestTime.text=PlayerTimer._yourTime.ToString ();
			
			// Stops timerCount so the time-out screen cannot appear after finishing; any ad
			// coroutines still running stop as well.
			StopAllCoroutines();

			finishShown=1;
			postStarData();
			
			PlayerPrefs.SetInt("level",menu.userlevel+1);
			
			
			// The finish sound plays only when sound is on; the background music is off in both
			// cases.
			if (PlayerPrefs.GetInt ("snd") == 0) {
			gameOver.GetComponent<AudioSource>().enabled=false;
			musicBg.GetComponent<AudioSource>().enabled=false;
				
			} else {
			gameOver.GetComponent<AudioSource>().enabled=true;
			musicBg.GetComponent<AudioSource>().enabled=false;
			}
			
			if(menu.userlevel==4)
			{
				mainScreenPanel.SetActive(false);
				GameOverPanel.SetActive(true);
				finishPanel.SetActive(true);
				ReloadBtn.SetActive(true);
				
				car.SetActive(false);
			}
			else
			{
				mainScreenPanel.SetActive(false);
				GameOverPanel.SetActive(true);
				finishPanel.SetActive(true);
				ReloadBtn.SetActive(true);
				car.SetActive(false);
			}
			
			PlayerPrefs.SetInt("doits",0);
			Time.timeScale=1f;
			
		}
		
		if(PlayerPrefs.GetInt("crash")==1)
		{
			Debug.Log ("in code");
			PlayerPrefs.SetInt("crash",0);
		}
		 
	}
	
	void ShowLeftTime()
	{
		_timeLeft=baseTime;
		Debug.Log("LeftTime is::: "+_timeLeft);
	}
	
	IEnumerator timerCount()
	{
		baseTime--;
		// For an int this means baseTime == 0. Starting from 220, that happens on the 220th call,
		// after 219 one-second waits.
		if (baseTime >=0 && baseTime<1) {
			mainScreenPanel.SetActive(false);
			GameOverPanel.SetActive(true);
			
			crashPanel.SetActive(true);
			ReloadBtn.SetActive(true);
			timeOut=true;
			car.GetComponent<CarControllerV2>().enabled=false;
			Time.timeScale=0f;
		} else {
			
			yield return new WaitForSeconds (1.0f);
			StartCoroutine("timerCount");	
		}
	
	}
	
	// LoadScene
	IEnumerator loadScene(string loadscene){
	
		// Collects garbage before loading starts. timeScale is reset because it carries over into
		// the loaded scene.
		System.GC.Collect();
		
	AsyncOperation async = Application.LoadLevelAsync(loadscene);
	Time.timeScale=1;
	yield return async;
	
}
	/// <summary>
	/// Static, so it can be called without an instance. _pos starts at 1 so the first finisher in
	/// GameFinishScript gets place 1, and clearing GameFinishScript.comp lets the finish screen
	/// show again.
	/// </summary>
	public static void Reset()
	{
		PlayerPrefs.SetInt("nowstop",0);
		PlayerPrefs.SetInt("skid",0);
		PlayerPrefs.SetFloat("speed",0);
		PlayerPrefs.SetInt("speedPressed",0);
		PlayerPrefs.SetFloat("back",0);
		PlayerPrefs.SetInt("backPressed",0);
		PlayerPrefs.SetFloat("up",0);
		PlayerPrefs.SetInt("upPressed",0);
		PlayerPrefs.SetFloat("down",0);
		PlayerPrefs.SetInt("downPressed",0);
		PlayerPrefs.SetInt ("comp",0);
		PlayerPrefs.SetInt ("backss",0);
		PlayerPrefs.SetInt ("launch",0);
		cube3.nowreset=false;
		
		GameFinishScript.comp=false;
		PlayerPrefs.SetInt ("Player1Time",0);
		PlayerPrefs.SetInt ("Player2Time",0);
		PlayerPrefs.SetInt ("Player3Time",0);
		
		PlayerTimer._pos=1;
		PlayerTimer._yourPos=0;
		PlayerTimer._player1Pos=0;
		PlayerTimer._player2Pos=0;
		PlayerTimer._player3Pos=0;
		PlayerTimer._yourTime=null;
		PlayerTimer._player1Time=null;
		PlayerTimer._player2Time=null;
		PlayerTimer._player3Time=null;
		
			baseTime=180;
			
			_topSpeed=80f;
			_timeLeft=0;
			PlayerTimer._damage=0;
			timeOut=false;
	}
	
	/// <summary>
	/// Freezes the truck, moves it to levels[levelNo-1] facing yaw 100 for levelNo 1 to 9, and
	/// restores physics one second later. Any other levelNo leaves it in place but still frozen for
	/// that second. Invoke runs on scaled time, so pausing makes the freeze last longer.
	/// </summary>
	public void resetTruckPosition()
	{
		car.rigidbody.isKinematic=true;
		if(PlayerTimer.levelNo==1)
		{
		
		car.transform.position = new Vector3(levels[PlayerTimer.levelNo-1].transform.position.x,levels[PlayerTimer.levelNo-1].transform.position.y,levels[PlayerTimer.levelNo-1].transform.position.z);
			car.transform.rotation=Quaternion.Euler(0,100,0);
		}
		if(PlayerTimer.levelNo==2)
		{
		car.transform.position = new Vector3(levels[PlayerTimer.levelNo-1].transform.position.x,levels[PlayerTimer.levelNo-1].transform.position.y,levels[PlayerTimer.levelNo-1].transform.position.z);
			car.transform.rotation=Quaternion.Euler(0,100,0);
		}
		if(PlayerTimer.levelNo==3)
		{
		car.transform.position = new Vector3(levels[PlayerTimer.levelNo-1].transform.position.x,levels[PlayerTimer.levelNo-1].transform.position.y,levels[PlayerTimer.levelNo-1].transform.position.z);
			car.transform.rotation=Quaternion.Euler(0,100,0);
		}
		if(PlayerTimer.levelNo==4)
		{
		car.transform.position = new Vector3(levels[PlayerTimer.levelNo-1].transform.position.x,levels[PlayerTimer.levelNo-1].transform.position.y,levels[PlayerTimer.levelNo-1].transform.position.z);
			car.transform.rotation=Quaternion.Euler(0,100,0);
		}
		if(PlayerTimer.levelNo==5)
		{
		car.transform.position = new Vector3(levels[PlayerTimer.levelNo-1].transform.position.x,levels[PlayerTimer.levelNo-1].transform.position.y,levels[PlayerTimer.levelNo-1].transform.position.z);
			car.transform.rotation=Quaternion.Euler(0,100,0);
		}
		if(PlayerTimer.levelNo==6)
		{
		car.transform.position = new Vector3(levels[PlayerTimer.levelNo-1].transform.position.x,levels[PlayerTimer.levelNo-1].transform.position.y,levels[PlayerTimer.levelNo-1].transform.position.z);
			car.transform.rotation=Quaternion.Euler(0,100,0);
		}
		if(PlayerTimer.levelNo==7)
		{
		car.transform.position = new Vector3(levels[PlayerTimer.levelNo-1].transform.position.x,levels[PlayerTimer.levelNo-1].transform.position.y,levels[PlayerTimer.levelNo-1].transform.position.z);
			car.transform.rotation=Quaternion.Euler(0,100,0);
		}
		if(PlayerTimer.levelNo==8)
		{
		car.transform.position = new Vector3(levels[PlayerTimer.levelNo-1].transform.position.x,levels[PlayerTimer.levelNo-1].transform.position.y,levels[PlayerTimer.levelNo-1].transform.position.z);
			car.transform.rotation=Quaternion.Euler(0,100,0);
		}
		if(PlayerTimer.levelNo==9)
		{
		car.transform.position = new Vector3(levels[PlayerTimer.levelNo-1].transform.position.x,levels[PlayerTimer.levelNo-1].transform.position.y,levels[PlayerTimer.levelNo-1].transform.position.z);
			car.transform.rotation=Quaternion.Euler(0,100,0);
		}
		
		Invoke("EnableRigidbodyComponent",1f);
	}
	
	void EnableRigidbodyComponent()
	{
		car.rigidbody.isKinematic=false;
	}

	/// <summary>
	/// Same flow as in ExitApp: the reply is split on "###" into a package name and an image URL. A
	/// missing second part leaves url null, so RealLoadImage hides img.
	/// </summary>
	IEnumerator WaitForRequest(WWW www)
	{	
		yield return www;
		string url=null;
		
		if(www.error==null)
		{
			Debug.Log("WWW Ok!: " + www.data);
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
		
		// 2x2 is only a starting size: LoadImage resizes the texture to the decoded image and
		// returns false for bytes it cannot decode.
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
	
	/// <summary>
	/// Opens the store page only for a package that passes IsPackageName, so an empty or malformed
	/// reply makes clicking do nothing.
	/// </summary>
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
		return name != null && Regex.IsMatch(name, @"^[A-Za-z][A-Za-z0-9_]*(\.[A-Za-z][A-Za-z0-9_]*)+$");
	}

	/// <summary>
	/// Accepts only absolute http or https addresses; a null address fails TryCreate, so the result
	/// is false.
	/// </summary>
	private static bool IsWebUrl(string address)
	{
		System.Uri uri;
		return System.Uri.TryCreate(address, System.UriKind.Absolute, out uri) && (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps);
	}
	
}
