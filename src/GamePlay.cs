/*
 * Runs one parking level. Start sets audio and cameras, then Initializ places the car at this
 * object, reads the level number from the scene name, sets the timer and shows the first parking
 * spot. It then counts down and switches to the timer panel. startGame releases the car; onParked,
 * collisioneffect and Timeup move the round on until LeveComplete, levelFailed or Timeup freezes
 * the car, shows a result panel and adds the level score to the TotalScore preference. The static
 * fields are shared with other scripts, lastUi records which panel to restore after a pause or
 * warning, and interstitial ads are requested and shown around these transitions.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using System.Text;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine.SocialPlatforms;



public class GamePlay : MonoBehaviour
{
	private Material skyBoxMaterial;
	public GameObject[] cam_;
	/// <summary>
	/// Panels by index: 0 level complete, 1 failed, 2 all levels complete, 3 pause, 4 time up, 6
	/// countdown, 8 timer, 9 shown on Escape. 5 and 7 are shown together as the play screen.
	/// SetActiveItem leaves only the listed indices visible.
	/// </summary>
	public GameObject[] UI;
	public GameObject[] parkingArea;
	/// <summary>
	/// Indexed by CarNumber - 1. loadCar fixes CarNumber at 1, so Players[0] is the car being
	/// driven.
	/// </summary>
	public GameObject[] Players;
	public GameObject arrow;
	public GameObject shadow;
	Image CollisionSprite;
	private Text TargetText, PText;
	private string levelname;
	int[] tempObj;
	public static bool GameStart;

	int CarNumber, currentlevel, totalParking, totalParked;
	/// <summary>
	/// Number of spots still to park. totalParking - ParkingAreaLeft is the index of the current
	/// target, e.g. 4 spots with 3 left points at parkingArea[1].
	/// </summary>
	public static int ParkingAreaLeft;
	public static GameObject respawnObject;
	public static GameObject objContainer;
	public static float totalContainer;
	public static float totalObject;
	/// <summary>
	/// Starts at 3 in loadGameAssets and drops by one per collision. It is shown in the HUD and is
	/// worth 500 points each in LeveComplete's score.
	/// </summary>
	int life;
	/// <summary>
	/// Panel that warning_cancel restores; 7 stands for the play screen, which is panels 5 and 7
	/// together.
	/// </summary>
	int lastUi;
	bool vehicleInMotion;
	public static float heightLimit;
	bool camA = true;
	public bool takeLoad;
	Text Distance_Text;

	/// <summary>
	/// One row per car, indexed by CarNumber - 1: camera follow distance, then height.
	/// loadGameAssets copies both into PlayerCameraATM and PlayerCamera.
	/// </summary>
	float[,] cameraP = { { 4.5f, 1.75f }, { 6f, 3f } };

	/// <summary>
	/// Twenty entries, one per level. carReset only checks whether the current level's entry is
	/// zero, and no entry is.
	/// </summary>
	int[] levelTarget = {10,20,40,40,45,45,50,65,65,70,70,75,75,80,80,85,90,90,100,110};
	/// <summary>
	/// Time limits by car (row CarNumber - 1) and level (column currentlevel - 1); loadGameAssets
	/// adds 50 seconds to the chosen value.
	/// </summary>
	int[,] levelTimer = { { 50, 90, 95, 160, 175, 140, 140, 160, 260, 275,330, 255, 290, 320, 380, 335, 330, 450, 385, 580 }, { 70, 85, 130, 140, 170, 170, 220, 260, 240, 240, 260, 290, 330, 150, 370, 480, 420, 420, 490, 490 } };
	bool miniCamera;

	GameObject closest, player;
	bool tembBool;


	private string achievement1 = "YOUR_ACHIEVEMENT_ID_1"; // Level 10 
	private string achievement2 = "YOUR_ACHIEVEMENT_ID_2"; // Level 20 
	private string achievement3 = "YOUR_ACHIEVEMENT_ID_3"; // Score 100,000
	private string achievement4 = "YOUR_ACHIEVEMENT_ID_4";// Score 200,000
	private string achievement5 = "YOUR_ACHIEVEMENT_ID_5";//Score 500,000
	
	/// <summary>
	/// RequestInterstitial runs first so that ShowInterstitial has an ad object to check. Camera2
	/// runs with miniCamera false, so the map camera starts disabled with its icon dimmed.
	/// </summary>
	void Start() { 
		RequestInterstitial();
		GameStart = false;
		miniCamera = false;
		Time.timeScale = 1;
		MasterAudio.PlaylistMasterVolume = PlayerPrefs.GetFloat("VolumeLevel");
		MasterAudio.MasterVolumeLevel = PlayerPrefs.GetFloat("SFXVolumeLevel");
		Camera2();
		sceneLoaded = false;
        
        StartCoroutine(Initializ());
        
    }

    /// <summary>
    /// Order matters here. loadCar sets CarNumber before loadGameAssets indexes arrays with it, and
    /// loadGameAssets fills PText before loadConfigure's onNewTarget writes to it. Each countdown
    /// step waits one second of scaled time, with Time.timeScale already set to 1 by Start.
    /// </summary>
    IEnumerator Initializ()
    {
        changeCamera();
        loadCar();
        loadGameAssets();
        loadConfigure();
        tempObj = new int[1] { 6 };//ready go
        SetActiveItem(tempObj);
        lastUi = 6;
        yield return new WaitForSeconds(0.01f);
        UI[6].gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = ("3");
        yield return new WaitForSeconds(1);
        UI[6].gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = ("2");
        yield return new WaitForSeconds(1);
        UI[6].gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = ("1");
        yield return new WaitForSeconds(1);
        UI[6].gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = ("GO!");
        yield return new WaitForSeconds(1);
        // The car stays kinematic after the countdown. Only startGame releases it and sets
        // sceneLoaded, which also enables the Escape panel in Update.
        Players[CarNumber - 1].rigidbody.isKinematic = true;
        tempObj = new int[1] { 8 };//timer
        SetActiveItem(tempObj);
        lastUi = 8;
		ShowInterstitial();
		RequestInterstitial();
    }
    /// <summary>
    /// Shows the play screen and lets physics move the car. lastUi 7 makes warning_cancel return to
    /// this screen.
    /// </summary>
    public void startGame()
    {
        GameStart = true;
        tempObj = new int[2] { 5, 7 };
        SetActiveItem(tempObj);
        lastUi = 7;
        Players[CarNumber - 1].rigidbody.isKinematic = false;
        sceneLoaded = true;

    }
    /// <summary>
    /// Places the car at this object's pose, then parents this object under the car so that
    /// carReset can reach the car through transform.parent. GameStart is already true during the
    /// countdown, so carReset works before startGame.
    /// </summary>
    public void loadCar()
    {
        CarNumber = 1;
        Players[CarNumber - 1].transform.rotation = transform.rotation;
        Players[CarNumber - 1].transform.position = transform.position;
        Players[CarNumber - 1].rigidbody.isKinematic = true;
        transform.parent = Players[CarNumber - 1].transform;
        ParkingTrigger.PlayerCar = Players[CarNumber - 1];
        GameStart = true;
    }

    private bool sceneLoaded;
    public void loadGameAssets()
    {
        PlayerCameraATM._distance = cameraP[CarNumber - 1, 0];
        PlayerCameraATM._height = cameraP[CarNumber - 1, 1];
        PlayerCamera._distance = cameraP[CarNumber - 1, 0];
        PlayerCamera._height = cameraP[CarNumber - 1, 1];
        string s = Application.loadedLevelName;
        // Splits on lowercase 'l': scene "Level12" gives {"Leve", "12"}, so element 1 parses to
        // 12. A name with no lowercase 'l', or with a non-numeric part after it, throws.
        string[] FirstSplit = s.Split('l');
        currentlevel = Int32.Parse(FirstSplit[1]);
        timer.currentLevel = currentlevel;
        // Example: level 12 with car 1 reads levelTimer[0, 11] = 255, so timeLeft starts at 305.
        timer.timeLeft = levelTimer[CarNumber - 1, currentlevel - 1] + 50;
        CollisionSprite = GameObject.Find("CollisionSprite").GetComponent<Image>();
        CollisionSprite.enabled = false;
        // With CarNumber 1, every area is lowered to y = -0.16 and the arrow height is set to 2.5.
        // objContainer and totalObject take the same values, from parkingArea[0], on every pass.
        for (int i = 0; i < parkingArea.Length; i++)
        {
            if (CarNumber == 1)
            {
                arrow.transform.localPosition = new Vector3(0f, 2.5f, 0f);
                parkingArea[i].transform.position = new Vector3(parkingArea[i].transform.position.x, -0.16f, parkingArea[i].transform.position.z);
            }
            if(CarNumber == 2)
            {
                arrow.transform.localPosition = new Vector3(0f, 1.7f, 0f);
            }
            objContainer = parkingArea[CarNumber - 1];
            Debug.Log(objContainer.transform.childCount);
            totalObject = objContainer.transform.childCount;
        }
       
        life = 3;
        PText = GameObject.Find("P_txt").GetComponent<Text>();
        Distance_Text = GameObject.Find("Distance_mesh").GetComponent<Text>();
        // The first child of the first area is tinted yellow and kept in the static parkingBG.
        parkingBG = parkingArea[0].transform.GetChild(0).gameObject;
        parkingBG.renderer.material.color = Color.yellow;
        shadow.SetActive(true);
        shadow.transform.GetChild(0).transform.localPosition = new Vector3(0f, 0.01f, 1f);
    }
    public void loadConfigure()
    {
        // Must run after loadGameAssets, because onNewTarget writes to PText.
        totalParking = parkingArea.Length;
        ParkingAreaLeft = totalParking;
        Debug.Log(totalParking + " " + ParkingAreaLeft);

        onNewTarget();
    }

    public void warning_cancel()
    {
        Time.timeScale = 1f;
        if (lastUi == 7)//lastui=7:play game ui
        {
            tempObj = new int[2] { 5, 7 };
            SetActiveItem(tempObj);
        }
        else
        {
            tempObj = new int[1] { lastUi };
            SetActiveItem(tempObj);
        }
    }
    public void Quit_app()
    {
        Time.timeScale = 1f;
        Application.LoadLevel("LevelSelection");
    }
    public void onNewTarget()
    {
        // With no spots configured, this returns before any array is indexed.
        if (ParkingAreaLeft == 0)
            return;

        // Hides every spot, then shows only the current one. At the start ParkingAreaLeft equals
        // totalParking, so that is parkingArea[0].
        for (int i = 0; i < totalParking; i++)
        {
            parkingArea[i].SetActive(false);
            tembBool = !tembBool;
        }
        parkingArea[totalParking - (ParkingAreaLeft)].SetActive(true);
        // HUD shows lives, then remaining spots, e.g. "3  /  F : 4".
        PText.text = (life + "  /  F : " + ParkingAreaLeft.ToString());
    }
    /// <summary>
    /// playAnimation runs synchronously up to its first yield, so ParkingAreaLeft is already
    /// decremented by the time it is checked here. With 4 spots, the first park leaves 3 and
    /// activates parkingArea[1]. The &gt; 0 check stops indexing past the end after the last spot.
    /// The spot just parked in is not deactivated here.
    /// </summary>
    public void onParked()
    {
        StartCoroutine(playAnimation());
        if (ParkingAreaLeft > 0)
        {
            Debug.Log(totalParking - ParkingAreaLeft);
            parkingArea[totalParking - ParkingAreaLeft].SetActive(true);
            objContainer = parkingArea[totalParking - ParkingAreaLeft];
            totalObject = objContainer.transform.childCount;
        }
    }
    /// <summary>
    /// The caller must start this as a coroutine. The sprite flashes for 1.5 s. If life has reached
    /// zero, levelFailed runs after the flash, and its GameStart check ignores the call if the
    /// round has already ended.
    /// </summary>
    public IEnumerator collisioneffect()
    {
        life--;
        PText.text = (life + "  /  F : " + ParkingAreaLeft.ToString());
        CollisionSprite.enabled = true;
        yield return new WaitForSeconds(1.5f);
        CollisionSprite.enabled = false;
        if (life <= 0)
        {
            levelFailed();
        }
    }
    /// <summary>
    /// Each panel is hidden, then shown again if its index appears in obj. An empty array hides
    /// every panel; indices outside UI's range are ignored.
    /// </summary>
    public void SetActiveItem(int[] obj)
    {
        for (int i = 0; i < UI.Length; i++)
        {
            UI[i].SetActive(false);
            for (int j = 0; j < obj.Length; j++)
            {
                if (obj[j] == i)
                {
                    UI[i].SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// i counts from 1, so element k is kept only when CarNumber is k. With CarNumber 1, obj[0] is
    /// activated and every other element is destroyed.
    /// </summary>
    public void DeleteUnusedItem(GameObject[] obj)
    {
        int i = 0;
        foreach (GameObject ob in obj)
        {
            i++;
            if (i == CarNumber)
            {
                ob.SetActive(true);
            }
            else
            {
                Destroy(ob);
            }
        }
    }
    /// <summary>
    /// Acts on transform.parent, which is the car set by loadCar. Velocities are cleared so the car
    /// carries no momentum into its new pose. Since every levelTarget entry is nonzero, temp is 180
    /// and the car faces opposite to respawnObject's yaw, placed 2 units above it. No method here
    /// assigns respawnObject.
    /// </summary>
    public void carReset()
    {
        if (!GameStart)
            return;
        float temp = 0;
        if (levelTarget[currentlevel-1] == 0)
        {
            temp = 0;
        }
        else
        {
            temp = 180;
        }
        gameObject.transform.parent.rigidbody.velocity = Vector3.zero;
        gameObject.transform.parent.rigidbody.angularVelocity = Vector3.zero;
        gameObject.transform.parent.transform.eulerAngles = new Vector3(0, respawnObject.transform.eulerAngles.y + temp, 0);
		gameObject.transform.parent.transform.position = new Vector3(respawnObject.transform.position.x,respawnObject.transform.position.y+2,respawnObject.transform.position.z);
    }
    /// <summary>
    /// Shows an ad, then sets timeScale to 0. That freezes physics and also stalls WaitForSeconds
    /// in running coroutines, such as the countdown and playAnimation.
    /// </summary>
    public void Pause()
    {
		
		ShowInterstitial();
		Debug.Log("Pause");
        Time.timeScale = 0f;
        tempObj = new int[1] { 3 };
        SetActiveItem(tempObj);
        lastUi = 3;
    }
    /// <summary>
    /// Restores time and the play screen, then replaces the interstitial with a freshly requested
    /// one.
    /// </summary>
    public void Resume()
    {
        Debug.Log("Resume");
        Time.timeScale = 1f;
        tempObj = new int[2] { 5, 7 };
        SetActiveItem(tempObj);
        lastUi = 7;
		RequestInterstitial();
    }
    /// <summary>
    /// Loads the scene whose build index follows the current one, so it relies on the build order
    /// placing levels in sequence.
    /// </summary>
    public void Next()
    {
        Debug.Log("Next");
        int currentLevel = Application.loadedLevel;
        Application.LoadLevel(currentLevel + 1);
    }
    /// <summary>
    /// Time.timeScale is global and persists across scene loads, so it is reset to 1 before
    /// reloading; Level and Menu do the same.
    /// </summary>
    public void Retry()
    {
        Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevelName);
        Debug.Log("Retry");
    }
    public void Level()
    {
        Debug.Log("Level");
        Time.timeScale = 1f;
        Application.LoadLevel("LevelSelection");
    }
    public void Menu()
    {
        Debug.Log("Menu");
        Time.timeScale = 1f;
        Application.LoadLevel("MainMenu");
    }
    public static GameObject parkingBG;

    /// <summary>
    /// Toggles the map camera. When miniCamera is false, the icon is dimmed to alpha 40 and the
    /// camera is disabled; otherwise the icon returns to full alpha and the camera is enabled.
    /// Start's call leaves miniCamera true, so the next call turns the map on.
    /// </summary>
    public void Camera2()
    {
        Debug.Log(miniCamera);
        Image MapCamera_mesh = GameObject.Find("CameraMini").GetComponent<Image>();
        Camera MapCamera_ = GameObject.Find("Map Camera").GetComponent<Camera>();
        if (!miniCamera)
        {
            MapCamera_mesh.color = new Color32(255, 255, 255, 40);
            MapCamera_.enabled = false;
            miniCamera = !miniCamera;
        }
        else
        {
            MapCamera_mesh.color = new Color32(255, 255, 255, 255);
            MapCamera_.enabled = true;
            miniCamera = !miniCamera;
        }
    }
    /// <summary>
    /// The GameStart check makes this run once per round. LevelCompleted is only ever raised, never
    /// lowered. Score example: 3 spots parked, 2 lives left, 40.7 s left gives 3000 + 1000 + 40*20
    /// = 4800, because the cast to int applies before the multiplication.
    /// </summary>
    public void LeveComplete()
    {
        if (!GameStart)
            return;
        GameStart = false;
        Players[CarNumber - 1].rigidbody.isKinematic = true;
        int levelCompleted = PlayerPrefs.GetInt("LevelCompleted");
        if (currentlevel > levelCompleted)
        {
            PlayerPrefs.SetInt("LevelCompleted", currentlevel);
        }
		
		// The scene named Level20 shows the all-levels panel instead of the normal completion
		// panel.
		if(Application.loadedLevelName=="Level20")
		{
			tempObj = new int[1] { 2 };//Compleated all level
        	SetActiveItem(tempObj);
			lastUi = 2;
			
		}
		else
        {
            tempObj = new int[1] {0};//LevelComplete
            lastUi=0;
            SetActiveItem(tempObj);
        }
		ShowInterstitial();
        int tempLevel = totalParked*1000+life*500+(int)timer.timeLeft*20;
        int tempScore = PlayerPrefs.GetInt("TotalScore");
        tempScore += tempLevel;
        PlayerPrefs.SetInt("TotalScore", tempScore);
        // Checked once this level's score counts in TotalScore.
        Achivement();
        Text score = GameObject.Find("score_txt").GetComponent<Text>();
        score.transform.localScale=new Vector2(0.85f,0.85f);
        score.text = "Score : " + tempLevel;
    }
    /// <summary>
    /// The decrement and HUD update happen at once. The outcome is decided after one second of
    /// scaled time, so a pause delays it. When no spots are left, a car with no lives fails;
    /// otherwise the level completes.
    /// </summary>
    public IEnumerator playAnimation()
    {
        ParkingAreaLeft--;
        totalParked++;

        PText.text = (life + "  /  F : " + ParkingAreaLeft.ToString());
        yield return new WaitForSeconds(1);
        if (ParkingAreaLeft <= 0)
        {
            if (life <= 0)
            {
                Debug.Log("levelFaild");
                levelFailed();
            }
            else
            {
					Debug.Log("LeveComplete");
                	LeveComplete();
            }
        }
    }
    /// <summary>
    /// Ends the round on panel 4. The score counts only parked spots, at 1000 each, with no life or
    /// time bonus, and Achivement is not called.
    /// </summary>
    public void Timeup()
    {
		ShowInterstitial();
            Players[CarNumber - 1].rigidbody.isKinematic = true;
            GameStart = false;
            tempObj = new int[1] { 4 };//Time Up Ui
            lastUi = 4;
            SetActiveItem(tempObj);
        int tempLevel = totalParked*1000 ;
        int tempScore = PlayerPrefs.GetInt("TotalScore");
        tempScore += tempLevel;
        PlayerPrefs.SetInt("TotalScore", tempScore);
        Text score = GameObject.Find("score_txt").GetComponent<Text>();
        score.transform.localScale=new Vector2(0.85f,0.85f);
        score.text = "Score : " + tempLevel;
    }
    /// <summary>
    /// Shows panel 1 and freezes the car. The score counts only parked spots, at 1000 each, and is
    /// added to TotalScore.
    /// </summary>
    public void levelFailed()
    {
		// Like LeveComplete, a round ends once: later calls for it return here.
		if (!GameStart)
			return;
		ShowInterstitial();
        GameStart = false;
        tempObj = new int[1] { 1 };//Level Faild Ui
        lastUi = 1;
        SetActiveItem(tempObj);
        Players[CarNumber - 1].rigidbody.isKinematic = true;
        Text score = GameObject.Find("score_txt").GetComponent<Text>();

        if (life <= 0)
        {
            life = 0;
        }
        int tempLevel = totalParked * 1000;

        score.transform.localScale = new Vector2(0.85f, 0.85f);
        score.text = "Score : " + tempLevel;

        int tempScore = PlayerPrefs.GetInt("TotalScore");
        tempScore += tempLevel;
        PlayerPrefs.SetInt("TotalScore", tempScore);
    }
    /// <summary>
    /// Flips between cam_[0] and cam_[1]. Each call enables one camera and its AudioListener and
    /// disables the other pair, so exactly one listener is active. Both far clip planes are set to
    /// 230 on every call.
    /// </summary>
    public void changeCamera()
    {
        cam_[0].GetComponent<Camera>().farClipPlane = 230;
        cam_[1].GetComponent<Camera>().farClipPlane = 230;
        if (camA)
        {
            cam_[0].GetComponent<Camera>().enabled = true;
            cam_[1].GetComponent<Camera>().enabled = false;
            cam_[0].GetComponent<AudioListener>().enabled = true;
            cam_[1].GetComponent<AudioListener>().enabled = false;
			camA=!camA;
        }
        else
        {
			cam_[0].GetComponent<Camera>().enabled = false;
			cam_[1].GetComponent<Camera>().enabled = true;
			cam_[0].GetComponent<AudioListener>().enabled = false;
			cam_[1].GetComponent<AudioListener>().enabled = true;
            camA=!camA;
        }
    }
	
	/// <summary>
	/// AD1 to AD5 each open a store page through Application.OpenURL; AD1 and AD4 open the same
	/// address.
	/// </summary>
	public void AD1()
	{
		Debug.Log("AD1");
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordelix.BlockyCarParking");
	}
	
	public void AD2()
	{
		Debug.Log("AD2");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.boatparking");
	}
	
	public void AD3()
	{
				Debug.Log("AD3");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.sniperjunglehunting");
	}
	
	public void AD4()
	{
		Debug.Log("AD4");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.BlockyCarParking");
	}
	
	public void AD5()
	{
		Debug.Log("AD5");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.ballbalance");
	}

    // Update is called once per frame
    void Update()
    {
        // Once ParkingAreaLeft reaches 0, the index equals parkingArea.Length (loadConfigure sets
        // totalParking to that length). The arrow and distance then stop updating instead of
        // indexing past the end.
        if (totalParking - ParkingAreaLeft < parkingArea.Length)
        {
            arrow.transform.LookAt(parkingArea[totalParking - ParkingAreaLeft].transform);
            Vector3 temp = Players[CarNumber - 1].transform.position - parkingArea[totalParking - ParkingAreaLeft].transform.position;
            // Uses the squared distance: a car 30 units away gives 900 / 10000 * 100 = 9, rounds
            // to 9, and shows 0.09.
            float d = Mathf.Round(temp.sqrMagnitude / 10000f * 100f) / 100f;
            Distance_Text.text = d + "";
        }
           


        // Shows panel 9 and freezes time without changing lastUi, so warning_cancel returns to the
        // panel that was showing before. This only works after startGame has set sceneLoaded.
        if (Input.GetKeyDown(KeyCode.Escape)&&sceneLoaded)
        {
            tempObj = new int[1] { 9 };
            SetActiveItem(tempObj);
            Time.timeScale = 0f;
        }

    }

      #region ACHIEVEMENT



    /// <summary>
    /// LeveComplete calls this after adding the level score to TotalScore. Each ReportProgress with
    /// 100.0 marks one achievement complete; the callback receives the report's success flag and
    /// only logs it.
    /// </summary>
    private void Achivement(){

        // Level thresholds read the LevelCompleted preference. Nothing is reported unless the local
        // user is authenticated, and a met threshold is reported again on every completion.
        int lastLevel = PlayerPrefs.GetInt("LevelCompleted");
        if (lastLevel >= 10 && Social.localUser.authenticated == true )
        {       
            Social.ReportProgress(achievement1, 100.0, (bool success) => {
				if (success)
				{
					Debug.Log("You've successfully logged in");
				}
				else
				{
					Debug.Log("Login failed for some reason");

				}
			});
        }


        if (lastLevel >= 20 && Social.localUser.authenticated == true )
        {       
            
            Social.ReportProgress(achievement2, 100.0, (bool success) => {
				if (success)
				{
					Debug.Log("You've successfully logged in");
				}
				else
				{
					Debug.Log("Login failed for some reason");

				}
			});
            
        }



         // The score checks are independent, so a total of 500000 reports all three score
         // achievements.
         int lastScore = PlayerPrefs.GetInt ("TotalScore");
         if ( lastScore >= 100000 && Social.localUser.authenticated == true)
         {
            Social.ReportProgress(achievement3, 100.0, (bool success) => {
				if (success)
				{
					Debug.Log("You've successfully logged in");
				}
				else
				{
					Debug.Log("Login failed for some reason");

				}
			});
         }

        if ( lastScore >= 200000  && Social.localUser.authenticated == true)
         {       
            Social.ReportProgress(achievement4, 100.0, (bool success) => {
				if (success)
				{
					Debug.Log("You've successfully logged in");
				}
				else
				{
					Debug.Log("Login failed for some reason");

				}
			});
            
    	}

        if ( lastScore >= 500000 && Social.localUser.authenticated == true )
        {       
            Social.ReportProgress(achievement5, 100.0, (bool success) => {
				if (success)
				{
					Debug.Log("You've successfully logged in");
				}
				else
				{
					Debug.Log("Login failed for some reason");

				}
			});
        }

    }


    #endregion

    #region ADMOB

	private BannerView bannerView;
    private InterstitialAd interstitial;
	string admobid;
	/// <summary>
	/// Creates a banner at the top of the screen, wires handlers that only print, and starts
	/// loading it.
	/// </summary>
	private void RequestBanner()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
		// Called when an ad request has successfully loaded.
		bannerView.AdLoaded += HandleAdLoaded;
		// Called when an ad request failed to load.
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		// Called when an ad is clicked.
		bannerView.AdOpened += HandleAdOpened;
		// Called when the user returned from the app after an ad click.
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		// Called when the ad click caused the user to leave the application.
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		
		
		// Load the banner with the request.
		bannerView.LoadAd(createAdRequest());
	}

    /// <summary>
    /// Reads the "Admob" preference: "SG" selects the first ad unit, any other value selects the
    /// second. Each call creates a new InterstitialAd with its own handlers and replaces the
    /// field's previous object.
    /// </summary>
    private void RequestInterstitial()
    {
		admobid =PlayerPrefs.GetString("Admob");
		string adUnitId;
		if(admobid == "SG")
		{
			adUnitId="YOUR_INTERSTITIAL_AD_UNIT_ID_1";
		}else{
			adUnitId="YOUR_INTERSTITIAL_AD_UNIT_ID_2";
		}
        interstitial = new InterstitialAd(adUnitId);
        // Called when an ad request has successfully loaded.
        interstitial.AdLoaded += HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
        // Called when an ad is clicked.
        interstitial.AdOpened += HandleInterstitialOpened;
        // Called when the user returned from the app after an ad click.
        interstitial.AdClosing += HandleInterstitialClosing;
        interstitial.AdClosed += HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

		// Loading is asynchronous; ShowInterstitial checks IsLoaded before showing.
		interstitial.LoadAd(createAdRequest());
    }

	/// <summary>
	/// Registers the simulator and one device as test devices, and adds the keyword "game",
	/// demographic targeting, a not-child-directed tag and a background color extra.
	/// </summary>
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
				.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
				.AddKeyword("game")
				.SetGender(GoogleMobileAds.Api.Gender.Male)
				.SetBirthday(new DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "9B30FF")
				.Build();
	}
	
	/// <summary>
	/// Shows the ad only when it has loaded; otherwise it just prints. Each ad shown flips the
	/// "Admob" preference: if admobid was "SG" it becomes "Testing", so the next
	/// RequestInterstitial picks the second unit. The next shown ad then sets it back to "SG".
	/// </summary>
	private void ShowInterstitial(){
		
		
		if (interstitial.IsLoaded())
		{
			if(admobid =="SG")
				PlayerPrefs.SetString("Admob","Testing");
			else
				PlayerPrefs.SetString("Admob","SG");
			interstitial.Show();
		}
		else
		{
			MonoBehaviour.print("Interstitial is not ready yet.");
		}
	}

    /// <summary>
    /// Like every banner and interstitial handler below, this only prints; no game state depends on
    /// these events.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

    #endregion
}
