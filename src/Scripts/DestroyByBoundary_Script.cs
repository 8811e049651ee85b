/*
 * Destroys any AnswerList-tagged object once its collider leaves this trigger.
 */
using UnityEngine;

public class DestroyByBoundary_Script : MonoBehaviour
{
	void OnTriggerExit2D(Collider2D other) 
	{
		GameObject gameObjectExited = other.gameObject;
		if(gameObjectExited.tag == "AnswerList"){
			Destroy(gameObjectExited);
		}
	}
}
