/*
 * Destroys any object tagged Tagss.BRIDGE that enters this trigger, then logs End.
 */
using UnityEngine;

public class FallCheck : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider collider)
	{
		if (collider.tag == Tagss.BRIDGE)
		{
			Object.DestroyObject(collider.gameObject);
			Debug.Log("End");
		}
	}
}
