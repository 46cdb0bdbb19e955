/*
 * Drives the in-race HUD and touch controls. Awake hooks the pause, control, throttle, brake and
 * view buttons, and init finds the player's bike before calling show, which resets the input flags
 * and hint widgets. Each FixedUpdate turns input into the static steering ratio, speed ratio and
 * brake flag: on Android from tilt or the joystick plus the held buttons, elsewhere from the
 * Horizontal and Vertical axes and Jump. Each Update reads the bike and the game manager to
 * refresh the speed, best speed, speed achievement tier, remaining time, countdown hints, rank and
 * wrong-way sign, and fades the black overlay.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DalneroClass_PlayMenu : MonoBehaviour 
{
	
	[FormerlySerializedAs("gravity")]
	public GameObject dalneroVib_SetgravityBut;
	
	[FormerlySerializedAs("joyStick")]
	public GameObject dalneroVib_joyStickObj;
	
	// buttons
	[FormerlySerializedAs("btPause")]
	public UIButton dalneroVib_PauseBtn = null;
	
	[FormerlySerializedAs("btControl")]
	public UIButton dalneroVib_ControlBtn = null;
	
	// speed up, speed down button
	[FormerlySerializedAs("btAddSpeed")]
	public UIButton dalneroVib_AddSpeedBtn = null;
	
	[FormerlySerializedAs("btReduceSpeed")]
	public UIButton dalneroVib_ReduceSpeedBtn = null;
	
	// switch vision
	[FormerlySerializedAs("btSwitchVision")]
	public UIButton dalneroVib_SwitchVisionBtn = null;
	
	[FormerlySerializedAs("wrongDirection")]
	public UISprite dalneroVib_wrongDirPic;
	
	// black screen
	[FormerlySerializedAs("blackScreen")] 		
	public UISprite dalneroVib_blackScreenPic = null;
	
	
	// show laps
	[FormerlySerializedAs("lapsValue")]
	public UILabel dalneroVib_lapsNum = null;
	
	[FormerlySerializedAs("speedValue")]
	public UILabel dalneroVib_speedCount = null;
	
	[FormerlySerializedAs("timeValue")]
	public UILabel dalneroVib_timeCount = null;
	
	// rank
	[FormerlySerializedAs("rank")]
	public UILabel dalneroVib_RankText = null;
	
	// time trial, hint indicator
	[FormerlySerializedAs("outFlag")]
	public UILabel dalneroVib_outFlag = null;
	
	// final lap
	[FormerlySerializedAs("finalLapFlag")]
	public GameObject dalneroVib_FinalLapFlagPic = null;
	
	[FormerlySerializedAs("countStartTime")]
	public GameObject dalneroVib_StartTimeCount = null;
	
	[FormerlySerializedAs("redLight")]
	public GameObject dalneroVib_redLightPic = null;
	
	[FormerlySerializedAs("yellowLight")]
	public GameObject dalneroVib_yellowLightPic = null;
	
	[FormerlySerializedAs("greenLight")]
	public GameObject dalneroVib_greenLightPic = null;
	
	// direction joystick
	[FormerlySerializedAs("directionJoy")]
	public DalneroClass_JoyStickMenu dalneroVib_dirJoy = null;
	
	
	// add speed variables
	[FormerlySerializedAs("addSpeedTime")]
	public float dalneroVib_AddSpeedTime;
	
	// black screen variables
	bool isSetBlackScreen;
	/// <summary>
	/// After setToBlackScreen or setToNormalScreen, only one of these flags is true. Update fades
	/// the overlay up while the first is set and down while the second is set, then clears the flag
	/// once alpha reaches 1 or 0.
	/// </summary>
	bool isSetNormalScreen;
	
	// speed ratio for riker to control is speed
	[FormerlySerializedAs("speedRatio")]
	public static float dalneroVib_RatioSpeed;
	
	// direction ratio for riker to control the angle
	[FormerlySerializedAs("directionRatio")]
	public static float dalneroVib_direRatio;
	
	// has brake ?
	[FormerlySerializedAs("isBrake")]
	public static bool isHasBrake;
	
	/// <summary>
	/// This is not set in the Inspector. init fills it by finding the scene object named
	/// playerMoto, and Update reads it without a null check on speed, so init must run before the
	/// first Update.
	/// </summary>
	[FormerlySerializedAs("playerMoto")]
	[HideInInspector]
	public DalneroClass_RikeController_ playerRiker;
	
	// the time hint in the time trail
	[FormerlySerializedAs("timeHintInTimaTrail")]
	public UILabel TimeTrailTimeHint;
	
	[FormerlySerializedAs("timeHintInKnockOut")]
	public GameObject KnockOutTimeHint;
	public UILabel timeHintValueInKnockOut;
	
	
	/// <summary>
	/// This is the throttle ramp rate per second, set by init as 1 / dalneroVib_AddSpeedTime. If
	/// that time is zero, init leaves it at its current value, which is 0 on a fresh component, and
	/// the held buttons then do not move the ratio.
	/// </summary>
	float acc;
	public UILabel addTimeHint;
	
	/// <summary>
	/// Awake sets this and OnDestroy clears it, so other scripts reach the HUD through it only
	/// while this component exists.
	/// </summary>
	public static DalneroClass_PlayMenu instance;
	
	// Use this for initialization
	void Awake () 
	{
		// Pause and control react to a click. The throttle, brake and view buttons use onPress,
		// which reports both press and release, so each flag stays set for exactly as long as the
		// button is held.
		instance = this;
		
		// buttons
		UIEventListener.Get( dalneroVib_PauseBtn.gameObject ).onClick = pause;
		UIEventListener.Get( dalneroVib_ControlBtn.gameObject ).onClick = control;
		
		// speed up, speed down
		UIEventListener.Get( dalneroVib_AddSpeedBtn.gameObject ).onPress = addSpeed;
		UIEventListener.Get( dalneroVib_ReduceSpeedBtn.gameObject ).onPress = reduceSpeed;
		
		// switch vision
		UIEventListener.Get( dalneroVib_SwitchVisionBtn.gameObject ).onPress = switchVision;
	}
	
	/// <summary>
	/// showSpeed is the displayed speed, the bike's speed times 1.5. speedPercent is speed over
	/// motoMaxSpeed, clamped to 0..1 each Update.
	/// </summary>
	float showSpeed = 0;
	float speedPercent = 0;
	
	/*
	 * remove button control
	*/
	public void dalneroFunc_PlayMenuRemoveControl()
	{
		// This disables the pause, throttle, brake and view buttons and the joystick, and resets
		// the joystick's position. The control toggle button is not touched here.
		dalneroVib_PauseBtn.isEnabled    = false;
		dalneroVib_AddSpeedBtn.isEnabled   = false;
		dalneroVib_ReduceSpeedBtn.isEnabled = false;
		dalneroVib_dirJoy.enabled = false;
		
		dalneroVib_dirJoy.resetPos();
		dalneroVib_SwitchVisionBtn.isEnabled = false;
	}
	
	/*
	 * enable button control
	 */
	public void MenuEnableControl()
	{
		// This re-enables the same four buttons and the joystick that
		// dalneroFunc_PlayMenuRemoveControl disables.
		dalneroVib_PauseBtn.isEnabled    = true;
		
		if( ! dalneroVib_AddSpeedBtn.isEnabled) { dalneroVib_AddSpeedBtn.isEnabled   = true; }
		
		dalneroVib_ReduceSpeedBtn.isEnabled = true;
		dalneroVib_dirJoy.enabled = true;
		
		dalneroVib_SwitchVisionBtn.isEnabled = true;
	}
	
	// set normal
	public void dalneroFunc_PlayMenureset()
	{		
		// Returns the HUD to its start-of-race state. It clears every throttle and brake flag,
		// cancels any fade, hides the black overlay and zeroes the shared ratios, then show() lays
		// the widgets out again.
		dalneroVib_isReducedSpeed = false;
		dalneroVib_isAddedSpeed = false;
		isBtAddSpeedPressed = false;
		dalneroVib_isReadyAddSpeed = false;
		
		isSetBlackScreen = false;
		isSetNormalScreen = false;
		dalneroVib_blackScreenPic.alpha = 0;
		
		dalneroVib_RatioSpeed = 0;
		dalneroVib_direRatio = 0;
		isHasBrake = false;
		
		dalneroVib_timeCount.color = new Color(255,255,255,255);
		
		show();
	}
	
	void FixedUpdate()
	{
		// if press button already, just call the below only in the game start not pause
		if(!dalneroVib_isAddedSpeed && isBtAddSpeedPressed && DalneroClass_GameManager.instance.startRace)
		{
			// This covers a throttle button held since before the start. addSpeed only set the
			// ready flag then, so once startRace turns true the press becomes acceleration without
			// a new touch.
			dalneroVib_isAddedSpeed = true;
		}
		
		
		
		// On Android the speed ratio ramps instead of jumping. It climbs toward 1 while the
		// throttle is held, falls toward -1 while the brake is held, and returns to 0 when neither
		// is held. With both held, the climb is skipped and the reduce step runs, so 0.5 with acc
		// 2 at a 0.02 s step becomes 0.46. isHasBrake is not written in this branch.
		if(Application.platform == RuntimePlatform.Android)
		{
			if(DalneroClass_WholeData.IsGravity)
			{
				// Steering comes from device tilt when gravity control is on, otherwise from the
				// on-screen joystick's X position.
				dalneroVib_direRatio = DalneroClass_GravityManager.instance.InputLeftOrRight;
			}
			else
			{
				dalneroVib_direRatio = dalneroVib_dirJoy.dalneroVib_JoyStickPosX;
			}
			
			/*
			* to control the speeding up and slower down
			*/
			if(dalneroVib_isAddedSpeed)
			{
				if(!dalneroVib_isReducedSpeed)
				{
					// acc is 1 / dalneroVib_AddSpeedTime, so the ratio climbs from 0 to 1 in
					// that many seconds. For example, 0.5 s gives acc 2, and at a 0.02 s fixed
					// step that is +0.04 per step.
					dalneroVib_RatioSpeed += Time.deltaTime * acc;
					if(dalneroVib_RatioSpeed > 1) {dalneroVib_RatioSpeed = 1;}
				} 
			}
			else if(dalneroVib_RatioSpeed > 0)
			{
				// Releasing the throttle drops any forward ratio straight to 0 rather than easing
				// it down.
				dalneroVib_RatioSpeed = 0;
			}
			
			
			if(dalneroVib_isReducedSpeed)
			{
				dalneroVib_RatioSpeed -= Time.deltaTime * acc;
				if(dalneroVib_RatioSpeed < -1) {dalneroVib_RatioSpeed = -1;}
			}
			else if(dalneroVib_RatioSpeed < 0)
			{
				// Releasing the brake likewise resets a negative ratio straight to 0.
				dalneroVib_RatioSpeed = 0;
			}
		}
		else
		{
			// Other platforms read Unity's Horizontal and Vertical axes and the Jump button
			// directly, overwriting all three values each step.
			dalneroVib_direRatio = Input.GetAxis("Horizontal");
			dalneroVib_RatioSpeed = Input.GetAxis("Vertical");
			isHasBrake = Input.GetButton("Jump");
		}
	}
	
	bool isBtAddSpeedPressed = false; // this is the status for the button pressed
	
    [FormerlySerializedAs("isReduceSpeed")]
	public  bool dalneroVib_isReducedSpeed;
	
	[FormerlySerializedAs("isAddSpeed")]
	public bool dalneroVib_isAddedSpeed;
	
	[FormerlySerializedAs("isReadyAddSpeed")]
	public bool dalneroVib_isReadyAddSpeed;
	
	void addSpeed(GameObject obj, bool isPressed)
	{
		if(isPressed)
		{
			// Before the race starts, only the ready flag is set. FixedUpdate promotes the
			// still-held press once startRace turns true.
			isBtAddSpeedPressed = true;
			
			if(DalneroClass_GameManager.instance.startRace)
			{
				dalneroVib_isAddedSpeed = true;
			}
			else
			{
				dalneroVib_isReadyAddSpeed = true;
			}
			
			// While tutorial step 3 is not passed, pressing the throttle also advances the
			// tutorial.
			if(!DalneroClass_GameData_.hasPassTutorial[3])
			{
				DalneroClass_TurtorialController.instance.onButtonClick();
			}
		}
		else
		{
			// Release clears all three throttle flags, and FixedUpdate then zeroes any positive
			// ratio.
			isBtAddSpeedPressed = false;
			dalneroVib_isAddedSpeed = false;
			dalneroVib_isReadyAddSpeed = false;
		}
	}
	
	void reduceSpeed(GameObject obj, bool isPressed)
	{
		if(isPressed)
		{
			dalneroVib_isReducedSpeed = true;
			
			// turtorial
			if(!DalneroClass_GameData_.hasPassTutorial[7])
			{
				// The brake button does the same for tutorial step 7.
				DalneroClass_TurtorialController.instance.onButtonClick();
			}
		}
		else
		{
			dalneroVib_isReducedSpeed = false;
		}
	}
	
	void switchVision(GameObject obj, bool isPressed)
	{
		if(isPressed)
		{
			// The view switch is held, not toggled: the game manager flag mirrors whether the
			// button is down.
			DalneroClass_GameManager.instance.isSwitchVision = true;
		}
		else
		{
			DalneroClass_GameManager.instance.isSwitchVision = false;
		}
	}
	
	// Direction  Joystick speeding
    [FormerlySerializedAs("directionJoyLeprpSpeed")]
	public float direJoy_LerpSpeed;
	
	[FormerlySerializedAs("alphaChangeSpeed")]
	public float dalneroVib_alphaChangeSpeed = 2;// from 0 to 1 for 0.5 second
	void Update()
	{
		// Once the bike's raw speed passes 90 with speed detection on, the brake hint is shown.
		// This happens only while tutorial step 7 is unpassed, the bike has not crashed, the race
		// is not complete and the game is not paused.
		if(DalneroClass_GameManager.instance.isDetectSpeed && playerRiker.speed > 90) 
		{
			if(!DalneroClass_GameData_.hasPassTutorial[7] && !playerRiker.isCrash && !DalneroClass_GameManager.instance.hasComplete && DalneroClass_WholeData.GameState_ != GameState.Pause)
			{
			    DalneroClass_TurtorialController.instance.onHintBrake();
			}
		}
		
		if(isSetBlackScreen) 
		{
			// Alpha grows by deltaTime times the rate until it reaches 1. The branch below mirrors
			// it down to 0.
			dalneroVib_blackScreenPic.alpha += Time.deltaTime * dalneroVib_alphaChangeSpeed;
			
			if(dalneroVib_blackScreenPic.alpha >= 1)
			{
				isSetBlackScreen = false;
			}
		}
		else if(isSetNormalScreen) 
		{
			dalneroVib_blackScreenPic.alpha -= Time.deltaTime * dalneroVib_alphaChangeSpeed; 
			if(dalneroVib_blackScreenPic.alpha <= 0)
			{
				isSetNormalScreen = false;
			}
		}
		
		
		speedPercent = Mathf.Clamp01(playerRiker.speed / playerRiker.motoMaxSpeed);
		
		// The shown figure is 1.5 times the bike's speed. For example, a speed of 100 shows as
		// 150, which is stored, truncated to an int, as best speed if it is higher.
		showSpeed = playerRiker.speed * 1.5f;
		
		if(showSpeed > DalneroClass_GameData_.bestSpeed)
		{
			DalneroClass_GameData_.bestSpeed = (int)showSpeed;
		}
		
		// Speed achievement index 1 steps from -1 to 0 at 120, 0 to 1 at 160, 1 to 2 at 180, and 2
		// to 3 at 200. Only the branch for the current band runs, and it advances only from the
		// value one below. So at 210 with a stored 0, nothing changes, and a tier moves at most
		// one step per frame.
		if(showSpeed >= 200)
		{
			if(DalneroClass_GameData_.canGetAchievementIndex[1] == 2)
			{
				DalneroClass_GameData_.canGetAchievementIndex[1] = 3;
			}
		}
		else if(showSpeed >= 180)
		{
			if(DalneroClass_GameData_.canGetAchievementIndex[1] == 1)
			{
				DalneroClass_GameData_.canGetAchievementIndex[1] = 2;
			}
		}
		else if(showSpeed >= 160)
		{
			if(DalneroClass_GameData_.canGetAchievementIndex[1] == 0)
			{
				DalneroClass_GameData_.canGetAchievementIndex[1] = 1;
			}
		}
		else if(showSpeed >= 120)
		{
			if(DalneroClass_GameData_.canGetAchievementIndex[1] == -1)
			{
				DalneroClass_GameData_.canGetAchievementIndex[1] = 0;
			}
		}
		
		// The 000 format pads to three digits and rounds, so 87.6 shows as 088.
		dalneroVib_speedCount.text = showSpeed.ToString("000");
		
		// remain time fitting the level
		if(DalneroClass_WholeData.Cur_PlayMethod != PlayMethod.TimeTrail)
		{
		    	// Outside time trial, the clock shows the level time, or the knockout time left in
		    	// knockout mode, as minutes'seconds. For example, 125.7 s gives 02'05.
		    	float remainTime = DalneroClass_GameManager.instance.levelTime;
		
			if(DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.KnockOut)
			{
				remainTime = DalneroClass_GameManager.instance.knockOutLeftTime;
			}
			
			int remainGameTime_Minuti = (int)(remainTime/60);
		  	int remainGameTime_Sec = (int) (remainTime%60);
			
		   	dalneroVib_timeCount.text = remainGameTime_Minuti.ToString("00") + "'"+ remainGameTime_Sec.ToString("00");
			
			if(DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.KnockOut)
			{
				// The knockout countdown hint appears only while more than 0 and at most 6 seconds
				// are left. The seconds are truncated, so 5.4 shows 5.
				if(DalneroClass_GameManager.instance.knockOutLeftTime > 0 && DalneroClass_GameManager.instance.knockOutLeftTime <= 6)
				{
					if(!KnockOutTimeHint.active) {KnockOutTimeHint.SetActiveRecursively(true);}
					showOutTimeHint((int)DalneroClass_GameManager.instance.knockOutLeftTime);
				}
				else
				{
					if(KnockOutTimeHint.active)  {hideOutTimeHint();}
				}
			}
		}
		else
		{
			// Time trial uses a colon separator and turns the clock red at 6 s or less. The red is
			// set only when the hint first appears, and the colour and hint reset together once
			// time rises above 6 again, for example after added time.
			float remainTime = DalneroClass_GameManager.instance.timeTrailTimeLeft;
			
			int min = (int)(remainTime / 60);
			int sec = (int)(remainTime % 60);
			dalneroVib_timeCount.text = min.ToString("00") + ":" + sec.ToString("00");
			
		    if(remainTime <= 6)
			{
				if(!TimeTrailTimeHint.gameObject.active)
				{
					TimeTrailTimeHint.gameObject.SetActiveRecursively(true);
					dalneroVib_timeCount.color = Color.red;
				}
				
				showTimeTrailHint(sec);
			}
			else
			{
				if(TimeTrailTimeHint.gameObject.active)
				{
					hideTimeTrailHint();
					dalneroVib_timeCount.color = new Color(255,255,255,255);
				}
			}
		}
		
		if(DalneroClass_GameManager.instance.startRace)
		{
		    // During the race the rank is shown out of 6. Before the start the label shows just 6.
		    dalneroVib_RankText.text = DalneroClass_GameManager.instance.getMotoRank(DalneroClass_GameManager.instance.playerLoadID).ToString() + "/6";
		}
		else
		{
			dalneroVib_RankText.text = "6";
		}
		
		// show wrong direction
		
		if(playerRiker != null)
		{
			// The wrong-way sign follows the bike's flag every frame, but only once playerRiker is
			// set.
			if(playerRiker.isWrongDirection)
			{
				dalneroVib_wrongDirPic.enabled = true;
			}
			else
			{
				dalneroVib_wrongDirPic.enabled = false;
			}
		}
    }
	
	// show laps
	public void showLaps()
	{
		// Knockout has no lap count and shows 0/0. Otherwise the current lap is passed laps plus
		// one, capped at LapNum, so 3 passed of 3 reads 3/3. Reaching the last lap, for example 2
		// passed of 3, also triggers the final lap banner.
		if(DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.KnockOut)
		{
			dalneroVib_lapsNum.text = "0/0";
		}
		else
		{
			if(DalneroClass_WholeData.Cur_PlayMethod != PlayMethod.KnockOut)
			{
				if(playerRiker.hasPassedLaps + 1 == DalneroClass_WholeData.LapNum)
				{ showFinalLap(); }
			}
			
			 int laps = playerRiker.hasPassedLaps + 1;
			if(laps > DalneroClass_WholeData.LapNum) { laps = DalneroClass_WholeData.LapNum; }
			dalneroVib_lapsNum.text = laps + "/" + DalneroClass_WholeData.LapNum;
		}
	}
	
	// show time hint indicator
	// quit outed Racer hint
	public void showOutFlag(string name)
	{
		// The text reads as the given name followed by " out" for 3 seconds. Invoke finds
		// hideOutFlag by its name string, so the two must match.
		dalneroVib_outFlag.gameObject.SetActiveRecursively(true);
		dalneroVib_outFlag.text = name + " out";
		Invoke("hideOutFlag", 3);
	}
	
	void hideOutFlag()
	{ dalneroVib_outFlag.gameObject.SetActiveRecursively(false); }
	
	public void showTimeTrailHint(int timeNum) {TimeTrailTimeHint.text = timeNum.ToString();}
	
	public void hideTimeTrailHint() {TimeTrailTimeHint.gameObject.SetActiveRecursively(false);}
	
	public void showAddTimeHint(float addedTime) 
	{
		// The 00 format rounds and pads, so 5.4 added seconds reads "+ 05s". The hint hides after
		// 1 second through Invoke by method name.
		addTimeHint.text = "+ " + addedTime.ToString("00") + "s";
		addTimeHint.gameObject.SetActiveRecursively(true);
		Invoke("dalneroFunc_hideAddedTimeHint", 1);
	}
	
	public void dalneroFunc_hideAddedTimeHint()
	{
		addTimeHint.gameObject.SetActiveRecursively(false);
	}
	
	// show out time hint indicator
	void showOutTimeHint(int timeNum)
	{
		timeHintValueInKnockOut.text = timeNum.ToString();
	}
	
	void hideOutTimeHint()
	{
		KnockOutTimeHint.SetActiveRecursively(false);
	}
	
	// show final lap indicator
	void showFinalLap()
	{
		// The final lap banner appears only during a race and hides itself after 3 seconds.
		if(DalneroClass_GameManager.instance.startRace)
		{
		    dalneroVib_FinalLapFlagPic.SetActiveRecursively(true);
			Invoke("hideFinalLap", 3);
		}
	}
	
	void hideFinalLap()
	{
		dalneroVib_FinalLapFlagPic.SetActiveRecursively(false);
	}
	
	// show hide countStart time
	public void showStartTime(int time)
	{
		// This plays the 3-2-1 sound while startRaceTime is above 0 and the Go sound otherwise.
		// For the lights, time 2 hides green and yellow, leaving red; time 1 hides only green;
		// other values leave the lights as they are.
		if(DalneroClass_GameManager.instance.startRaceTime > 0)
		{
		    DalneroClass_AudioManager.instance.play(AudioType.CountDown321);
		}
		else
		{
			DalneroClass_AudioManager.instance.play(AudioType.CountDownGo);
		}
		
		dalneroVib_StartTimeCount.gameObject.SetActiveRecursively(true);
	    
		if(time == 2)
		{
			dalneroVib_greenLightPic.SetActiveRecursively(false);
			dalneroVib_yellowLightPic.SetActiveRecursively(false);
		}
		else if(time == 1)
		{
		    dalneroVib_greenLightPic.SetActiveRecursively(false);
		}
	}
	
	public void hideStartTime()
	{
		dalneroVib_StartTimeCount.gameObject.SetActiveRecursively(false);
	}
	
	//*******  button news function ********//
	
	///*   back, control, pause    *///
	
	void pause(GameObject obj)
	{		
		// This plays the press sound, switches the game to Pause, then requests an interstitial
		// from the SDK singleton.
		DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
		
		DalneroClass_GameManager.instance.setState(GameState.Pause);
		
		CytarenSdk.Instance.ShowInterstitial();
	}
	
	void control(GameObject obj)
	{
		
		DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
		
		// Flips between tilt and joystick steering, applies the matching layout and saves the
		// choice.
		if(DalneroClass_WholeData.IsGravity)
		{
			DalneroClass_WholeData.IsGravity = false;
		}
		else
		{
			DalneroClass_WholeData.IsGravity = true;
		}
		
		setControl(DalneroClass_WholeData.IsGravity);
		
		DalneroClass_GameData_.setGravity(DalneroClass_WholeData.IsGravity);
		DalneroClass_GameData_.saveData();
	}
	
	void setControl(bool isGravityControl)
	{
		// Exactly one of the gravity widget or the joystick is shown. The brake button moves to x
		// 325 in joystick mode and x -507 in gravity mode, both at y -285.
		dalneroVib_SetgravityBut.gameObject.SetActiveRecursively(isGravityControl);
		dalneroVib_joyStickObj.gameObject.SetActiveRecursively(!isGravityControl);
		
		// set the control
		if(!isGravityControl)
		{
			dalneroVib_ReduceSpeedBtn.gameObject.transform.localPosition = new Vector3(325,-285,0);
		}
		else
		{
			dalneroVib_ReduceSpeedBtn.gameObject.transform.localPosition = new Vector3(-507,-285,0);
		}
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	////////  show and hide function /////////
	public void show()
	{		
		// This clears the held-button flags so an earlier press does not carry over, then
		// activates the whole HUD. Activation is recursive and shows every hint too, so the hints
		// are hidden again right after. showLaps needs playerRiker to be set.
		isBtAddSpeedPressed = false;
		dalneroVib_isAddedSpeed = false;
		dalneroVib_isReadyAddSpeed = false;
		dalneroVib_isReducedSpeed = false;
		
		gameObject.SetActiveRecursively(true);
		
		dalneroVib_outFlag.gameObject.SetActiveRecursively(false);
		addTimeHint.gameObject.SetActiveRecursively(false);
		KnockOutTimeHint.SetActiveRecursively(false);
		TimeTrailTimeHint.gameObject.SetActiveRecursively(false);
		dalneroVib_FinalLapFlagPic.SetActiveRecursively(false);
		
		showLaps();
		
		dalneroVib_wrongDirPic.enabled = false;
		
		// The countdown lights are hidden here only once the race has started; before that they
		// stay up for showStartTime.
		if(DalneroClass_GameManager.instance.startRace)
		{
			dalneroVib_StartTimeCount.gameObject.SetActiveRecursively(false);
		}
		
		setControl(DalneroClass_WholeData.IsGravity);
	}
	
	public void hide()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	
	
	//* black screen *//
	public void setToBlackScreen()
	{isSetBlackScreen = true; isSetNormalScreen = false;}
	
	
	/// <summary>
	/// Each fade request cancels the other, and Update performs the actual fading.
	/// </summary>
	public void setToNormalScreen()
	{	isSetNormalScreen = true; isSetBlackScreen = false;}
	
	
	public void init()
	{
		dalneroVib_RatioSpeed = 0;
		dalneroVib_direRatio = 0;
		isHasBrake = false;
		// Restores normal time scale before the race.
		Time.timeScale = 1.0f;
		// This must come before show(), because showLaps reads the bike's lap count.
		playerRiker = GameObject.Find("playerMoto").GetComponent<DalneroClass_RikeController_>();
		
		// A zero ramp time is skipped to avoid dividing by zero. For example, 0.25 s gives acc 4.
		if(!DalneroClass_PTools_.isFloatEqual(0,dalneroVib_AddSpeedTime))
		{
		    acc = 1.0f/dalneroVib_AddSpeedTime;
		}
		
		show();
	}
}
