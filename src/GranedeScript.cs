using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GranedeScript : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
	{
		// A single push along world -Z at spawn, whatever way the grenade faces.
		GetComponent<Rigidbody>().AddForce(-Vector3.forward * 600);

		StartCoroutine(DestroyNade());
	}

	IEnumerator DestroyNade()
	{
		yield return new WaitForSeconds(1.75f);

		// After 1.75 seconds the collider grows to 4 units per side, and the grenade is
		// destroyed after the next physics step, so that the blast meets what it reaches.
		GetComponent<BoxCollider>().size = new Vector3(4, 4, 4);
		yield return new WaitForFixedUpdate();

		Destroy(gameObject);
	}
}
