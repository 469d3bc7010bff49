/*
 * Runs a four-stage pickup sequence: hits on objects tagged Majic, Majic1, Majic2 and Majic3 count
 * only in that order, gated by the PlayerPrefs "Counter" key, which each delayed Enable…Bool
 * callback advances from 0 up to 4. Each accepted hit widens and nudges the main camera; two
 * seconds later a callback restores the view, reveals the next point and sets flags or toggles
 * audience groups. Update re-applies those flags every frame. After the last stage, a timer
 * freezes time, records completion, adds 50 to the stored Dollars and makes OnGUI draw a
 * full-screen win texture.
 */
using UnityEngine;

public class Audiancepick2 : MonoBehaviour
{

    public GameObject Majic_Point;
    public GameObject Audiance;
    private GameObject Audiance1, Audiance2, Audiance3, Audiance4, Audiance5;
    private bool Destroy_Audiance_Majic, Destroy_Audiance_Majic1, Create_Audiance_Majic, Create_Audiance_Majic1;
    public GameObject Majic_Point1;
    public GameObject Majic_Point2;
    public GameObject Majic_Point3;
    public AudioClip CoinSound;
    public static int Dollars;
    private GameObject AudianceSet;
    private GameObject AudianceSet1, AudianceSet2;
    private GameObject Navigator;
    private GameObject MainCamera;
    public GameObject TruckLeftLight, TruckRightLight;
    private Texture SuccessfulTexture;
    private bool Successbool;
    // Use this for initialization
    void Start()
    {
		Time.timeScale = 1f;
        // Logs the screen only when scene index 4 is loaded and an analytics instance exists.
        if(Application.loadedLevel == 4 && GoogleAnalyticsV3.instance)GoogleAnalyticsV3.instance.LogScreen("Level4");
		LoadResources();
		Successbool = false;
		TruckLeftLight.SetActive (false);
		TruckRightLight.SetActive (false);
        // FindWithTag finds only active objects, so every tagged object must start active in the
        // scene; they are cached here and some are deactivated further down.
        MainCamera = GameObject.FindWithTag("MainCamera");
        Navigator = GameObject.FindWithTag("Navigator");
        Navigator.SetActive(true);
        Audiance1 = GameObject.FindWithTag("Audiance");
        Audiance2 = GameObject.FindWithTag("Audiance1");
        Audiance3 = GameObject.FindWithTag("Audiance2");
        Audiance4 = GameObject.FindWithTag("Audiance3");
        Audiance5 = GameObject.FindWithTag("Audiance4");
        AudianceSet = GameObject.FindWithTag("SetAudiance");
        AudianceSet1 = GameObject.FindWithTag("SetAudiance1");
        AudianceSet2 = GameObject.FindWithTag("SetAudiance2");
        // Resets the persisted stage counter and state keys, so values from an earlier run cannot
        // let a later Majic point count early.
        PlayerPrefs.SetInt("Counter", 0);
        PlayerPrefs.SetString("LevelComplete", "False");
        PlayerPrefs.SetString("AudianceDropped", "False");
        PlayerPrefs.SetString("AudianceDropped1", "False");
        PlayerPrefs.SetString("AudianceDropped2", "False");
        // Starting layout: Audiance, Audiance2 and Audiance4 are visible, the rest stay hidden
        // until stage callbacks reveal them.
        Audiance.SetActive(true);
        Audiance1.SetActive(false);
        Audiance2.SetActive(true);
        Audiance3.SetActive(false);
        Audiance4.SetActive(true);
        Audiance5.SetActive(false);
        AudianceSet.SetActive(false);
        AudianceSet1.SetActive(false);
        AudianceSet2.SetActive(false);
        Create_Audiance_Majic1 = false;
        Destroy_Audiance_Majic = false;
        Create_Audiance_Majic = false;
        Destroy_Audiance_Majic1 = false;
        Majic_Point.SetActive(true);
        Majic_Point1.SetActive(false);
        Majic_Point2.SetActive(false);
        Majic_Point3.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The flags are latched: once a callback sets one, its branch is re-applied every frame,
        // and the Destroy flags are never cleared.
        if (Destroy_Audiance_Majic == true)
        {
            Audiance.SetActive(false);
            Audiance2.SetActive(false);
            Audiance4.SetActive(false);
        }
        if (Create_Audiance_Majic == true)
        {
            Audiance1.SetActive(true);
            // While the flag stays true, each frame schedules another DisableCreate1 ten seconds
            // out; the first one to fire clears the flag and ends the loop.
            Invoke("DisableCreate1", 10f);
        }
        if (Destroy_Audiance_Majic1 == true)
        {
            Audiance2.SetActive(false);
        }
        if (Create_Audiance_Majic1 == true)
        {
            Audiance5.SetActive(true);
            Invoke("DisableCreate2", 10f);
        }
    }

    private void DisableCreate1()
    {
        // Clearing the flag stops Update from showing Audiance1 again on the next frame.
        Create_Audiance_Majic = false;
        Audiance1.SetActive(false);
    }

