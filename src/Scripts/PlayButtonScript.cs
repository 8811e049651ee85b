/*
 * Plays the button's sound, hides the main panel and both particle objects where they are
 * assigned, then loads the scene at build index 1 asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class PlayButtonScript : MonoBehaviour
{
	[SerializeField]
	private GameObject mainPanel;
	[SerializeField]
	private GameObject slowParticle;
	[SerializeField]
	private GameObject fastParticle;

	public void GoToGameScene()
	{
		AudioSource audio = GetComponent<AudioSource>();
		audio.Play();

		// The null checks let these serialized fields stay unassigned, but an assigned panel must
		// have a CanvasGroup.
		if(mainPanel != null)
		{
			CanvasGroup can = mainPanel.GetComponent<CanvasGroup>();
			can.alpha = 0f;
		}

		if(slowParticle != null)
		{
			slowParticle.SetActive(false);
		}

		if(fastParticle != null)
		{
			fastParticle.SetActive(false);
		}

		StartCoroutine(LoadNewScene());
	}

  IEnumerator LoadNewScene()
  {
		AsyncOperation async = SceneManager.LoadSceneAsync(1);

		while (!async.isDone)
		{
		  yield return null;
		}
	}
}
