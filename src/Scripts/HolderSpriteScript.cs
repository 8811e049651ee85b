/*
 * Shows the right-answer or wrong-answer sprite on this object's SpriteRenderer, taken from two
 * serialized fields.
 */
using UnityEngine;

public class HolderSpriteScript : MonoBehaviour
{
   [SerializeField] private Sprite correctAnswerSprite;
   [SerializeField] private Sprite wrongAnswerSprite;

	public void ChangeSprite(bool correctAnswer)
	{
		GetComponent<SpriteRenderer>().sprite = correctAnswer ? correctAnswerSprite : wrongAnswerSprite;
	}
}
