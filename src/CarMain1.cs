/*
 * Drives one selected car from touch, tilt and keyboard input, and runs the level timer, the
 * pause, fail and clear screens, the ad calls and several PlayerPrefs keys. Start resets prefs and
 * ad flags, sets the level's countdown and selects car index 1. Each Update turns the stored
 * control scheme into flags and button visibility, then passes the pedal and steer fields to
 * SendInput, which sets the car's gear, motor, brake, steer and handbrake inputs. OnGUI draws the
 * HUD and overlays and freezes time with Time.timeScale while an overlay is up. At its end OnGUI
 * clears the pedal and steer fields and refills them from touches, so each Update uses the touches
 * read in the previous GUI pass.
 */
using UnityEngine;

public class CarMain1 : MonoBehaviour {

	/// <summary>
	/// Cars the player can drive. SwitchCar wraps its index through this array, and Start selects
	/// index 1, so it must hold at least two entries.
	/// </summary>
	public CarControl[] Cars;
	public int startupCar = 0;

	/// <summary>
	/// Camera whose Target follows the selected car. SelectCar sets its Target2 to the look-at
	/// point of the car it leaves behind.
	/// </summary>
	public CameraControl MainCamera;
	/// <summary>
	/// When true, SendInput uses the stop-before-reversing gear logic. When false, it picks the
	/// gear from speed and pedals automatically.
	/// </summary>
	public bool reverseRequiresStop;

	/// <summary>
	/// Optional body that the E key kicks upward. A null value skips the kick.
	/// </summary>
	public Rigidbody Payload;
	public float slowTime = 0.25f;

	public bool showHelp = false;
	public bool guiEnabled = true;

	public GUIStyle BigTextStyle;
	public GUIStyle TextStyle;
	public GUIStyle BoxStyle;
	public float hSlider;

	public bool trigger;
 	/// <summary>
 	/// While true, OnGUI keeps time frozen on the control-choice screen and Escape cannot pause.
 	/// Picking a scheme clears it.
 	/// </summary>
 	public bool ControlSelection = true;
	/// <summary>
	/// Seconds left before an overturned car is set upright. Update counts it down only while
	/// ReposCar is set and restores it to 3 after each reset.
	/// </summary>
	public float ReposTime = 3;
	/// <summary>
	/// Set once the car's roll passes 60 degrees to either side. Only the reset itself clears it,
	/// so the countdown keeps running even if the car rolls back upright.
	/// </summary>
	public bool ReposCar = false;
	//Speed Display Variables
	public Texture SpeedBackground;
	public Texture SpeedBar1;
	public Texture SpeedBar2;

	/// <summary>
	/// Top speed used for the speedometer ratio. Start sets it to 150 for car index 1.
	/// </summary>
	public int TopSpeed = 0;
	/// <summary>
	/// Cars whose Speed feeds the speedometer. Update reads it at the current car index for indexes
	/// 0 to 3, so it needs an entry for each index it reaches.
	/// </summary>
	public CarControl[] CarSpeed;
	public float CurrentSpeed;
	/// <summary>
	/// TopSpeed divided as an int by 7 or 10 and then rounded. With TopSpeed 150 it becomes 15 for
	/// car 1 and 21 for the other cars.
	/// </summary>
	public float SpeedRatio;

	public GUIStyle SpeedFont;
	public Font FontType;


	/// <summary>
	/// Index into Cars of the driven car. Start and SwitchCar write it, and Update's speedometer
	/// switch reads it.
	/// </summary>
	public int m_currentCar = 0;
	/// <summary>
	/// The car that SendInput drives and that the reposition and key handlers act on. Only
	/// SelectCar sets it.
	/// </summary>
	private CarControl m_Car = null;
	private CarTelemetry m_CarTelemetry = null;
	private CarSettings m_CarSettings = null;
	private CarCameras m_CarCameras = null;

	/// <summary>
	/// Car driven before the latest SelectCar, kept when the camera's second target moves to it.
	/// </summary>
	private CarControl m_SecondaryCar = null;

	/// <summary>
	/// Latched by SendInput when the car is nearly stopped with both pedals up. While it is set, a
	/// pedal press may change gear, and any brake input clears it.
	/// </summary>
	private bool m_bBrakeRelease = false;
	private bool m_bAccelRelease = false;
	/// <summary>
	/// Threshold shared by both gear paths. It is compared with squared speeds in the
	/// stop-before-reverse path, and with plain speed and pedal values in the automatic path.
	/// </summary>
	private const float GEARSPEEDMIN = 0.2f;


    //Accelerator
    public float forwardValue = 0;
    /// <summary>
    /// Together with forwardValue above, these are the values OnGUI zeroes and refills from
    /// touches, Update overrides from tilt and auto-acceleration, and SendInput hands to the car.
    /// Touches give -1, 0 or 1 for steer and 0 or 1 for the pedals.
    /// </summary>
    public float steerValue = 0;
    public float reverseValue = 0;
    public float handbrakeValue = 0;
    /// <summary>
    /// Brake pedal button. Update moves or collapses its pixelInset per control scheme, and a touch
    /// on it sets reverseValue to 1.
    /// </summary>
    public GUITexture brakeTexture = null;
	/// <summary>
	/// Second brake button. It is shown in every scheme except scheme 2, and its touches only count
	/// while the steer buttons are off.
	/// </summary>
	public GUITexture LbrakeTexture = null;

    public GUITexture accelerateTexture = null;

    public GUITexture btnLeft = null;
    public GUITexture btnRight = null;
    public GUITexture LSteer = null;
    public GUITexture RSteer =  null;

    /// <summary>
    /// True while a brake touch is held. In schemes 0 and 3 it turns AutoAcc off, so forwardValue
    /// is not forced to 1 while braking.
    /// </summary>
    public bool braked = false;

	public Texture ControlTex = null;

	//Pause & Failed Variables
	public bool Pause = false;
	public Texture PauseTex = null;
	public Texture CompleteLevelTex = null;
	public Texture GameOverTex = null;

    //Control menu's
	public Texture Control1 = null;
	public Texture Control2 = null;
	public Texture Control3 = null;
	public Texture Control4 = null;

	public Texture Control1Selected = null;
	public Texture Control2Selected = null;
	public Texture Control3Selected = null;
	public Texture Control4Selected = null;

	/// <summary>
	/// Stored control scheme, read from the Contorls pref every frame. Values 0 to 3 each set all
	/// the input flags; any other value leaves them as they were.
	/// </summary>
	public int ControlNum;
    
    //Scene Controlls 
	public Light SceneLigth = null;
	public GUISkin MenuSkin  = null;
	public int i = 50;

	//Temp Values
	public GameObject BtnObject = null;
	public GameObject Coupe = null;
	public bool PauseAd = true;		
		//Input Variables
		public bool Tilt = true;	//Tilting
		public bool AutoAcc = true;	//Automatic
		public bool Accbtn = false;	//Accelerator Button
		public bool SteerBtns = false;  //Steering Butons
		public bool Lbrake = true; //Laying Brake
		public bool Taps = false;	//Taps

	//Timer 
	public float time_counter;
	public float seconds;
	public float minutes;

