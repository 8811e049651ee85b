/*
 * Shows an answer result by swapping the Image's sprite: default at Start, then correct or wrong
 * on each ChangeSprite call.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnswerCircleScript : MonoBehaviour
{
   [SerializeField] private Sprite defaultSprite;
   [SerializeField] private Sprite correctAnswerSprite;
   [SerializeField] private Sprite  wrongAnswerSprite;

   private Image image;

   void Start ()
	{
		image = GetComponent<Image>();
    image.sprite = defaultSprite; 
	}

	/// <summary>
	/// Must run after Start, because image is only assigned there.
	/// </summary>
	public void ChangeSprite(bool correctAnswer)
	{
		image.sprite = correctAnswer ? correctAnswerSprite : wrongAnswerSprite; 
	}
}