    private void DisableCreate2()
    {
        Create_Audiance_Majic1 = false;
        Audiance5.SetActive(false);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Majic")
        {
            Majic_Point.SetActive(false);
            Camera.main.fieldOfView = 80f;
            // The offset scales with the frame time: at 60 fps (about 0.0167 s) one hit moves the
            // camera up about 5 units and turns it about 5 degrees.
            MainCamera.transform.Translate(0, 300 * Time.smoothDeltaTime, 0);
            MainCamera.transform.Rotate(0, 300 * Time.smoothDeltaTime, 0);
            Invoke("EnableMajicBool", 2f);
        }
        else if (collision.gameObject.tag == "Majic1")
        {
            // The point hides on any contact, but the stage advances only if Counter is 1, i.e.
            // after EnableMajicBool has run.
            Majic_Point1.SetActive(false);
            if (PlayerPrefs.GetInt("Counter") == 1)
            {
                Camera.main.fieldOfView = 80f;
                MainCamera.transform.Translate(0, 300 * Time.smoothDeltaTime, 0);
                MainCamera.transform.Rotate(0, 300 * Time.smoothDeltaTime, 0);
                Invoke("EnableMajic1Bool", 2f);
            }
        }
        else if (collision.gameObject.tag == "Majic2")
        {
            Majic_Point2.SetActive(false);
            if (PlayerPrefs.GetInt("Counter") == 2)
            {
                Camera.main.fieldOfView = 80f;
                MainCamera.transform.Translate(0, 300 * Time.smoothDeltaTime, 0);
                MainCamera.transform.Rotate(0, 300 * Time.smoothDeltaTime, 0);
                Invoke("EnableMajic2Bool", 2f);
            }
        }
        else if (collision.gameObject.tag == "Majic3")
        {
			Majic_Point3.SetActive(false);
			if (PlayerPrefs.GetInt("Counter") == 3) {
				Camera.main.fieldOfView = 80f;
				MainCamera.transform.Translate (0, 300 * Time.smoothDeltaTime, 0);
				MainCamera.transform.Rotate (0, 300 * Time.smoothDeltaTime, 0);
				Invoke ("EnableMajic3Bool", 2f);
				// EnableSuccess fires two seconds after EnableMajic3Bool, so Counter is already 4
				// when the level completes.
				Invoke ("EnableSuccess", 4f);
			}
        }
        else if (collision.gameObject.tag == "Truck")
        {
			TruckLeftLight.SetActive (true);
			TruckRightLight.SetActive (true);
			// The truck lights stay on for two seconds per hit.
			Invoke ("EnableLight", 2f);
        }
        else if (collision.gameObject.tag == "Lorry")
        {
        }
    }

    private void EnableSuccess()
    {
		Time.timeScale = 0f;
		PlayerPrefs.SetString ("LevelComplete", "True");
		// A missing Dollars key reads as 0, so a first win stores 50.
		PlayerPrefs.SetInt ("Dollars", PlayerPrefs.GetInt ("Dollars") + 50);
		Successbool = true;
    }

	private void EnableLight()
	{
		TruckLeftLight.SetActive (false);
		TruckRightLight.SetActive (false);
	}

	private void EnableLight1()
	{
	}

    /// <summary>
    /// Ends stage 0: restores the normal view, sets Counter to 1 so Majic1 hits count, and reveals
    /// the next point and all three audience sets.
    /// </summary>
    private void EnableMajicBool()
    {
        Camera.main.fieldOfView = 50f;
        PlayerPrefs.SetInt("Counter", 1);
        Destroy_Audiance_Majic = true;
        Majic_Point1.SetActive(true);
        AudianceSet.SetActive(true);
        AudianceSet1.SetActive(true);
        AudianceSet2.SetActive(true);
    }

	private void EnableMajic1Bool()
	{
		Camera.main.fieldOfView = 50f;
		PlayerPrefs.SetInt ("Counter", 2);
		// The coin sound plays only when the frame count is divisible by 3, so roughly one call in
		// three is audible.
		if (Time.frameCount % 3 == 0) {
			audio.PlayOneShot (CoinSound, 0.3F);
		}
		PlayerPrefs.SetString ("AudianceDropped", "True");
		Create_Audiance_Majic = true;
		AudianceSet.SetActive (false);
		Majic_Point2.SetActive (true);
		Audiance1.SetActive (true);
	}

	private void EnableMajic2Bool()
	{
		Camera.main.fieldOfView = 50f;
		Destroy_Audiance_Majic1 = true;
		PlayerPrefs.SetInt("Counter", 3);
        PlayerPrefs.SetString("AudianceDropped1", "True");
        Majic_Point3.SetActive(true);
		AudianceSet1.SetActive(false);
		Audiance3.SetActive(true); 
	}

	private void EnableMajic3Bool()
	{
		Camera.main.fieldOfView = 50f;
		Create_Audiance_Majic1 = true;
		// No branch checks for 4, so later Majic hits only hide their points.
		PlayerPrefs.SetInt("Counter", 4);
		AudianceSet2.SetActive(false);
		PlayerPrefs.SetString("AudianceDropped2", "True");
        Navigator.SetActive(false);
	}

	private void LoadResources()
	{
		// The win texture is null if the resource is missing or is not a Texture.
		SuccessfulTexture = Resources.Load("gamewinbg") as Texture;
	}

	private void OnGUI()
	{

		if (Successbool == true)
		{
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height),SuccessfulTexture);
		}
	}


}
