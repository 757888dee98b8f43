/*
 * Turns touches on this HUD object into a throttle value kept in PlayerPrefs, and maps a time-bar
 * value to an earning tier. Each frame it casts a ray from every touch through HudCamera. A touch
 * that begins on this object's collider writes throttle 1. The touch with the remembered index
 * writes 0 when it ends over the object. State leaves this class through PlayerPrefs keys, while
 * gameCalculation is public and sets earning and gameOver from timeBarValue.
 */
using UnityEngine;

public class HudCameraScript : MonoBehaviour {
	
	public Camera HudCamera;
	public GameObject pauseButton;
	public GameObject cameraButton;
	public GameObject raceButton;
	public GameObject racepressed;
	public GameObject breakButton;
	public GameObject breakpressed;
	public GameObject handbreak;
	public GameObject handbreakpressed;
	public GameObject gearButton;
	public GameObject timeBar;
	public GameObject lifesNumber;
	public GameObject levelStrip;
	public GameObject controls;
	public GameObject help;
	public GameObject Vehicle;
	public GameObject Vehicle1;
	public GameObject Vehicle2;
	public GameObject Vehicle3;
	public GameObject Vehicle4;
	public AudioClip adio;
	
	
	public bool isPause;
	public bool gameOver;
	
	public float mytime;
	public float timeBarValue;
	public float totalTime;
	public int earning;
	
	private RaycastHit hit;
	private Ray myRay;
	private Ray ray;
	public Touch touch;
	
	private bool consumeLifeFlag=false;
	
	/// <summary>
	/// Index of the touch that last began over any collider; it starts at 1 before any touch has
	/// begun.
	/// </summary>
	private int myTouchCount=1;

	public GameObject settingsss;
	// Use this for initialization
	void Awake () 
	{
	}

	void Start () {
		// Runs on every scene load, so earlier values under the Vehicle and scenee keys are
		// overwritten.
		PlayerPrefs.SetInt ("Vehicle",1);
		PlayerPrefs.SetInt ("scenee", 0);
		totalTime=mytime;
		timeBarValue=0.5229497f;
		consumeLifeFlag=true;
		
		if(PlayerPrefs.GetInt("Level") == 1)
		{
		}
	}
	
	
	void Update () {
	
		// Whole seconds since this scene loaded, truncated, rewritten under the closecalls key
		// every frame.
		PlayerPrefs.SetInt("closecalls",(int)Time.timeSinceLevelLoad);
		for(int i=0; i<Input.touchCount; ++i)
		{
			touch=Input.GetTouch(i);
			
			myRay = HudCamera.ScreenPointToRay(touch.position);
			
			
			if(Physics.Raycast(myRay,out hit))
			{
				
				if(touch.phase==TouchPhase.Began)
				{
					// Recorded for a hit on any collider, not only this object, so a later touch
					// beginning elsewhere changes which index can release the throttle.
					myTouchCount=i;
					
					if(hit.collider.gameObject==this.gameObject)
					{
						PlayerPrefs.SetFloat("throttle",1);
						
					}
				}
				
				if(touch.phase==TouchPhase.Ended)
				{
					// Only the touch whose index was last recorded can reset throttle to 0, and
					// only when it ends over this object.
					if(i==myTouchCount)
					{
						if( hit.collider.gameObject==this.gameObject)
						{
							PlayerPrefs.SetFloat("throttle",0);
						}
					}
				}
				
				
			}
		}
		
		 myRay = HudCamera.ScreenPointToRay(Input.mousePosition);
		
		
		if(Physics.Raycast(myRay,out hit))
		{
			
			if(Input.GetMouseButtonUp(0))
			{
				if(isPause==false)
				{
				}
			}
			
			if(Input.GetMouseButtonDown(0))
			{
				if(PlayerPrefs.GetInt("pausemenu")==0)
				{
				}
			}
			else
			{
				
			}
			
			
			if(Input.GetMouseButtonUp(0))
			{
			}
		}
	}
	
	void touchBeganFunctions(RaycastHit mhit)
	{
	}
	
	void touchEndFunctions(RaycastHit mhit)
	{
	}
	/// <summary>
	/// The checks run in order and a later match overwrites an earlier one. At exactly 0.5 both the
	/// 150 and 120 tiers match and 120 stays. At 0.3 the result is 90. At 0, gameOver is set and
	/// earning becomes 90. Values above 0.9 leave earning unchanged.
	/// </summary>
	public void gameCalculation()
	{
		if(timeBarValue<=0)
		{
			gameOver=true;
		}
		if(timeBarValue<=0.9f && timeBarValue>=0.5f)
		{
			earning=150;
		}
		if(timeBarValue<=0.5f && timeBarValue>=0.3f)
		{
			earning=120;
		}
		if(timeBarValue<=0.3f && timeBarValue>=0.0f)
		{
			earning=90;
		}
	}
	
	public void playBreakSound()
	{
	}
	
	public void playBusSound()
	{
	}
	
	public void stopBusSound()
	{
	}
	
	public void setConsumeLifeFlag()
	{
		consumeLifeFlag=true;
	}
	
	public void gameOverFunction()
	{
		
	}
	
	public void BusStopFunction()
	{
		
	}
	
	void startFunction()
	{
		
	}
	
	void setLevelValues()
	{
		switch(PlayerPrefs.GetInt("Level"))
		{
		case 0:
			{
				break;
			}
			
			
		case 1:
			{
				break;
			}
		case 2:
			{
				break;
			}
			
		case 3:
			{
				break;
			}
			
		case 4:
			{
				break;
			}
		case 5:
			{
				break;
			}
			
		case 6:
			{
				break;
			}
		case 7:
			{
				break;
			}
			
		case 8:
			{
				break;
			}
			
		case 9:
			{
				break;
			}
		case 10:
			{
				break;
			}
			
		case 11:
			{
				break;
			}
		case 12:
			{
				break;
			}
			
		case 13:
			{
				break;
			}
			
		case 14:
			{
				break;
			}
		case 15:
			{
				break;
			}
			
		case 16:
			{
				break;
			}
		case 17:
			{
				break;
			}
			
		case 18:
			{
				break;
			}
		case 19:
			{
				break;
			}
			
		case 20:
			{
				break;
			}
		}
	}
}
