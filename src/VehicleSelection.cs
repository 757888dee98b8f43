/*
 * Runs a vehicle picker: List holds one object per vehicle, selectedVehicle indexes it, and the
 * arrow handlers step that index and show only that entry. Coins and ownership live in
 * PlayerPrefs: "TotalEarning" holds the balance, and the flags "Vehicle1" to "Vehicle4" mark each
 * vehicle, where 0 (also the default for a missing key) means locked. Each Update syncs the volume
 * and handles the unlock dialog's buttons, then rebuilds the arrows, lock overlay and balance text
 * from the index. Select sends a locked vehicle to the unlock dialog or the Android "AddCoin"
 * call; otherwise it saves the choice and loads the next scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour
{
	public AudioClip adio;

	public AudioClip selectbuttonaudio;

	public AudioClip audiounlockbuttonyes;

	public Camera HudCamera;

	public GameObject leftButton;

	public GameObject rightButton;

	public GameObject totalEarningTxt;

	public GameObject gamevideo;

	public GameObject lockedImage;

	public GameObject cashDialog;

	public GameObject cashDialogButton;

	public GameObject cashAddCoin;

	public GameObject unlockDialog;

	public GameObject unlockDialogYesButton;

	public GameObject unlockDialogNoButton;

	/// <summary>
	/// Recomputed by setLocks on every Update from the selected vehicle's flag; Select reads it to
	/// choose the dialog path.
	/// </summary>
	private bool isLocked;

	/// <summary>
	/// Prices are compared to "TotalEarning" with a strict greater-than, so exactly 1500 coins
	/// cannot unlock index 1.
	/// </summary>
	public int Vehicle2Price = 1500;

	public int Vehicle3Price = 2000;

	public int Vehicle4Price = 2500;

	/// <summary>
	/// Index n maps to pref key "Vehicle" + (n + 1); List.Length - 1 is the highest index the
	/// arrows allow.
	/// </summary>
	public GameObject[] List;

	public int selectedVehicle;

	private RaycastHit hit;

	private Ray myRay;

	private RaycastHit hit2;

	private Ray myRay2;

	private void Start()
	{
		// Forcing "Vehicle1" to 1 keeps index 0 always owned, and clearing "check" drops any
		// dialog state left in PlayerPrefs.
		PlayerPrefs.SetInt("check", 0);
		isLocked = false;
		totalEarningTxt.GetComponent<Text>().text = "   " + PlayerPrefs.GetInt("TotalEarning");
		PlayerPrefs.SetInt("Vehicle1", 1);
	}

	private void Update()
	{
		// Only pref values 0 and 1 change the volume; any other value leaves it as it is.
		if (PlayerPrefs.GetInt("volume") == 0)
		{
			GetComponent<AudioSource>().volume = 0f;
		}
		else if (PlayerPrefs.GetInt("volume") == 1)
		{
			GetComponent<AudioSource>().volume = 1f;
		}
		if (PlayerPrefs.GetInt("check") == 0)
		{
			myRay = HudCamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(myRay, out hit) && Input.GetMouseButtonUp(0))
			{
			}
		}
		// Dialog buttons are hit-tested through Camera.main when the left button is released,
		// whatever the value of "check".
		myRay2 = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(myRay2, out hit2) && Input.GetMouseButtonUp(0))
		{
			if (hit2.collider.gameObject == unlockDialogYesButton)
			{
				// Resetting "check" ends the dialog state that Select set.
				PlayerPrefs.SetInt("check", 0);
				GetComponent<AudioSource>().PlayOneShot(audiounlockbuttonyes);
				unlockFunction();
				iTween.MoveTo(unlockDialog, iTween.Hash("y", -12f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f));
			}
			if (hit2.collider.gameObject == unlockDialogNoButton)
			{
				PlayerPrefs.SetInt("check", 0);
				iTween.MoveTo(unlockDialog, iTween.Hash("y", -12f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f));
			}
		}
		PlayerPrefs.SetInt("limit", selectedVehicle);
		// This per-frame refresh updates arrows and locks after leftBtn or righetBtn, which only
		// swap the visible entry.
		setLeftRightButtons(selectedVehicle, 0, List.Length - 1);
		setLocks();
		totalEarningTxt.GetComponent<Text>().text = "   " + PlayerPrefs.GetInt("TotalEarning");
	}

	public void Back()
	{
		Debug.Log("返回");
		GetComponent<AudioSource>().PlayOneShot(adio);
		Application.LoadLevel("Main Menu");
	}

	/// <summary>
	/// Sets "check" to 1 first. An unlocked vehicle is saved one-based in "Vehicle" (index 2
	/// becomes 3). Then "Vehicle Selection 1" loads and the Android activity's "StartTwo" method is
	/// called.
	/// </summary>
	public void Select()
	{
		PlayerPrefs.SetInt("check", 1);
		if (isLocked)
		{
			showDialogs();
			return;
		}
		PlayerPrefs.SetInt("Vehicle", selectedVehicle + 1);
		GetComponent<AudioSource>().PlayOneShot(selectbuttonaudio);
		StartCoroutine("pause");
		Application.LoadLevel("Vehicle Selection 1");
		Debug.Log("选完飞机后的插屏");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				androidJavaObject.Call("StartTwo");
			}
		}
	}

	/// <summary>
	/// The decrement is unchecked and relies on the left arrow being hidden at index 0, since index
	/// -1 would fall outside List.
	/// </summary>
	public void leftBtn()
	{
		GetComponent<AudioSource>().PlayOneShot(adio);
		selectedVehicle--;
		setAllGameObjectFalse(List);
		setGameObjectActive(List, selectedVehicle);
	}

	public void righetBtn()
	{
		GetComponent<AudioSource>().PlayOneShot(adio);
		selectedVehicle++;
		setAllGameObjectFalse(List);
		setGameObjectActive(List, selectedVehicle);
	}

	/// <summary>
	/// With four vehicles (min 0, max 3), index 0 hides the left arrow and index 3 hides the right,
	/// while indices 1 and 2 show both.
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
	/// Like righetBtn without the sound, but it refreshes arrows and locks at once instead of
	/// waiting for Update.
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
	/// Opens the unlock dialog by sliding it to y -1, only when the balance exceeds the price and
	/// the flag is 0. For example, index 2 with 2100 coins opens it, while exactly 2000 falls
	/// through to "AddCoin".
	/// </summary>
	private void showDialogs()
	{
		if (selectedVehicle == 1 && PlayerPrefs.GetInt("TotalEarning") > Vehicle2Price && PlayerPrefs.GetInt("Vehicle2") == 0)
		{
			iTween.MoveTo(unlockDialog, iTween.Hash("y", -1f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
			return;
		}
		if (selectedVehicle == 2 && PlayerPrefs.GetInt("TotalEarning") > Vehicle3Price && PlayerPrefs.GetInt("Vehicle3") == 0)
		{
			iTween.MoveTo(unlockDialog, iTween.Hash("y", -1f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
			return;
		}
		if (selectedVehicle == 3 && PlayerPrefs.GetInt("TotalEarning") > Vehicle4Price && PlayerPrefs.GetInt("Vehicle4") == 0)
		{
			iTween.MoveTo(unlockDialog, iTween.Hash("y", -1f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
			return;
		}
		Debug.Log("加钱");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				androidJavaObject.Call("AddCoin");
			}
		}
	}

	/// <summary>
	/// Deducts the price once the balance check passes; for example, 2100 minus 2000 leaves 100.
	/// The isLocked value set here is cleared by the next setLocks, which reads the new flag.
	/// </summary>
	private void unlockFunction()
	{
		if (selectedVehicle == 1 && PlayerPrefs.GetInt("TotalEarning") > Vehicle2Price)
		{
			PlayerPrefs.SetInt("Vehicle2", 1);
			PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - Vehicle2Price);
			isLocked = true;
		}
		if (selectedVehicle == 2 && PlayerPrefs.GetInt("TotalEarning") > Vehicle3Price)
		{
			PlayerPrefs.SetInt("Vehicle3", 1);
			PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - Vehicle3Price);
			isLocked = true;
		}
		if (selectedVehicle == 3 && PlayerPrefs.GetInt("TotalEarning") > Vehicle4Price)
		{
			PlayerPrefs.SetInt("Vehicle4", 1);
			PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - Vehicle4Price);
			isLocked = true;
		}
	}

	/// <summary>
	/// Starts from unlocked on each call. If the current index's flag is 0, it shows the overlay
	/// and gamevideo and writes a price into the overlay's first child.
	/// </summary>
	private void setLocks()
	{
		lockedImage.SetActive(false);
		gamevideo.SetActive(false);
		isLocked = false;
		if (selectedVehicle == 0 && PlayerPrefs.GetInt("Vehicle1") == 0)
		{
			lockedImage.SetActive(true);
			gamevideo.SetActive(true);
			lockedImage.transform.GetChild(0).GetComponent<TextMesh>().text = Vehicle2Price.ToString();
			isLocked = true;
		}
		if (selectedVehicle == 1 && PlayerPrefs.GetInt("Vehicle2") == 0)
		{
			lockedImage.SetActive(true);
			gamevideo.SetActive(true);
			lockedImage.transform.GetChild(0).GetComponent<TextMesh>().text = Vehicle2Price.ToString();
			isLocked = true;
		}
		if (selectedVehicle == 2 && PlayerPrefs.GetInt("Vehicle3") == 0)
		{
			lockedImage.SetActive(true);
			gamevideo.SetActive(true);
			lockedImage.transform.GetChild(0).GetComponent<TextMesh>().text = Vehicle3Price.ToString();
			isLocked = true;
		}
		if (selectedVehicle == 3 && PlayerPrefs.GetInt("Vehicle4") == 0)
		{
			lockedImage.SetActive(true);
			gamevideo.SetActive(true);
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
