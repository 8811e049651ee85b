using UnityEngine;
using UnityEngine.UI;

public class EndGamePanpanImageScript : MonoBehaviour
{
   [SerializeField] private Sprite happySprite;
   [SerializeField] private Sprite sadSprite;

	// Called right after the end panel is activated, so the Image is looked up here
	public void ChangeSprite(bool happy)
	{
		GetComponent<Image>().sprite = happy ? happySprite : sadSprite;
	}
}
