/*
 * Keeps explosion hidden from Start until a collider tagged "missile" or "bullet" hits this
 * object.
 */
using UnityEngine;

public class whatifdestroyed : MonoBehaviour
{
	public GameObject explosion;

	private void Start()
	{
		explosion.SetActive(false);
	}

	private void Update()
	{
	}

	private void OnCollisionEnter(Collision col)
	{
		if (col.collider.tag == "missile" || col.collider.tag == "bullet")
		{
			explosion.SetActive(true);
		}
	}
}
