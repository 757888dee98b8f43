/*
 * Loads a banner over HTTP when it starts and opens the banner's link when clicked. loadbanner
 * splits the text reply on a marker, keeps one part as the click address and downloads another
 * part as an image. The image becomes the main texture of tempmat on a UITexture added here.
 * makeclick uses the stored address to ask for the final link and opens it.
 */
using UnityEngine;
using System.Collections;


[AddComponentMenu ("NGUI/Interaction/Button")]
public class houseadnew : MonoBehaviour {

	private string bannerid="YOUR_BANNER_ID";

	public int timer;


	public bool destroyads=false;
	
	public int bwidth=200;
	
	public int bheight=166;
	
	public float bxp=0.75f;
	
	public float byp=0.4f;
	
	private Texture2D bannerimg;
	
	private string bannerurl;
	
	private bool loadedinfo=false;
	
	private float ratioscale;
	
	private float newObjectWidth;
	
	private float newObjectHeight;
	public static UIButton current;
	public Material tempmat;
	void Start () {
		// Walks four levels up the hierarchy, so the object needs at least that many ancestors.
		transform.parent.parent.parent.parent.name="housead";
		StartCoroutine(loadbanner());
	}
	
	void OnClick () {
		print ("click");
		StartCoroutine(makeclick());
		
	}
	
	
	IEnumerator loadbanner()
	
	{
		print (" load"+"http://ads.example/md.request.php?s="+bannerid+"&o=YOUR_DEVICE_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
		
		WWW www=new WWW("http://ads.example/md.request.php?s="+bannerid+"&o=YOUR_DEVICE_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
		
		yield return www;
		
		// Index 1 of the split reply is kept as the click address and index 2 is fetched as the
		// image.
		string[] arr= www.text.Split(new string[] { "-vg-" }, System.StringSplitOptions.None);
		
		
		
		bannerurl=arr[1];
		
		
		
		www= new WWW(arr[2]);
		
		// LoadImageIntoTexture replaces this 300 by 250 texture's contents and size with the
		// downloaded image.
		bannerimg=new Texture2D(300,250,TextureFormat.RGB24,false);
		
		yield return www;
		
		www.LoadImageIntoTexture(bannerimg);
		
		
		
		
		
		print("start "+Screen.width);
		
		
		
		newObjectWidth=bwidth;
		
		newObjectHeight=bheight;
		
		
		
		loadedinfo=true;
		print ("loadbanner");

		gameObject.AddComponent(typeof(UITexture));
	
		tempmat.mainTexture = bannerimg;
		gameObject.GetComponent<UITexture> ().material = tempmat;

		gameObject.GetComponent<UITexture> ().shader = null;

	}

	IEnumerator makeclick()
		
	{
		
		// Depends on loadbanner having stored bannerurl; the reply text is opened as the
		// destination address.
		WWW www=new WWW(bannerurl+"&givelink=1");
		
		yield return www;
		
		Application.OpenURL(www.text);
		
	}
	
	void OnDestroy()
	{
		print ("bye ads");
	}
}
