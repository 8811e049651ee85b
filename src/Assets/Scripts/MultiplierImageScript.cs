/*
 * Shows a 1x, 2x or 3x multiplier sprite for a GameSpeedState. It starts at the 1x sprite, and
 * ChangeImage swaps the sprite when the speed state changes.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets._2DSpaceShooterExample.CompleteProject.SS_Scripts.Enums;

public class MultiplierImageScript : MonoBehaviour
{
  [SerializeField]
  private Sprite oneMultiplierSprite;
  [SerializeField]
  private Sprite twoMultiplierSprite;
  [SerializeField]
  private Sprite threeMultiplierSprite;
  private Image image;

  void Start ()
  {
    image = GetComponent<Image>();
    image.sprite = oneMultiplierSprite;
  }

	public void ChangeImage(GameSpeedState state)
	{

    // A state other than these three leaves the current sprite as it is.
    switch(state){
			case GameSpeedState.Normal:
        image.sprite = oneMultiplierSprite;
        break;
			case GameSpeedState.Fast:
				image.sprite = twoMultiplierSprite;
        break;
			case GameSpeedState.Faster:
				image.sprite = threeMultiplierSprite;
        break;
    }
	}
}
