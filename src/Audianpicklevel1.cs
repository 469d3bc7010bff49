/*
 * Runs a shorter two-point sequence: a Majic hit adds 25 to the stored Dollars and, two seconds
 * later, sets Counter to 1 and reveals Majic_Point1. A Majic1 hit counts only once Counter is 1;
 * it schedules the stage callback after one second and completion after four. The callbacks set
 * flags that Update applies each frame to hide or show audience objects and the navigator.
 * Completion freezes time, adds 250 Dollars, marks LevelComplete and draws the win texture through
 * OnGUI.
 */
using UnityEngine;

public class Audianpicklevel1 : MonoBehaviour
{

    public GameObject Majic_Point;
    public GameObject Audiance;
    private GameObject Audiance1;
    bool Destroy_Audiance_Majic,Destroy_Audiance_Majic1, Create_Audiance_Majic, Create_Audiance_Majic1;
    public GameObject Majic_Point1;
    public AudioClip CoinSound;
    GameObject AudianceSet;
    GameObject Navigator;
    GameObject MainCamera;
	public GameObject TruckLeftLight, TruckRightLight;
    private Texture SuccessfulTexture;
    private bool Successbool;
	// Use this for initialization
	void Start()
	{
        if (Application.loadedLevel == 1 && GoogleAnalyticsV3.instance) GoogleAnalyticsV3.instance.LogScreen("Level1");
        Time.timeScale = 1f;
        // Clears the persisted Arrested and LevelComplete states before this run starts.
        PlayerPrefs.SetString("Arrested", "False");
        PlayerPrefs.SetString("LevelComplete", "False");
        LoadResources();
        Successbool = false;
        TruckLeftLight.SetActive(false);
        TruckRightLight.SetActive(false);
        MainCamera = GameObject.FindWithTag("MainCamera");
        Navigator = GameObject.FindWithTag("Navigator");
        Navigator.SetActive(true);
        // Audiance1 is cached while still active, because FindWithTag finds only active objects;
        // it is hidden further down.
        Audiance1 = GameObject.FindWithTag("Audiance");
        AudianceSet = GameObject.FindWithTag("SetAudiance");
        PlayerPrefs.SetInt("Counter", 0);
        PlayerPrefs.SetString("AudianceDropped", "False");
        PlayerPrefs.SetString("AudianceDropped1", "False");
        PlayerPrefs.SetString("AudianceDropped2", "False");
        Audiance.SetActive(true);
        Audiance1.SetActive(false);
        AudianceSet.SetActive(false);
        Create_Audiance_Majic1 = false;
        Destroy_Audiance_Majic = false;
        Create_Audiance_Majic = false;
        Destroy_Audiance_Majic1 = false;
        Majic_Point.SetActive(true);
        Majic_Point1.SetActive(false);
	}

	// Update is called once per frame
	void Update()
	{
        if (Destroy_Audiance_Majic == true)
        {
            Audiance.SetActive(false);
        }
        // While the flag is set, each frame shows Audiance1, hides the navigator and schedules
        // DisableCreate1; the first call to fire clears the flag.
        if (Create_Audiance_Majic == true)
        {
            Audiance1.SetActive(true);
            Invoke("DisableCreate1", 10f);
            Navigator.SetActive(false);
        }
	}

    private void DisableCreate1()
    {
        Create_Audiance_Majic = false; 
        Audiance1.SetActive(false);
    }


	void OnCollisionEnter(Collision collision)
	{
        if (collision.gameObject.tag == "Majic")
        {
            // The 25 Dollars are added on contact, before the two-second stage callback runs.
            PlayerPrefs.SetInt("Dollars",PlayerPrefs.GetInt("Dollars") + 25);
            Camera.main.fieldOfView = 80f;
            MainCamera.transform.Translate(0, 300 * Time.smoothDeltaTime, 0);
            MainCamera.transform.Rotate(0, 300 * Time.smoothDeltaTime, 0);
            Invoke("EnableMajicBool", 2f);
            Majic_Point.SetActive(false);
        }
        else if (collision.gameObject.tag == "Majic1")
        {

            // Without Counter at 1, a Majic1 hit does nothing and the point stays visible.
            if (PlayerPrefs.GetInt("Counter") == 1)
            {
                Camera.main.fieldOfView = 80f;
                Majic_Point1.SetActive(false);
                MainCamera.transform.Translate(0, 300 * Time.smoothDeltaTime, 0);
                MainCamera.transform.Rotate(0, 300 * Time.smoothDeltaTime, 0);
                Invoke("EnableMajic1Bool", 1f);
                // Completion fires three seconds after EnableMajic1Bool, so the audience flag is
                // already set when time freezes.
                Invoke("EnableSuccess", 4f);
            }
        }
		else if (collision.gameObject.tag == "Truck")
		{
			TruckLeftLight.SetActive (true);
			TruckRightLight.SetActive (true);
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
		// With no prior Dollars key, one full run stores 25 + 250 = 275.
		PlayerPrefs.SetInt ("Dollars", PlayerPrefs.GetInt ("Dollars") + 250);
		Successbool = true;
    }

	private void EnableLight()
	{
		TruckLeftLight.SetActive (false);
		TruckRightLight.SetActive (false);
	}

    private void EnableMajicBool()
    {
        Camera.main.fieldOfView = 50f;
        PlayerPrefs.SetInt("Counter", 1);
        Destroy_Audiance_Majic = true;
        Majic_Point1.SetActive(true);
		AudianceSet.SetActive (true);
    }

    private void EnableMajic1Bool()
    {
        Camera.main.fieldOfView = 50f;
        PlayerPrefs.SetInt("Counter", 2);
        // Plays the coin sound only on frames whose count is divisible by 3.
        if (Time.frameCount % 3 == 0)
        {
            audio.PlayOneShot(CoinSound, 0.3F);
        }
		PlayerPrefs.SetString("AudianceDropped", "True");
        Create_Audiance_Majic = true;

        // Hides the set revealed by EnableMajicBool once the audience is dropped.
        AudianceSet.SetActive(false);
    }

	private void LoadResources()
	{
		SuccessfulTexture = Resources.Load("gamewinbg") as Texture;
	}

	private void OnGUI()
	{
		// Draws the win texture over the whole screen every GUI pass once EnableSuccess has run.
		if (Successbool == true)
		{
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height),SuccessfulTexture);
		}
	}

}
