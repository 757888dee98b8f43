/*
 * Runs a second vehicle picker on the same index-and-List scheme, but its ownership flags are
 * "Vehicle11" to "Vehicle44" and its balance text is a TextMesh. Each Update routes left-button
 * clicks two ways: a HUD-camera raycast goes to buttonFunctions only while "check" is 0, and a
 * Camera.main raycast goes to dialogButtonFunctions on every frame. The select button sets "check"
 * to 1, so HUD buttons stay inert until a dialog button resets it. An unlocked choice writes
 * "Vehicle123" and the mode flags, loads a level selection scene and calls the Android activity.
 */
using System.Collections;
using System.Collections.Generic;
using HWRcomponent;
using UnityEngine;

public class VehicleSelection1 : MonoBehaviour
{
	public AudioClip adio;

	public AudioClip selectbuttonaudio;

	public AudioClip audiounlockbuttonyes;

	public Camera HudCamera;

	public GameObject leftButton;

	public GameObject rightButton;

	public GameObject backButton;

	public GameObject selectButton;

	public GameObject totalEarningTxt;

	public GameObject lockedImage;

	public GameObject cashDialog;

	public GameObject cashDialogButton;

	public GameObject cashAddCoin;

	public GameObject unlockDialog;

	public GameObject unlockDialogYesButton;

	public GameObject unlockDialogNoButton;

	/// <summary>
	/// Recomputed by setLocks on each Update; buttonFunctions reads it to choose between the
	/// dialogs and loading a scene.
	/// </summary>
	private bool isLocked;

	/// <summary>
	/// Prices are compared to "TotalEarning" with a strict greater-than, so exactly 1500 coins is
	/// not enough.
	/// </summary>
	public int Vehicle2Price = 1500;

	public int Vehicle3Price = 2000;

	public int Vehicle4Price = 2500;

	/// <summary>
	/// Index n maps to the doubled-digit key, for example index 1 to "Vehicle22"; List.Length - 1
	/// caps the arrows.
	/// </summary>
	public GameObject[] List;

	public int selectedVehicle;

	private RaycastHit hit;

	private Ray myRay;

	private RaycastHit hit2;

	private Ray myRay2;

	private void Start()
	{
		// Forcing "Vehicle11" to 1 keeps index 0 owned, and clearing "check" lets HUD buttons
		// respond from the first frame.
		PlayerPrefs.SetInt("check", 0);
		isLocked = false;
		totalEarningTxt.GetComponent<TextMesh>().text = "   " + PlayerPrefs.GetInt("TotalEarning");
		PlayerPrefs.SetInt("Vehicle11", 1);
	}