	//Bool which checks whether the player has been arrested.
	public bool PoliceArrestBool = false;
	//Check Varibales for Add
	public bool PauseAddBool = true;
	public bool LevelFailedBool = true;
	public bool LevelClearedBool = true;
	/// <summary>
	/// Set by any fail or clear screen. While true it hides the HUD backdrop, timer and score.
	/// </summary>
	public bool CompleteBool = false;

	//Disable mirrors and image effects on the main camera
	public virtual void  customConfiguration (){
		MainCamera.showMirrors = false;
		MainCamera.enableImageEffects = false;
	}
	
	/// <summary>
	/// Returns the Cars entry at m_currentCar without a range check.
	/// </summary>
	public virtual CarControl  getSelectedCar (){
	    return Cars[m_currentCar];
	}
	
	/// <summary>
	/// Resets session prefs and one-shot ad flags, unfreezes time and selects car index 1. Levels
	/// outside 1 to 8 keep the inspector value of time_counter.
	/// </summary>
	virtual public void  Start (){
		
		
		PlayerPrefs.SetString("PauseClicked", "False");
		//Sound Options for backGround
		if(PlayerPrefs.GetString("SoundOn") == "True")
		AudioListener.volume = 1;
		else
		AudioListener.volume = 0;
		
		
		PlayerPrefs.SetString("ButtonClicked", "False");

		////Timer Initial values according to levels
		if(Application.loadedLevel == 1)
		time_counter = 70;
		else if(Application.loadedLevel == 2)
		time_counter = 100;
		else if(Application.loadedLevel == 3)
		time_counter = 110;
		else if(Application.loadedLevel == 4)
		time_counter = 110;
		else if(Application.loadedLevel == 5)
		time_counter = 50;
		else if(Application.loadedLevel == 6)
		time_counter = 70;
		else if(Application.loadedLevel == 7)
		time_counter = 80;
		else if(Application.loadedLevel == 8)
		time_counter = 90;

		//Complete Add Variable
		CompleteBool = false;
		//Pause Ad Variable
		PauseAddBool = true;
		LevelFailedBool =true;
		LevelClearedBool = true;

		//Calling ad to clear out previous sessions Ad
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.fetch();
		HZBannerAd.show(HZBannerAd.POSITION_TOP);
		HZIncentivizedAd.fetch();

		

		//Level Complete bool to get the checks and enable calls for Level Complete Ad
		PlayerPrefs.SetString("LevelComplete", "False");

		//Initial Value false so in caseif player triggers the checkpoints and not get busted
		PoliceArrestBool = false;
		
		//Temporary Variables assignment for 'Controls' and  'Pause Menu'
		PlayerPrefs.SetInt("Pause", 0);
		// Time.timeScale keeps its value across scene loads, so this clears a freeze left by a
		// previous pause or fail screen.
		Time.timeScale = 1;
		btnLeft.enabled = false;
		btnRight.enabled = false; 

		customConfiguration();
		// Telemetry is optional: SelectCar and the B key both check it for null.
		m_CarTelemetry = GetComponent(typeof(CarTelemetry)) as CarTelemetry;
		// Index 1 is set directly, so the coupe branch below always runs at startup and TopSpeed
		// is always 150 afterwards.
		m_currentCar = 1;
		SelectCar(Cars[m_currentCar]);
        //Select Appropriate Car and Set topspeed accordingly
		if(m_currentCar ==1)
		{
		Coupe.SetActive(true);
		TopSpeed =150;
		}
		
	}

	/// <summary>
	/// Update schedules this through Invoke two seconds after it first sees the Arrested pref set
	/// to True. It keeps scheduling it every frame while the pref stays True, which only sets the
	/// same flag again. The flag makes OnGUI show a fail screen on any level.
	/// </summary>
	public virtual void  PoliceArrested (){
		PoliceArrestBool = true;
	}

	/// <summary>
	/// Counts down the timer and refreshes the speedometer values. It turns the stored scheme into
	/// flags and button visibility, applies auto-throttle and tilt steering (half the device's x
	/// acceleration), and feeds the car through SendInput. After that it handles uprighting and the
	/// debug keys. The flags and overrides must be set before SendInput reads the values, or the
	/// car gets the previous frame's inputs.
	/// </summary>
	virtual public void  Update (){
		// Uses scaled frame time, so the countdown halts whenever an overlay sets Time.timeScale
		// to 0.
		time_counter -= Time.deltaTime;

		//Police Arresting when player hesitated in Police Sight
		if(PlayerPrefs.GetString("Arrested") == "True")
		Invoke("PoliceArrested",2);

		//Font script values
		if(Time.timeScale == 0)
		BtnObject.SetActive(false);
		// The speed font is reset every frame to 3 percent of screen width. For example, a
		// 1920-pixel-wide screen gives 57, because the int cast truncates 57.6.
		SpeedFont.font = FontType;
		SpeedFont.fontSize = (int)(Screen.width * 0.03f);
		SpeedFont.normal.textColor = Color.white;

		//For no negative values on Speedometer
		if(CurrentSpeed < 0)
		CurrentSpeed = 0;

		//Top Speed and Calculations According to Selected Car
		switch(m_currentCar)
		{
		// Cars 0 and 1 show Speed rounded as is, while cars 2 and 3 show it multiplied by 100. Any
		// other index leaves the previous values in place.
		case 0:
		CurrentSpeed = Mathf.Round(CarSpeed[0].Speed);
		SpeedRatio  = Mathf.Round(TopSpeed/7);
		break;
		case 1:
		CurrentSpeed = Mathf.Round(CarSpeed[1].Speed);
		SpeedRatio  = Mathf.Round(TopSpeed/10);
		break;
		case 2:
		CurrentSpeed = Mathf.Round(CarSpeed[2].Speed * 100);
		SpeedRatio  = Mathf.Round(TopSpeed/7);
		break;
		case 3:
		CurrentSpeed = Mathf.Round(CarSpeed[3].Speed *100);
		SpeedRatio  = Mathf.Round(TopSpeed/7);
		break;
		}

		//Controls Value retrieval from PlayerPrefs
		ControlNum = PlayerPrefs.GetInt("Contorls");

		 //Controls Code
		switch(ControlNum)
		{
		// Scheme 0 uses tilt steering and forced throttle that drops out while braked. The brake
		// button is shrunk to a zero rect, and the laying brake stays visible.
		case 0:
		//Tilting
		brakeTexture.pixelInset = new Rect(0, 0, 0, 0);
		Tilt = true;
		if(braked)
		AutoAcc = false;
		else if(!braked)
		AutoAcc = true;
		//Automatic
		Accbtn = false;
		SteerBtns = false;
		Lbrake = true;
		Taps = false;
		break;
		// Scheme 1 uses tilt steering with an accelerator button instead of forced throttle.
		case 1:
		
		//ManualAcceleration
		brakeTexture.pixelInset = new Rect(0, 0, 0, 0);
		Tilt = true;
		AutoAcc = false;
		
		Accbtn = true;
		SteerBtns = false;
		Taps = false;
		Lbrake = true;
		break;
		
		// Scheme 2 uses on-screen steer and accelerator buttons. The brake button sits 1.8 texture
		// widths in from the right edge, and the laying brake is hidden.
		case 2:
			//ManualBasicControls
		brakeTexture.pixelInset = new Rect(Screen.width - (brakeTexture.texture.width*1.8f), Screen.height * 0.001f, Screen.width*0.01f, Screen.height*0.01f);
		Tilt = false;
		AutoAcc = false;
		Accbtn = true;
		SteerBtns = true;
		Taps = false;
		Lbrake = false;
		break;
		
		// Scheme 3 uses tap zones for steering and forced throttle that drops out while braked.
		// The brake button sits at 84 percent of screen width.
		case 3:
		//Automatic
		brakeTexture.pixelInset = new Rect(Screen.width * 0.84f, Screen.height * 0.001f, Screen.width*0.01f, Screen.height*0.01f);
		Tilt = false;
		if(braked)
		AutoAcc = false;
		else if(!braked)
		AutoAcc = true;
		
		Accbtn = false;
		SteerBtns = false;
		Lbrake = true;
		Taps = true;
		break;
		}
		
		//Escape Button on PC
		if(Input.GetKey(KeyCode.Escape))
		{
			// Escape pauses only after a control scheme has been picked. PauseAddBool lets the
			// interstitial show once per pause, even while the key stays held.
			if(!ControlSelection)
			{
			PlayerPrefs.SetString("PauseClicked", "True");

			//Ad
			if(PauseAddBool)
			{
			HZInterstitialAd.show();
			PauseAddBool = false;
			}
			
			Pause = true;
			}
		}
		
		
		//Taps Code
		if (Taps == true)
		{
		LSteer.enabled = true;
	    RSteer.enabled = true;
		
		}
		else
		{
		LSteer.enabled = false;
	    RSteer.enabled = false;
		}
		
		//Laying Brake Code
		if (Lbrake == true)
		{
		LbrakeTexture.enabled = true;
		}
		else
		{
		LbrakeTexture.enabled = false;
		}
		
		//SteerButtons
		if(SteerBtns==true)
		{
		btnLeft.enabled = true;
		btnRight.enabled = true;
		}
		else
		{
		btnLeft.enabled = false;
		btnRight.enabled = false;
		}
		
		//Automatic Accelerations
		if(AutoAcc == true)
		{
		// forwardValue is forced to 1 here after OnGUI's reset, so auto-acceleration wins over any
		// touch. When AutoAcc is off, OnGUI's reset is what returns the value to 0.
		forwardValue = 1;
		accelerateTexture.enabled = false;
		}
		
		//Accelerator Buttons
		if(Accbtn== true)
		accelerateTexture.enabled = true;
		
		//Tilt controls calculations
		if(Tilt==true)
		steerValue = Input.acceleration.x/2;
        
        //Take in the input
        SendInput(m_Car);
		
		// Shift state is shared by the R and B handlers below. Plain R loads scene 0 and Shift+R
		// bounces the car; plain B toggles telemetry and Shift+B toggles its curves.
		bool isShiftKeyDown = Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift);

