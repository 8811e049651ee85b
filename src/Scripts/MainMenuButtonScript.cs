/*
 * Starts an asynchronous load of the scene at build index 0, yielding once per frame until loading
 * finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class MainMenuButtonScript : MonoBehaviour
{
	public void GoToMainMenuScene()
	{
		StartCoroutine(LoadNewScene());
	}

  IEnumerator LoadNewScene()
  {
		AsyncOperation async = SceneManager.LoadSceneAsync(0);
        
		while (!async.isDone)
		{
      yield return null;
		}
	}
}