	private void Update()
	{
		if (PlayerPrefs.GetInt("volume") == 0)
		{
			GetComponent<AudioSource>().volume = 0f;
		}
		else if (PlayerPrefs.GetInt("volume") == 1)
		{
			GetComponent<AudioSource>().volume = 1f;
		}
		// While "check" is 1, HUD clicks are skipped, so only the dialog buttons below respond.
		if (PlayerPrefs.GetInt("check") == 0)
		{
			myRay = HudCamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(myRay, out hit) && Input.GetMouseButtonUp(0))
			{
				buttonFunctions(hit);
			}
		}
		myRay2 = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(myRay2, out hit2) && Input.GetMouseButtonUp(0))
		{
			dialogButtonFunctions(hit2);
		}
		PlayerPrefs.SetInt("limit", selectedVehicle);
		Debug.Log(selectedVehicle);
		// Refreshing here covers the arrow branches in buttonFunctions, which only swap the
		// visible entry.
		setLeftRightButtons(selectedVehicle, 0, List.Length - 1);
		setLocks();
		totalEarningTxt.GetComponent<TextMesh>().text = "   " + PlayerPrefs.GetInt("TotalEarning");
	}

	/// <summary>
	/// Compares the hit object with each HUD button in separate ifs; the select branch returns
	/// early for a locked vehicle.
	/// </summary>
	private void buttonFunctions(RaycastHit mhit)
	{
		if (mhit.collider.gameObject == backButton)
		{
			GetComponent<AudioSource>().PlayOneShot(adio);
			Application.LoadLevel("Vehicle Selection");
		}
		if (mhit.collider.gameObject == selectButton)
		{
			PlayerPrefs.SetInt("check", 1);
			if (isLocked)
			{
				showDialogs();
				Debug.Log("DDDDDDDD");
				return;
			}
			// The choice is saved one-based, so index 0 becomes 1. Values 1 to 3 each set exactly
			// one of "gunship", "groundattack" and "peakhits" to 1, and value 4 clears all three.
			PlayerPrefs.SetInt("Vehicle123", selectedVehicle + 1);
			GetComponent<AudioSource>().PlayOneShot(selectbuttonaudio);
			StartCoroutine("pause");
			if (PlayerPrefs.GetInt("Vehicle123") == 1)
			{
				PlayerPrefs.SetInt("gunship", 1);
				PlayerPrefs.SetInt("groundattack", 0);
				PlayerPrefs.SetInt("peakhits", 0);
				Application.LoadLevel("Level Selection 1");
			}
			else if (PlayerPrefs.GetInt("Vehicle123") == 2)
			{
				PlayerPrefs.SetInt("gunship", 0);
				PlayerPrefs.SetInt("groundattack", 1);
				PlayerPrefs.SetInt("peakhits", 0);
				Application.LoadLevel("Level Selection 2");
			}
			else if (PlayerPrefs.GetInt("Vehicle123") == 3)
			{
				PlayerPrefs.SetInt("gunship", 0);
				PlayerPrefs.SetInt("groundattack", 0);
				PlayerPrefs.SetInt("peakhits", 1);
				Application.LoadLevel("Level Selection 3");
			}
			else if (PlayerPrefs.GetInt("Vehicle123") == 4)
			{
				PlayerPrefs.SetInt("gunship", 0);
				PlayerPrefs.SetInt("groundattack", 0);
				PlayerPrefs.SetInt("peakhits", 0);
				Application.LoadLevel("Level Selection 4");
			}
			// Values outside 1 to 4 load no scene, but the "StartThree" call below still runs.
			Debug.Log("选完关卡后的插屏");
			using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					androidJavaObject.Call("StartThree");
				}
			}
		}
		if (mhit.collider.gameObject == leftButton)
		{
			GetComponent<AudioSource>().PlayOneShot(adio);
			// Requires an active object named "Background" that carries swipeme. The decrement
			// relies on the left arrow being hidden at index 0.
			GameObject.Find("Background").GetComponent<swipeme>().leftSwipe();
			selectedVehicle--;
			setAllGameObjectFalse(List);
			setGameObjectActive(List, selectedVehicle);
		}
		if (mhit.collider.gameObject == rightButton)
		{
			GetComponent<AudioSource>().PlayOneShot(adio);
			GameObject.Find("Background").GetComponent<swipeme>().rightSwipe();
			// Mirrors the left branch and relies on the right arrow being hidden at the last
			// index.
			selectedVehicle++;
			setAllGameObjectFalse(List);
			setGameObjectActive(List, selectedVehicle);
		}
		// Matched by object name rather than by reference; this branch only plays the click sound.
		if (mhit.collider.name == "shop-01")
		{
			GetComponent<AudioSource>().PlayOneShot(adio);
		}
	}

	/// <summary>
	/// The close, yes and no buttons each reset "check" to 0 so HUD clicks work again, while
	/// cashAddCoin only calls "AddCoin2" and leaves "check" at 1.
	/// </summary>
	private void dialogButtonFunctions(RaycastHit mhit)
	{
		if (mhit.collider.gameObject == cashDialogButton)
		{
			PlayerPrefs.SetInt("check", 0);
			iTween.MoveTo(cashDialog, iTween.Hash("y", -12f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f));
		}
		if (mhit.collider.gameObject == unlockDialogYesButton)
		{
			PlayerPrefs.SetInt("check", 0);
			GetComponent<AudioSource>().PlayOneShot(audiounlockbuttonyes);
			unlockFunction();
			totalEarningTxt.GetComponent<TextMesh>().text = " " + PlayerPrefs.GetInt("TotalEarning") + " $";
			iTween.MoveTo(unlockDialog, iTween.Hash("y", -12f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f));
		}
		if (mhit.collider.gameObject == cashAddCoin)
		{
			using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					androidJavaObject.Call("AddCoin2");
				}
			}
		}
		if (mhit.collider.gameObject == unlockDialogNoButton)
		{
			PlayerPrefs.SetInt("check", 0);
			iTween.MoveTo(unlockDialog, iTween.Hash("y", -12f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f));
		}
	}

	/// <summary>
	/// With four vehicles (min 0, max 3), index 0 hides left, index 3 hides right, and indices 1
	/// and 2 show both.
	/// </summary>
	private void setLeftRightButtons(int number, int min, int max)
	{
		if (number != min && number != max)
		{
			rightButton.SetActive(true);
			leftButton.SetActive(true);
		}
		if (number == min)
		{
			leftButton.SetActive(false);
			rightButton.SetActive(true);
		}
		if (number == max)
		{
			rightButton.SetActive(false);
			leftButton.SetActive(true);
		}
	}

	/// <summary>
	/// Like the HUD right arrow, but without sound or swipe, and it refreshes arrows and locks
	/// immediately.
	/// </summary>
	public void fun_right_button()
	{
		selectedVehicle++;
		setAllGameObjectFalse(List);
		setGameObjectActive(List, selectedVehicle);
		setLeftRightButtons(selectedVehicle, 0, List.Length - 1);
		setLocks();
	}

	public void fun_left_button()
	{
		selectedVehicle--;
		setAllGameObjectFalse(List);
		setGameObjectActive(List, selectedVehicle);
		setLeftRightButtons(selectedVehicle, 0, List.Length - 1);
		setLocks();
	}

	/// <summary>
	/// Opens the unlock dialog when the balance exceeds the price and the flag is 0, and otherwise
	/// slides cashDialog to y -1. For example, index 3 with 2600 coins opens the unlock dialog,
	/// while exactly 2500 shows cashDialog.
	/// </summary>
	private void showDialogs()
	{
		if (selectedVehicle == 1 && PlayerPrefs.GetInt("TotalEarning") > Vehicle2Price && PlayerPrefs.GetInt("Vehicle22") == 0)
		{
			iTween.MoveTo(unlockDialog, iTween.Hash("y", -1f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
			return;
		}
		if (selectedVehicle == 2 && PlayerPrefs.GetInt("TotalEarning") > Vehicle3Price && PlayerPrefs.GetInt("Vehicle33") == 0)
		{
			iTween.MoveTo(unlockDialog, iTween.Hash("y", -1f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
			return;
		}
		if (selectedVehicle == 3 && PlayerPrefs.GetInt("TotalEarning") > Vehicle4Price && PlayerPrefs.GetInt("Vehicle44") == 0)
		{
			iTween.MoveTo(unlockDialog, iTween.Hash("y", -1f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
			return;
		}
		iTween.MoveTo(cashDialog, iTween.Hash("y", -1f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
	}

	/// <summary>
	/// Selection does not change here, so at most one branch runs; for example, 1600 minus 1500
	/// leaves 100 for index 1. The next setLocks clears the isLocked set here.
	/// </summary>
	private void unlockFunction()
	{
		if (selectedVehicle == 1 && PlayerPrefs.GetInt("TotalEarning") > Vehicle2Price)
		{
			PlayerPrefs.SetInt("Vehicle22", 1);
			PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - Vehicle2Price);
			isLocked = true;
		}
		if (selectedVehicle == 2 && PlayerPrefs.GetInt("TotalEarning") > Vehicle3Price)
		{
			PlayerPrefs.SetInt("Vehicle33", 1);
			PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - Vehicle3Price);
			isLocked = true;
		}
		if (selectedVehicle == 3 && PlayerPrefs.GetInt("TotalEarning") > Vehicle4Price)
		{
			PlayerPrefs.SetInt("Vehicle44", 1);
			PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - Vehicle4Price);
			isLocked = true;
		}
	}

	/// <summary>
	/// Resets to unlocked each call, then shows the overlay and a price for the current index when
	/// its flag is 0.
	/// </summary>
	private void setLocks()
	{
		lockedImage.SetActive(false);
		isLocked = false;
		if (selectedVehicle == 0 && PlayerPrefs.GetInt("Vehicle11") == 0)
		{
			lockedImage.SetActive(true);
			lockedImage.transform.GetChild(0).GetComponent<TextMesh>().text = Vehicle2Price.ToString();
			isLocked = true;
		}
		if (selectedVehicle == 1 && PlayerPrefs.GetInt("Vehicle22") == 0)
		{
			lockedImage.SetActive(true);
			lockedImage.transform.GetChild(0).GetComponent<TextMesh>().text = Vehicle2Price.ToString();
			isLocked = true;
		}
		if (selectedVehicle == 2 && PlayerPrefs.GetInt("Vehicle33") == 0)
		{
			lockedImage.SetActive(true);
			lockedImage.transform.GetChild(0).GetComponent<TextMesh>().text = Vehicle3Price.ToString();
			isLocked = true;
		}
		if (selectedVehicle == 3 && PlayerPrefs.GetInt("Vehicle44") == 0)
		{
			lockedImage.SetActive(true);
			lockedImage.transform.GetChild(0).GetComponent<TextMesh>().text = Vehicle4Price.ToString();
			isLocked = true;
		}
	}

	private void setAllGameObjectFalse(GameObject[] mlist)
	{
		for (int i = 0; i < mlist.Length; i++)
		{
			mlist[i].SetActive(false);
		}
	}

	private void setGameObjectActive(GameObject[] mlist, int n)
	{
		mlist[n].SetActive(true);
	}

	/// <summary>
	/// Waits 1.5 seconds, then stops coroutines started under the name "pause".
	/// </summary>
	private IEnumerator pause()
	{
		yield return new WaitForSeconds(1.5f);
		StopCoroutine("pause");
	}
}