		// VelocityChange adds 6 units per second of upward speed, whatever the payload's mass.
		if ( Input.GetKeyDown(KeyCode.E) && Payload)
			Payload.rigidbody.AddForce(new Vector3(0,6,0), ForceMode.VelocityChange);

		//Back to the first scene on PC
		if ( Input.GetKeyDown(KeyCode.R) && !isShiftKeyDown )
		 	Application.LoadLevel(0);
			
		if ( Input.GetKeyDown(KeyCode.PageUp) )
			SwitchCar(-1);   
			 	
		if ( Input.GetKeyDown(KeyCode.PageDown) )
			SwitchCar(1);
		
		//Reposition Car implementation
		if ( m_Car.transform.localEulerAngles.z > 60 && m_Car.transform.localEulerAngles.z < 300 )
			ReposCar = true;
			
		// Unity reports the z angle in the range 0 to 360, so the roll check above catches more
		// than 60 degrees of roll to either side, such as 90 or 270. From then on the timer runs
		// down every frame.
		if ( ReposCar == true )
			ReposTime -= Time.deltaTime;
		
		// Return resets the car at once; otherwise the reset fires when ReposTime drops below
		// zero, about 3 seconds after the roll was caught. It stops all linear and angular motion,
		// zeroes pitch and roll while keeping yaw, and lifts the car 1.6 units.
		if(Input.GetKeyDown(KeyCode.Return) || (ReposTime < 0)) {

            m_Car.rigidbody.velocity = Vector3.zero;
            m_Car.rigidbody.angularVelocity = Vector3.zero;
			// localEulerAngles returns a copy, so each change is made on a local vector and
			// written back whole. x and z are cleared in two passes, and y is kept.
			Vector3 euler2 = m_Car.transform.localEulerAngles;
			euler2.x = 0;
			m_Car.transform.localEulerAngles = euler2;

			Vector3 euler3 = m_Car.transform.localEulerAngles;
			euler3.z = 0;
			m_Car.transform.localEulerAngles = euler3;

			m_Car.transform.position = m_Car.transform.position+new Vector3(0,1.6f,0);

			ReposTime = 3;
			ReposCar = false;
		}
		
		//Shift+R makes the car bounce
		if ( Input.GetKeyDown(KeyCode.R) )
		{
			if(isShiftKeyDown)
			{
				// The bounce needs a CarDamage component on the car; without one, Shift+R does
				// nothing.
				CarDamage dmg = m_Car.GetComponent(typeof(CarDamage)) as CarDamage;
				if (dmg )
					dmg.DoBounce();
			}
		}
		
		// Keys 1 to 3 flip the abs, tc and esp flags on the selected car's settings. Keys 4 and 5
		// only increment tractionAxle and stabilizerMode here.
		if ( Input.GetKeyDown(KeyCode.Alpha1) )
			m_CarSettings.abs = !m_CarSettings.abs;
		
		if ( Input.GetKeyDown(KeyCode.Alpha2) )
			m_CarSettings.tc = !m_CarSettings.tc;
			
		if ( Input.GetKeyDown(KeyCode.Alpha3) )
			m_CarSettings.esp = !m_CarSettings.esp;
			
		if ( Input.GetKeyDown(KeyCode.Alpha4) )
			m_CarSettings.tractionAxle++;
			
		if ( Input.GetKeyDown(KeyCode.Alpha5) )
			m_CarSettings.stabilizerMode++;
			
		if ( Input.GetKeyDown(KeyCode.I) )
			m_CarSettings.externalInput = !m_CarSettings.externalInput;
			
