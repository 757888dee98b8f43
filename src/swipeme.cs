/*
 * Slides its object step units left or right along x when leftSwipe or rightSwipe is called, each
 * through a one-second iTween move from where it stands.
 */
using UnityEngine;

public class swipeme : MonoBehaviour
{
	public float step = 5f;

	public void leftSwipe()
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", transform.position.x - step, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
	}

	public void rightSwipe()
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", transform.position.x + step, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
	}
}
