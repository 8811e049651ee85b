using UnityEngine;
using UnityEngine.UI;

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

	public void ChangeImage(Assets._2DSpaceShooterExample.CompleteProject.SS_Scripts.Enums.GameSpeedState state)
	{

    switch(state){
			case Assets._2DSpaceShooterExample.CompleteProject.SS_Scripts.Enums.GameSpeedState.Normal:
        image.sprite = oneMultiplierSprite;
        break;
			case Assets._2DSpaceShooterExample.CompleteProject.SS_Scripts.Enums.GameSpeedState.Fast:
				image.sprite = twoMultiplierSprite;
        break;
			case Assets._2DSpaceShooterExample.CompleteProject.SS_Scripts.Enums.GameSpeedState.Faster:
				image.sprite = threeMultiplierSprite;
        break;
    }
	}
}