		// The else pairs with the inner if, so B without Shift toggles Enabled and B with Shift
		// toggles Curves. Both need telemetry to be present.
		if ( m_CarTelemetry && Input.GetKeyDown(KeyCode.B) )
			if(!isShiftKeyDown)
				m_CarTelemetry.Enabled = !m_CarTelemetry.Enabled;
			else
				m_CarTelemetry.Curves = !m_CarTelemetry.Curves;
 	}

	
	/// <summary>
	/// Steps one place through Cars by the sign of iDir, wrapping at both ends, after braking the
	/// car being left. Mathf.Sign returns 1 for 0, so SwitchCar(0) also steps forward. With 4 cars,
	/// index 0 and iDir -1 gives -1, which wraps to 3; index 3 and +1 gives 4, which wraps to 0.
	/// With fewer than two cars it returns at once.
	/// </summary>
	virtual public void  SwitchCar ( int iDir  ){
		if ( Cars.Length < 2 )
			return;
			
		DisableCar(Cars[m_currentCar]);

		m_currentCar = (int)(m_currentCar + Mathf.Sign(iDir));
		if ( m_currentCar < 0)
			m_currentCar = Cars.Length-1;
		else if ( m_currentCar >= Cars.Length)
			m_currentCar = 0;
			
		SelectCar(Cars[m_currentCar]);
	}
	
	/// <summary>
	/// Leaves a car parked: it hides its fixed cameras, zeroes the throttle and holds full brake,
	/// since SendInput drives only the selected car afterwards. The car must have a CarCameras
	/// component.
	/// </summary>
	virtual public void  DisableCar ( CarControl Car  ){
		CarCameras ctrlCar = Car.GetComponent(typeof(CarCameras)) as CarCameras;
		ctrlCar.showFixedCams = false;
		Car.motorInput = 0;
		Car.brakeInput = 1.0f;	
	}
	
	//Enable car
	virtual public void  SelectCar ( CarControl Car  ){
		//Camera switching code
		if (m_Car) {
			// On every call after the first, the previous car's look-at point becomes the camera's
			// second target, and that car is kept in m_SecondaryCar. This reads m_CarCameras
			// before it is replaced below.
			MainCamera.Target2 = m_CarCameras.CameraLookAtPoint;
			m_SecondaryCar = m_Car;
		}
		
		// The new car must carry CarSettings and CarCameras, because both are used without null
		// checks here and in Update.
		m_Car = Car;
		m_CarSettings = m_Car.GetComponent(typeof(CarSettings)) as CarSettings;
		m_CarCameras = m_Car.GetComponent(typeof(CarCameras)) as CarCameras;
		MainCamera.Target = m_Car.transform;
		m_CarCameras.showFixedCams = true;
		
		// When telemetry is present, it follows the newly selected car.
		if (m_CarTelemetry)
			m_CarTelemetry.Target = Car;	
	}
	
	//Respond to the input
	virtual public void  SendInput ( CarControl Car  ){

		// Forward speed is the velocity projected on the car's forward axis, so it is negative
		// when rolling backward. Sideways speed uses the right axis, and angular speed is
		// unsigned.
		float speed = Vector3.Dot(Car.rigidbody.velocity, Car.transform.forward);
		float traveldirectionLR = Vector3.Dot(Car.rigidbody.velocity, Car.transform.right);
		float angularSpeed = Car.rigidbody.angularVelocity.magnitude;

		// sqrSpeed is the square of the speed. Comparing it with GEARSPEEDMIN (0.2) means a
		// forward speed below about 0.447. The sideways speed is squared the same way.
		float sqrSpeed = speed*speed;
		traveldirectionLR *= traveldirectionLR;

		//GetInput
		
		float motorValue = 0.0f;
		float brakeValue = 0.0f;

		// A gear change needs a stop here. With the car nearly still and both pedals up, the gear
		// drops to 0 and the latch is set. While latched at a near stop, reverse selects gear -1
		// and forward selects gear 1, with forward winning when both are held. While the car still
		// rolls straight with little spin, pressing either pedal matches the gear to the direction
		// of travel.
		if ( reverseRequiresStop ){
			if ( sqrSpeed < GEARSPEEDMIN && ( forwardValue == 0 && reverseValue == 0 ) ){
				m_bBrakeRelease = true;
				Car.gearInput = 0;
			}
			if ( (Car.gearInput>=0 && forwardValue == 0) || (Car.gearInput<0 && reverseValue == 0) ){
				m_bAccelRelease = true;
			}

			if ( m_bBrakeRelease ){
				if ( sqrSpeed < GEARSPEEDMIN ){
					if ( reverseValue > 0 )
						Car.gearInput = -1;
					if ( forwardValue > 0 )
						Car.gearInput = 1;
				} else if ( traveldirectionLR < GEARSPEEDMIN && angularSpeed < GEARSPEEDMIN){
					if ( speed > 0 && Car.gearInput <= 0 )
						if  (forwardValue > 0 || reverseValue > 0)
							Car.gearInput = 1;
					if ( speed < 0 && Car.gearInput >= 0 )
				    	if  (forwardValue > 0 || reverseValue > 0)
					        Car.gearInput = -1;
				}
			}

			// In reverse gear the pedals swap roles, so reverseValue drives and forwardValue
			// brakes. For example, gear -1 with forward 1 and reverse 0 gives motor 0 and brake 1.
			if ( Car.gearInput < 0)
			{
				motorValue = reverseValue;
				brakeValue = forwardValue;
			}
			else
			{
				motorValue = forwardValue;
				brakeValue = reverseValue;
			}
						
			// Any braking clears the latch, so the gear stays fixed until the car is again nearly
			// stopped with both pedals up.
			if ( brakeValue > 0)
				m_bBrakeRelease = false;
		}
		else{
			//automatic transmission
			if ( speed > GEARSPEEDMIN ){
				Car.gearInput = 1;
				motorValue = forwardValue;
				brakeValue = reverseValue;
			}else if( speed <= GEARSPEEDMIN && reverseValue > GEARSPEEDMIN ){
				Car.gearInput = -1;
				motorValue = reverseValue;
				brakeValue = 0;
			}else if( forwardValue > GEARSPEEDMIN && reverseValue <= 0 ){
				Car.gearInput = 1;
				motorValue = forwardValue;
				brakeValue = 0;
			}else if( forwardValue > GEARSPEEDMIN ){
					// These last branches only set a gear and leave motor and brake at 0.
					Car.gearInput = 1;
			}else if( reverseValue > GEARSPEEDMIN ){
					Car.gearInput = -1;
			}else{
					Car.gearInput = 0;
			}
		}
		
		//Steer and gearInput are the only exceptions to reading from getInput()
		Car.steerInput = steerValue;
		Car.motorInput = motorValue;
		Car.brakeInput = brakeValue;
		Car.handbrakeInput = handbrakeValue;
    }
    
    //Convert the GUI coordinates to screen positions based on device
    private Rect ScrRect(float x, float y, float wd, float ht)
    {
    	// Treats each argument as a fraction of the screen. For example, (0.5, 0.25, 0.1, 0.1) on
    	// a 1920 by 1080 screen gives a rect at 960, 270 sized 192 by 108.
    	return new Rect(x*Screen.width, y*Screen.height, wd*Screen.width, ht*Screen.height);                              
    }
    
    //Display text in a box
    private void GUIBoxedText( Rect pos, string text, GUIStyle textStyle, Color textColor )
    {
    	// The style's text colour is swapped only for this label and then restored, because the
    	// same GUIStyle object is shared with other draws.
    	GUI.Box(pos,"");
    	Color prevColor = textStyle.normal.textColor;
    	textStyle.normal.textColor = textColor;
    	GUI.Label(pos,text,textStyle);
    	textStyle.normal.textColor = prevColor;
    }
    
	//Display UI
	virtual public void OnGUI(){
	
		//Screen and Menu Skinning with Background
        GUI.skin = MenuSkin;
		// OnGUI draws at most one fail or clear overlay per pass, chosen by the first matching
		// branch below, then the timer, the scheme screen and the pause screen, and at the end
		// rebuilds the touch input. The two HUD backdrop buttons use custom styles 34 and 36 and
		// are drawn only during play.
		if(Pause == false && CompleteBool == false)
		{
		GUI.Button(new Rect (Screen.width * 0, Screen.height* 0.02f, Screen.width* 0.26f, Screen.height*0.1f),"",MenuSkin.customStyles[34]);
		GUI.Button(new Rect (Screen.width * 0, Screen.height* 0.15f, Screen.width* 0.24f, Screen.height*0.12f),"",MenuSkin.customStyles[36]);
		}



		//Level Failed Screen when the time runs out in first Level
		if(time_counter <= 0 && Application.loadedLevel == 1 )
		{
			//Reward function included
			if(HZIncentivizedAd.isAvailable() && GUI.Button(new Rect (Screen.width * 0.10f, Screen.height* 0.02f, Screen.width* 0.225f, Screen.height*0.08f),"",MenuSkin.customStyles[37])){
			 // The reward button appears only while a rewarded ad is ready. A press adds 100 to
			 // Dollars before the ad is shown, so the reward does not depend on how the ad ends.
			 PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars") +100);
			HZIncentivizedAd.show();
			}
			// Setting CompleteBool hides the HUD and timer. LevelFailedBool lets the video ad try
			// once per fail, on the first GUI pass.
			CompleteBool = true;
			//Ad
        	if(LevelFailedBool)
        	{
		    if(HZVideoAd.isAvailable())
		    HZVideoAd.show();
        	LevelFailedBool = false;
        	}

			GUI.DrawTexture(new Rect(Screen.width * 0.10f, Screen.height* 0.15f, Screen.width* 0.8f, Screen.height*0.75f),GameOverTex);
			// Mutes audio, freezes time and turns off the scene light while the overlay is up.
			// Retry and Menu turn the light back on before loading.
			AudioListener.volume = 0;
			Time.timeScale = 0;
			SceneLigth.enabled = false;
			
			//Menu Buttons
			if(GUI.Button(new Rect (Screen.width * 0.22f, Screen.height* 0.525f, Screen.width* 0.17f, Screen.height*0.09f),"",MenuSkin.customStyles[8]))
			{
				// Retry restores the volume from the SoundOn pref and reloads the current scene;
				// Start then resets the timer, time scale and flags.
				if(PlayerPrefs.GetString("SoundOn") == "True")
				AudioListener.volume = 1;
				else
				AudioListener.volume = 0;
				SceneLigth.enabled = true;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if(GUI.Button(new Rect (Screen.width * 0.46f, Screen.height* 0.525f, Screen.width* 0.2f, Screen.height*0.09f),"",MenuSkin.customStyles[9]))
			{
				SceneLigth.enabled = true;
				Application.LoadLevel(0);
			}
			
		}
		
		//Level Failed Screen when the time runs out in Level 2
		else if(time_counter <= 0 && Application.loadedLevel == 2 )
		{
			// Level 2 draws the reward button in the button row at 16 percent of width instead of
			// at the top. The rest of this branch matches level 1.
			if(HZIncentivizedAd.isAvailable() && GUI.Button(new Rect (Screen.width * 0.16f, Screen.height* 0.525f, Screen.width* 0.17f, Screen.height*0.09f),"",MenuSkin.customStyles[37])){
			PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars") +100);
			HZIncentivizedAd.show();
			}
			CompleteBool = true;

			//Ad
        	if(LevelFailedBool)
        	{
			if(HZVideoAd.isAvailable())
			HZVideoAd.show();
        	LevelFailedBool = false;
        	}

			GUI.DrawTexture(new Rect(Screen.width * 0.10f, Screen.height* 0.15f, Screen.width* 0.8f, Screen.height*0.75f),GameOverTex);
			AudioListener.volume = 0;
			Time.timeScale = 0;
			SceneLigth.enabled = false;

			if(GUI.Button(new Rect (Screen.width * 0.22f, Screen.height* 0.525f, Screen.width* 0.17f, Screen.height*0.09f),"",MenuSkin.customStyles[8]))
			{
				if(PlayerPrefs.GetString("SoundOn") == "True")
				AudioListener.volume = 1;
				else
				AudioListener.volume = 0;
				SceneLigth.enabled = true;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if(GUI.Button(new Rect (Screen.width * 0.46f, Screen.height* 0.525f, Screen.width* 0.2f, Screen.height*0.09f),"",MenuSkin.customStyles[9]))
			{
				SceneLigth.enabled = true;
				Application.LoadLevel(0);
			}
		}

		//Level Failed Screen when the time runs out in Level 3
		else if(time_counter <= 0 && Application.loadedLevel == 3 )
		{
			if(HZIncentivizedAd.isAvailable() && GUI.Button(new Rect (Screen.width * 0.10f, Screen.height* 0.02f, Screen.width* 0.225f, Screen.height*0.08f),"",MenuSkin.customStyles[37])){
			PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars") +100);
			HZIncentivizedAd.show();
			}
			CompleteBool = true;
			//Ad
        	if(LevelFailedBool)
        	{
			if(HZVideoAd.isAvailable())
			HZVideoAd.show();
        	LevelFailedBool = false;
        	}

			GUI.DrawTexture(new Rect(Screen.width * 0.10f, Screen.height* 0.15f, Screen.width* 0.8f, Screen.height*0.75f),GameOverTex);
			AudioListener.volume = 0;
			Time.timeScale = 0;
			SceneLigth.enabled = false;
			if(GUI.Button(new Rect (Screen.width * 0.22f, Screen.height* 0.525f, Screen.width* 0.17f, Screen.height*0.09f),"",MenuSkin.customStyles[8]))
			{
				if(PlayerPrefs.GetString("SoundOn") == "True")
				AudioListener.volume = 1;
				else
				AudioListener.volume = 0;
				SceneLigth.enabled = true;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if(GUI.Button(new Rect (Screen.width * 0.46f, Screen.height* 0.525f, Screen.width* 0.2f, Screen.height*0.09f),"",MenuSkin.customStyles[9]))
			{
				SceneLigth.enabled = true;
				Application.LoadLevel(0);
			}
		}

		//Level Failed Screen when the time runs out in Level 4
		else if(time_counter <= 0 && Application.loadedLevel == 4 )
		{
			if(HZIncentivizedAd.isAvailable() && GUI.Button(new Rect (Screen.width * 0.10f, Screen.height* 0.02f, Screen.width* 0.225f, Screen.height*0.08f),"",MenuSkin.customStyles[37])){
			PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars") +100);
			HZIncentivizedAd.show();
			}
			CompleteBool = true;
			//Ad
        	if(LevelFailedBool)
        	{
			if(HZVideoAd.isAvailable())
			HZVideoAd.show();
        	LevelFailedBool = false;
        	}

			// Level 4 draws the game-over image lower and taller, from 20 percent of the height
			// and 80 percent tall.
			GUI.DrawTexture(new Rect(Screen.width * 0.10f, Screen.height* 0.2f, Screen.width* 0.8f, Screen.height*0.8f),GameOverTex);
			AudioListener.volume = 0;
			Time.timeScale = 0;
			SceneLigth.enabled = false;
			
			if(GUI.Button(new Rect (Screen.width * 0.22f, Screen.height* 0.525f, Screen.width* 0.17f, Screen.height*0.09f),"",MenuSkin.customStyles[8]))
			{
				if(PlayerPrefs.GetString("SoundOn") == "True")
				AudioListener.volume = 1;
				else
				AudioListener.volume = 0;
				SceneLigth.enabled = true;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if(GUI.Button(new Rect (Screen.width * 0.46f, Screen.height* 0.525f, Screen.width* 0.2f, Screen.height*0.09f),"",MenuSkin.customStyles[9]))
			{
				SceneLigth.enabled = true;
				Application.LoadLevel(0);
			}
		}

		//Level Failed Screen when the time runs out in Level 5
		else if((time_counter <= 0 && Application.loadedLevel == 5)||PoliceArrestBool)
		{
			// An arrest on any level reaches this branch first, because the branches for levels 1
			// to 4 test only the timer. A timed-out level from 1 to 4 still takes its own branch.
			if(HZIncentivizedAd.isAvailable() && GUI.Button(new Rect (Screen.width * 0.10f, Screen.height* 0.02f, Screen.width* 0.225f, Screen.height*0.08f),"",MenuSkin.customStyles[37])){
			PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars") +100);
			HZIncentivizedAd.show();
			}
			CompleteBool = true;
			//Ad
        	if(LevelFailedBool)
        	{
			if(HZVideoAd.isAvailable())
			HZVideoAd.show();
        	LevelFailedBool = false;
        	}

			GUI.DrawTexture(new Rect(Screen.width * 0.10f, Screen.height* 0.15f, Screen.width* 0.8f, Screen.height*0.75f),GameOverTex);
			AudioListener.volume = 0;
			Time.timeScale = 0;
			SceneLigth.enabled = false;
			if(GUI.Button(new Rect (Screen.width * 0.22f, Screen.height* 0.525f, Screen.width* 0.17f, Screen.height*0.09f),"",MenuSkin.customStyles[8]))
			{
				if(PlayerPrefs.GetString("SoundOn") == "True")
				AudioListener.volume = 1;
				else
				AudioListener.volume = 0;
				SceneLigth.enabled = true;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if(GUI.Button(new Rect (Screen.width * 0.46f, Screen.height* 0.525f, Screen.width* 0.2f, Screen.height*0.09f),"",MenuSkin.customStyles[9]))
			{
				SceneLigth.enabled = true;
				Application.LoadLevel(0);
			}
		}
		//Level Failed Screen when the time runs out in Level 6
		else if((time_counter <= 0 && Application.loadedLevel == 6)||PoliceArrestBool)
		{
			if(HZIncentivizedAd.isAvailable() && GUI.Button(new Rect (Screen.width * 0.10f, Screen.height* 0.02f, Screen.width* 0.225f, Screen.height*0.08f),"",MenuSkin.customStyles[37])){
			PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars") +100);
			HZIncentivizedAd.show();
			}
			CompleteBool = true;
			//Ad
        	if(LevelFailedBool)
        	{
			if(HZVideoAd.isAvailable())
			HZVideoAd.show();
        	LevelFailedBool = false;
        	}

			GUI.DrawTexture(new Rect(Screen.width * 0.10f, Screen.height* 0.15f, Screen.width* 0.8f, Screen.height*0.75f),GameOverTex);
			AudioListener.volume = 0;
			Time.timeScale = 0;
			SceneLigth.enabled = false;
			
			if(GUI.Button(new Rect (Screen.width * 0.22f, Screen.height* 0.525f, Screen.width* 0.17f, Screen.height*0.09f),"",MenuSkin.customStyles[8]))
			{
				if(PlayerPrefs.GetString("SoundOn") == "True")
				AudioListener.volume = 1;
				else
				AudioListener.volume = 0;
				SceneLigth.enabled = true;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if(GUI.Button(new Rect (Screen.width * 0.46f, Screen.height* 0.525f, Screen.width* 0.2f, Screen.height*0.09f),"",MenuSkin.customStyles[9]))
			{
				SceneLigth.enabled = true;
				Application.LoadLevel(0);
			}
		}
		//Level Failed Screen when the time runs out in Level 7
		else if((time_counter <= 0 && Application.loadedLevel == 7)||PoliceArrestBool)
		{
			if(HZIncentivizedAd.isAvailable() && GUI.Button(new Rect (Screen.width * 0.10f, Screen.height* 0.02f, Screen.width* 0.225f, Screen.height*0.08f),"",MenuSkin.customStyles[37])){
			PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars") +100);
			HZIncentivizedAd.show();
			}
			CompleteBool = true;
			//Ad
        	if(LevelFailedBool)
        	{
			if(HZVideoAd.isAvailable())
			HZVideoAd.show();
        	LevelFailedBool = false;
        	}

			GUI.DrawTexture(new Rect(Screen.width * 0.10f, Screen.height* 0.15f, Screen.width* 0.8f, Screen.height*0.75f),GameOverTex);
			AudioListener.volume = 0;
			Time.timeScale = 0;
			SceneLigth.enabled = false;
			
			if(GUI.Button(new Rect (Screen.width * 0.22f, Screen.height* 0.525f, Screen.width* 0.17f, Screen.height*0.09f),"",MenuSkin.customStyles[8]))
			{
				if(PlayerPrefs.GetString("SoundOn") == "True")
				AudioListener.volume = 1;
				else
				AudioListener.volume = 0;
				SceneLigth.enabled = true;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if(GUI.Button(new Rect (Screen.width * 0.46f, Screen.height* 0.525f, Screen.width* 0.2f, Screen.height*0.09f),"",MenuSkin.customStyles[9]))
			{
				SceneLigth.enabled = true;
				Application.LoadLevel(0);
			}
		}
		//Level Failed Screen when the time runs out in Level 8
		else if((time_counter <= 0 && Application.loadedLevel == 8)||PoliceArrestBool)
		{
			if(HZIncentivizedAd.isAvailable() && GUI.Button(new Rect (Screen.width * 0.10f, Screen.height* 0.02f, Screen.width* 0.225f, Screen.height*0.08f),"",MenuSkin.customStyles[37])){
			PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars") +100);
			HZIncentivizedAd.show();
			}
			CompleteBool = true;
			//Ad
        	if(LevelFailedBool)
        	{
			if(HZVideoAd.isAvailable())
			HZVideoAd.show();
        	LevelFailedBool = false;
        	}

			GUI.DrawTexture(new Rect(Screen.width * 0.10f, Screen.height* 0.15f, Screen.width* 0.8f, Screen.height*0.75f),GameOverTex);
			AudioListener.volume = 0;
			Time.timeScale = 0;
			SceneLigth.enabled = false;
			
			if(GUI.Button(new Rect (Screen.width * 0.22f, Screen.height* 0.525f, Screen.width* 0.17f, Screen.height*0.09f),"",MenuSkin.customStyles[8]))
			{
				if(PlayerPrefs.GetString("SoundOn") == "True")
				AudioListener.volume = 1;
				else
				AudioListener.volume = 0;
				SceneLigth.enabled = true;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if(GUI.Button(new Rect (Screen.width * 0.46f, Screen.height* 0.525f, Screen.width* 0.2f, Screen.height*0.09f),"",MenuSkin.customStyles[9]))
			{
				SceneLigth.enabled = true;
				Application.LoadLevel(0);
			}
		}
		
		//Level Cleared Screen
		else if((PlayerPrefs.GetString("LevelComplete") == "True"))
		{
			// Shown once the LevelComplete pref reads True and no fail branch matched. Unlike the
			// fail screens, it does not freeze time.
			CompleteBool = true;

        	if(LevelClearedBool)
        	{
			if(HZVideoAd.isAvailable())
			HZVideoAd.show();
        	LevelClearedBool = false;
        	}

			AudioListener.volume = 0;
			SceneLigth.enabled = false;
			GUI.DrawTexture(new Rect(Screen.width * 0.10f, Screen.height* 0.15f, Screen.width* 0.8f, Screen.height*0.75f),CompleteLevelTex);
			
			//Menu Buttons
			
			if(Application.loadedLevel == 1)
			{
				// Next appears only when Dollars reach 500 times the level number, for example
				// 1500 on level 3. Levels from 8 up get no Next button.
				if(PlayerPrefs.GetInt("Dollars") >=500)
				if(GUI.Button(new Rect (Screen.width * 0.64f, Screen.height* 0.525f, Screen.width* 0.17f, Screen.height*0.09f),"",MenuSkin.customStyles[20]))
				{
					Time.timeScale = 1;
					Application.LoadLevel(Application.loadedLevel + 1);
					SceneLigth.enabled = true;
				}
			}
			else if(Application.loadedLevel == 2)
			{
				if(PlayerPrefs.GetInt("Dollars") >=1000)
				if(GUI.Button(new Rect (Screen.width * 0.64f, Screen.height* 0.525f, Screen.width* 0.17f, Screen.height*0.09f),"",MenuSkin.customStyles[20]))
				{
					Time.timeScale = 1;
					Application.LoadLevel(Application.loadedLevel + 1);
					SceneLigth.enabled = true;
				}
			}
			else if(Application.loadedLevel == 3)
			{
				if(PlayerPrefs.GetInt("Dollars") >=1500)
				if(GUI.Button(new Rect (Screen.width * 0.64f, Screen.height* 0.525f, Screen.width* 0.17f, Screen.height*0.09f),"",MenuSkin.customStyles[20]))
				{
					Time.timeScale = 1;
					Application.LoadLevel(Application.loadedLevel + 1);
					SceneLigth.enabled = true;
				}
			}
			else if(Application.loadedLevel == 4)
			{
				if(PlayerPrefs.GetInt("Dollars") >=2000)
				if(GUI.Button(new Rect (Screen.width * 0.64f, Screen.height* 0.525f, Screen.width* 0.17f, Screen.height*0.09f),"",MenuSkin.customStyles[20]))
				{
					Time.timeScale = 1;
					Application.LoadLevel(Application.loadedLevel + 1);
					SceneLigth.enabled = true;
				}
			}
			else if(Application.loadedLevel == 5)
			{
				if(PlayerPrefs.GetInt("Dollars") >=2500)
				if(GUI.Button(new Rect (Screen.width * 0.64f, Screen.height* 0.525f, Screen.width* 0.17f, Screen.height*0.09f),"",MenuSkin.customStyles[20]))
				{
					Time.timeScale = 1;
					Application.LoadLevel(Application.loadedLevel + 1);
					SceneLigth.enabled = true;
				}
			}
			else if(Application.loadedLevel == 6)
			{
				if(PlayerPrefs.GetInt("Dollars") >=3000)
				if(GUI.Button(new Rect (Screen.width * 0.64f, Screen.height* 0.525f, Screen.width* 0.17f, Screen.height*0.09f),"",MenuSkin.customStyles[20]))
				{
					Time.timeScale = 1;
					Application.LoadLevel(Application.loadedLevel + 1);
					SceneLigth.enabled = true;
				}
			}
			else if(Application.loadedLevel == 7)
			{
				if(PlayerPrefs.GetInt("Dollars") >=3500)
				if(GUI.Button(new Rect (Screen.width * 0.64f, Screen.height* 0.525f, Screen.width* 0.17f, Screen.height*0.09f),"",MenuSkin.customStyles[20]))
				{
					Time.timeScale = 1;
					Application.LoadLevel(Application.loadedLevel + 1);
					SceneLigth.enabled = true;
				}
			}
			
			
			// Retry and Menu sit further left than on the fail screens, leaving room for Next at
			// 64 percent of width.
			if(GUI.Button(new Rect (Screen.width * 0.16f, Screen.height* 0.525f, Screen.width* 0.17f, Screen.height*0.09f),"",MenuSkin.customStyles[8]))
			{
				if(PlayerPrefs.GetString("SoundOn") == "True")
				AudioListener.volume = 1;
				else
				AudioListener.volume = 0;
				SceneLigth.enabled = true;
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect (Screen.width * 0.4f, Screen.height* 0.525f, Screen.width* 0.2f, Screen.height*0.09f),"",MenuSkin.customStyles[9]))
			{
				SceneLigth.enabled = true;
				Application.LoadLevel(0);
			}
		}
		
		//seconds and minutes for timer
		 minutes = Mathf.Floor(time_counter / 60);
    	// Example: time_counter 95.3 gives minutes 1 and seconds 35. With the fixed "0" and ":"
    	// labels below, the row reads 00:01:35; seconds under 10 get no leading zero.
    	seconds = Mathf.Floor(time_counter % 60);

		//Level Timer
		if(Pause == false && CompleteBool == false)
		{
		GUI.Label(new Rect( Screen.width *0.085f, Screen.height *0.2125f, Screen.width * 0.06f, Screen.height * 0.06f), "0", SpeedFont);
		GUI.Label(new Rect( Screen.width *0.1f, Screen.height *0.2125f, Screen.width * 0.06f, Screen.height * 0.06f), "0", SpeedFont);
		GUI.Label(new Rect( Screen.width *0.11f, Screen.height *0.2125f, Screen.width * 0.06f, Screen.height * 0.06f), ":", SpeedFont);
		GUI.Label(new Rect( Screen.width *0.12f, Screen.height *0.2125f, Screen.width * 0.06f, Screen.height * 0.06f), "0", SpeedFont);
		GUI.Label(new Rect( Screen.width *0.135f, Screen.height *0.2125f, Screen.width * 0.06f, Screen.height * 0.06f), ""+minutes, SpeedFont);
		GUI.Label(new Rect( Screen.width *0.145f, Screen.height *0.2125f, Screen.width * 0.06f, Screen.height * 0.06f), ":", SpeedFont);
		GUI.Label(new Rect( Screen.width *0.165f, Screen.height *0.2125f, Screen.width * 0.06f, Screen.height * 0.06f), ""+seconds, SpeedFont);
		
		//Score through digits
		GUI.Label(new Rect( Screen.width *0.185f, Screen.height *0.043f, Screen.width * 0.06f, Screen.height * 0.06f), ""+PlayerPrefs.GetInt("Dollars"), SpeedFont);
		GUI.Label(new Rect( Screen.width *0.143f, Screen.height *0.043f, Screen.width * 0.06f, Screen.height * 0.06f), "$", SpeedFont);
		}
		
		// Pairs with Update, which hides BtnObject while time is frozen; it comes back on the
		// first pass after time resumes.
		if(Time.timeScale == 1)
		BtnObject.SetActive(true);
		
		//Options-Control Initialisation Screen
		if(ControlSelection)
		{
			// Time stays frozen while the scheme screen is up. Each of the four buttons stores its
			// index in the Contorls pref that Update reads, swaps the backgrounds of custom styles
			// 12 to 15 so only the chosen one shows its selected texture, and resumes time. The
			// casts to Texture2D throw if an assigned texture is another type.
			Time.timeScale = 0;
			GUI.DrawTexture(new Rect(0,0, Screen.width , Screen.height), ControlTex);
			if(GUI.Button(new Rect (Screen.width * 0.22f, Screen.height* 0.37f, Screen.width* 0.14f, Screen.height*0.2f),"",MenuSkin.customStyles[12]))
			{
				PlayerPrefs.SetInt("Contorls",0);
				MenuSkin.customStyles[12].normal.background = (Texture2D)Control1Selected;
				MenuSkin.customStyles[13].normal.background = (Texture2D)Control2;
				MenuSkin.customStyles[14].normal.background = (Texture2D)Control3;
				MenuSkin.customStyles[15].normal.background = (Texture2D)Control4;
				Time.timeScale = 1;
				ControlSelection = false;
				PlayerPrefs.SetString("ButtonClicked", "True");
			}
			if(GUI.Button(new Rect (Screen.width * 0.36f, Screen.height* 0.37f, Screen.width* 0.14f, Screen.height*0.2f),"",MenuSkin.customStyles[13]))
			{
				PlayerPrefs.SetInt("Contorls",1);
				MenuSkin.customStyles[12].normal.background = (Texture2D)Control1;
				MenuSkin.customStyles[13].normal.background = (Texture2D)Control2Selected;
				MenuSkin.customStyles[14].normal.background = (Texture2D)Control3;
				MenuSkin.customStyles[15].normal.background = (Texture2D)Control4;
				Time.timeScale = 1;
				ControlSelection = false;
				PlayerPrefs.SetString("ButtonClicked", "True");
			}
			if(GUI.Button(new Rect (Screen.width * 0.5f, Screen.height* 0.37f, Screen.width* 0.14f, Screen.height*0.2f),"",MenuSkin.customStyles[14]))
			{
				PlayerPrefs.SetInt("Contorls",2);
				MenuSkin.customStyles[12].normal.background = (Texture2D)Control1;
				MenuSkin.customStyles[13].normal.background = (Texture2D)Control2;
				MenuSkin.customStyles[14].normal.background = (Texture2D)Control3Selected;
				MenuSkin.customStyles[15].normal.background = (Texture2D)Control4;
				Time.timeScale = 1;
				ControlSelection = false;
				PlayerPrefs.SetString("ButtonClicked", "True");
			}
			if(GUI.Button(new Rect (Screen.width * 0.64f, Screen.height* 0.37f, Screen.width* 0.14f, Screen.height*0.2f),"",MenuSkin.customStyles[15]))
			{
				PlayerPrefs.SetInt("Contorls",3);
				MenuSkin.customStyles[12].normal.background = (Texture2D)Control1;
				MenuSkin.customStyles[13].normal.background = (Texture2D)Control2;
				MenuSkin.customStyles[14].normal.background = (Texture2D)Control3;
				MenuSkin.customStyles[15].normal.background = (Texture2D)Control4Selected;
				Time.timeScale = 1;
				ControlSelection = false;
				PlayerPrefs.SetString("ButtonClicked", "True");
			}
		}
		
		//Pause Screen
		if(Pause)
		{
			// Resume clears Pause, restores time and light, and re-arms the pause interstitial.
			// Restart and Menu reset the time scale before loading.
			Time.timeScale = 0;
			SceneLigth.enabled = false;
			GUI.DrawTexture(new Rect(Screen.width * 0.10f, Screen.height* 0.15f, Screen.width* 0.8f, Screen.height*0.75f),PauseTex);
			if(GUI.Button(new Rect (Screen.width * 0.16f, Screen.height* 0.525f, Screen.width* 0.17f, Screen.height*0.09f),"",MenuSkin.customStyles[7]))
			{
				PlayerPrefs.SetString("PauseClicked", "False");
				Time.timeScale = 1;
				SceneLigth.enabled = true;
				Pause = false;
				PauseAddBool = true;
			}
			
			if(GUI.Button(new Rect (Screen.width * 0.4f, Screen.height* 0.525f, Screen.width* 0.17f, Screen.height*0.09f),"",MenuSkin.customStyles[8]))
			{
				if(PlayerPrefs.GetString("SoundOn") == "True")
				AudioListener.volume = 1;
				else
				AudioListener.volume = 0;
				Time.timeScale = 1;
				SceneLigth.enabled = true;
				Pause = false;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if(GUI.Button(new Rect (Screen.width * 0.64f, Screen.height* 0.525f, Screen.width* 0.2f, Screen.height*0.09f),"",MenuSkin.customStyles[9]))
			{
				Time.timeScale = 1;
				SceneLigth.enabled = true;
				Pause = false;
				Application.LoadLevel(0);
			}
		}
		
		//Accelerator and gesture implementation with multi touch
		steerValue = 0;
		forwardValue = 0;
		reverseValue = 0;
		handbrakeValue = 0;
		braked = false;
		
		// Later touches overwrite earlier ones on the pedals. A touch on neither pedal leaves
		// braked as the pedals have it.
		for (int i=0; i<Input.touchCount; i++) 
		{  
			Touch touch = Input.GetTouch(i);  
			if(Taps)  
			{
				// Tap zones and steer buttons are tested separately, and a later touch on the
				// other side overwrites the steer value.
				if(LSteer.HitTest(touch.position))
				steerValue = -1;
				else if(RSteer.HitTest(touch.position))        
				steerValue = 1;
			}
			
			if(SteerBtns)
			{
				if(btnLeft.HitTest(touch.position))
				steerValue = -1;
				else if(btnRight.HitTest(touch.position))        
				steerValue = 1;
			}

			// The laying brake counts only while the steer buttons are off, which matches scheme
			// 2, where it is hidden. Either brake sets reverseValue to 1, which SendInput treats
			// as braking while moving forward or as reverse drive at low speed.
			if(brakeTexture.HitTest(touch.position)|| (LbrakeTexture.HitTest(touch.position)&& !SteerBtns))
			{
				forwardValue = 0;
				reverseValue = 1;
				braked = true;
			}else if(accelerateTexture.HitTest(touch.position))
			{
				forwardValue = 1;
				reverseValue = 0;
				braked = false;
			}else
			braked = reverseValue == 1;
		}
	}
}
