/*
 * Gives other scripts static access to scene objects found by tag: the player, the game
 * controller, the answer circles, the main camera, and their scripts. Every field is filled in
 * Start, so each getter returns null before then. GameStatus reads through the controller script,
 * so calling it before Start throws instead of returning null.
 */
using UnityEngine;

public class GlobalContainer: MonoBehaviour {

	private static GameObject _playerObject;
	public static GameObject PlayerObject {
		get { return _playerObject; }
	}

	private static Player_Script _playerScript;
	private static GameObject _gameController;
	private static GameController_Script _gameControllerScript;

	private static GameObject[] _answerCircles;
	private static GameObject _camera;
	private static CameraShakeScript _cameraShakeScript;
	public static GameObject GameController {
		get { return _gameController; }
	}
	public static GameController_Script GameControllerScript {
		get { return _gameControllerScript; }
	}
	public static GameStatus GameStatus {
		get { return _gameControllerScript.GameStatus; }
	}
	public static Player_Script PlayerScript {
		get { return _playerScript; }
	}
	public static GameObject Camera {
		get { return _camera; }
	}
	public static CameraShakeScript CameraShakeScript {
		get { return _cameraShakeScript; }
	}
	public static GameObject[] AnswerCircles {
		get { return _answerCircles; }
	}

	// Use this for initialization
	void Start () {
		// Taking element [0] means at least one object must carry each of these tags, or an empty
		// result throws here.
		_playerObject = GameObject.FindGameObjectsWithTag("Player")[0];
		_playerScript = _playerObject.GetComponent<Player_Script> ();

	  _gameController = GameObject.FindGameObjectsWithTag("GameController")[0];		
	  _gameControllerScript = _gameController.GetComponent<GameController_Script>();		

	  // All AnswerCircle objects are kept, and the array is simply empty if none exist.
	  _answerCircles = GameObject.FindGameObjectsWithTag("AnswerCircle");

		_camera = GameObject.FindGameObjectsWithTag("MainCamera")[0];
		_cameraShakeScript = _camera.GetComponent<CameraShakeScript> ();
	}
}
