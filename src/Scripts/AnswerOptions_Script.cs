/*
 * Moves the object to the configured start point, then sets its velocity along its local down
 * direction, at the game's base speed times its speed multiplier.
 */
using UnityEngine;

public class AnswerOptions_Script : MonoBehaviour
{
	public float StartPosX, StartPosY;

	void Start()
	{
		SetPosition();
		
    SetVelocity();
	}

	public void SetVelocity()
	{
    // Reads through GlobalContainer, so GlobalContainer's Start must already have run.
    GameController_Script gameController = GlobalContainer.GameControllerScript;
    Vector3 movement = 
      -1 *
      transform.up * gameController.GameStatus.BaseQuestionSpeed *
      gameController.GameStatus.QuestionSpeed;

    GetComponent< Rigidbody2D >().velocity = movement;
	}

  private void SetPosition(){
		transform.position = new Vector3 (StartPosX, StartPosY, transform.position.z);
	}
}
