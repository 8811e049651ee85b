/*
 * Four seconds after Start, fades the Image's alpha to zero over one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeOutImageScript : MonoBehaviour
{
  void Start()
  {
    Invoke("FadeOut", 4);
  }

  void FadeOut()
  {
    Image image = GetComponent<Image>();
    image.CrossFadeAlpha(0.0f, 1.0f, true);
  }
}
