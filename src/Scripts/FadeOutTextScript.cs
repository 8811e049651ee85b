/*
 * Four seconds after Start, fades the Text's alpha to zero over one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeOutTextScript : MonoBehaviour 
{
  void Start()
  {
    Invoke("FadeOut", 4);
  }

  void FadeOut()
  {
    Text text = GetComponent<Text>();
    text.CrossFadeAlpha(0.0f, 1.0f, true);
  }
}
