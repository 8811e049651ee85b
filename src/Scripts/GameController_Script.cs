/*
 * Runs a math quiz round. Start caches lookups in the top and end-game panels, waits
 * answerList.StartWait seconds, then spawns the first question. SpawnQuestion builds a random
 * problem, stores its text in SharedValues_Script.Question, labels three number children with one
 * correct and two wrong values, and instantiates the answer row. GainPoints and SetGameSpeedState
 * scale score, speed and engine effects by the current GameSpeedState. EndGame sets GameFinished,
 * which stops further spawns, and fills in the result panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using Assets._2DSpaceShooterExample.CompleteProject.SS_Scripts.Enums;

[Serializable]
public class GameStatus {
  public float BaseQuestionSpeed = 2.2f;
  public float QuestionSpeedMultiplier = 1.2f;
  public float GameSpeedMultiplier = 1f;
  public GameSpeedState GameSpeedState;
  public bool IsPlayerAlive = true;

  /// <summary>
  /// For example, in the Fast state this is 1.5 × 1.2 = 1.8.
  /// </summary>
  public float QuestionSpeed {
    get {
      return GameSpeedMultiplier * QuestionSpeedMultiplier;
    }
  }
}


[Serializable]
public struct AnswerList
{
  public GameObject answerListObj;
  public float StartWait;

  /// <summary>
  /// A new array is built on every access. Its index order (+, -, ÷, *) matters to SpawnQuestion.
  /// </summary>
  public String[] MathSigns
  {
      get { return new string[] { "+", "-", "÷", "*" }; }
  }
}

public class GameController_Script : MonoBehaviour
{
  public GameObject PlayerNotification;
  public GameObject TopPanel;
  public GameObject EndGamePanel;
  public GameObject PlayerShip;
  public int BaseAnswerPoints;
  public GameStatus GameStatus;
  public AnswerList answerList;
  public Vector2 spawnValues;
  

  public Boolean GameFinished;
   
  private Text topPanelScoreText;
  private Text topPanelMultiplierText;
  private Text endGameScoreText;
  private Text endGameCorrectAnswerText;
  private Image topPanelMultiplierImage;
  private MultiplierImageScript multiplierImageScript;
  private GameObject endGameHolder;
  private GameObject endGamePanpan;
  private Vector2 touchOrigin = -Vector2.one;	
  private TextMesh playerNotificationTextMesh;  

  /// <summary>
  /// The coroutine starts first, but its wait yields, so the lookups below finish before any
  /// question spawns.
  /// </summary>
  void Start()
	{
		StartCoroutine(firstQuestionSpawn());

		topPanelScoreText = TopPanel.transform.Find("ScoreText").GetComponent<Text>();
    topPanelMultiplierText = TopPanel.transform.Find("MultiplierText").GetComponent<Text>();
    topPanelMultiplierImage = TopPanel.transform.Find("MultiplierImage").GetComponent<Image>();
    multiplierImageScript = topPanelMultiplierImage.GetComponent<MultiplierImageScript>();
    endGamePanpan = EndGamePanel.transform.Find("EndGamePanpan").gameObject;

		endGameHolder = EndGamePanel.transform.Find("EndGameHolder").gameObject;
		endGameScoreText = endGameHolder.transform.Find("EndGameScoreText").GetComponent<Text>();
		endGameCorrectAnswerText = endGameHolder.transform.Find("EndGameCorrectAnswerText").GetComponent<Text>();

    playerNotificationTextMesh = PlayerNotification.GetComponent<TextMesh> ();
	}

	void Update()
	{
    // GetKey is true on every frame the key is held, and each such frame reloads scene 0.
    if(Input.GetKey("r")){
			SceneManager.LoadScene(0);
    }
	}

  /// <summary>
  /// Adds points for one answer, scaled by speed state, updates the score text and flashes the gain
  /// above the ship.
  /// </summary>
  public void GainPoints(){

    double gainedScore = 0;
    switch(GetGameSpeedState()){
      case GameSpeedState.Normal:
        gainedScore = BaseAnswerPoints * 1;
        break;
      case GameSpeedState.Fast:
        gainedScore = BaseAnswerPoints * 1.5;
        break;
      case GameSpeedState.Faster:
        gainedScore = BaseAnswerPoints * 2;
        break;
    }

    // Rounding is up, for example BaseAnswerPoints 5 in the Fast state gives 7.5, which becomes 8.
    int score = (int) Math.Ceiling(gainedScore);
    SharedValues_Script.Score += score;
		topPanelScoreText.text = SharedValues_Script.Score.ToString();

    StartCoroutine(showPointsMessage("+" + score, 0.75f));
  }

  IEnumerator showPointsMessage(string message, float delay){
    // The message floats 1.7 units above the ship and is hidden again after the given delay.
    playerNotificationTextMesh.transform.position = PlayerShip.transform.position + new Vector3(0, 1.7f, 0);
		playerNotificationTextMesh.text = message;
		PlayerNotification.SetActive(true);
    yield return new WaitForSeconds(delay);
		PlayerNotification.SetActive(false);
  }

  /// <summary>
  /// Besides the label, the state sets the multiplier used by GameStatus.QuestionSpeed and tunes
  /// engine sound and flame through GlobalContainer.PlayerScript. The labels x1/x2/x3 go with
  /// multipliers 1, 1.5 and 2.
  /// </summary>
  public void SetGameSpeedState(GameSpeedState newState){
    this.GameStatus.GameSpeedState =  newState;
    multiplierImageScript.ChangeImage(newState);
    
    switch(this.GameStatus.GameSpeedState){
      case GameSpeedState.Normal:
        topPanelMultiplierText.text = "x1";
        this.GameStatus.GameSpeedMultiplier = 1f;

        GlobalContainer.PlayerScript.ChangeEngineVolume (0.4f, 1f);
        GlobalContainer.PlayerScript.ChangeEngineFire (0.4f, 5f, -1.2f);
        break;
      case GameSpeedState.Fast:
        topPanelMultiplierText.text = "x2";
        this.GameStatus.GameSpeedMultiplier = 1.5f;

        GlobalContainer.PlayerScript.ChangeEngineVolume (0.42f, 1.2f);
        GlobalContainer.PlayerScript.ChangeEngineFire (0.6f, 7f, -1.28f);
        break;
      case GameSpeedState.Faster:
       topPanelMultiplierText.text = "x3";
       this.GameStatus.GameSpeedMultiplier = 2f;

       GlobalContainer.PlayerScript.ChangeEngineVolume (0.44f, 1.4f);
       GlobalContainer.PlayerScript.ChangeEngineFire (0.8f, 9f, -1.38f);
        break;
    }
  }

  public GameSpeedState GetGameSpeedState()
  {
    return this.GameStatus.GameSpeedState;
  }

	public void SpawnQuestion()
	{
	  if(GameFinished)
			return;

		int answer = 0;
		bool stopLoop = false;

		int firstNum = 0;
		int secondNum = 0;

		String randomMathSign = null;
		while(!stopLoop){
			// Integer Random.Range excludes its maximum, so each operand is 1 to 8.
			firstNum = Random.Range(1, 9);
			secondNum = Random.Range(1, 9);
			// Index 1 or 2 is drawn, so the sign is "-" or "÷".
			randomMathSign = answerList.MathSigns[Random.Range(1, 3)];

			if(randomMathSign == "÷" || randomMathSign == "-"){				
				// A larger first operand keeps differences positive (1–7). For division it keeps
				// quotients 1–8.
				if(firstNum > secondNum){
					if(randomMathSign == "-")
					{
						answer = getMathAnswer(randomMathSign, firstNum, secondNum);
						// The loop keeps drawing until the answer differs from the previous
						// question's answer, so two questions in a row never share one.
						if(answer != SharedValues_Script.PreviousAnswer){
							stopLoop = true;
							SharedValues_Script.PreviousAnswer = answer;
						}
					}	
					
					// Only exact division is accepted, for example 8 ÷ 2 = 4, while 8 ÷ 3 is
					// redrawn.
					if(randomMathSign == "÷" && firstNum % secondNum == 0)
					{
						answer = getMathAnswer(randomMathSign, firstNum, secondNum);
						if(answer != SharedValues_Script.PreviousAnswer){
							stopLoop = true;
							SharedValues_Script.PreviousAnswer = answer;
						}
					}				
				}
			}
			else
			{
				answer = getMathAnswer(randomMathSign, firstNum, secondNum);
				if(answer != SharedValues_Script.PreviousAnswer){
					stopLoop = true;
					SharedValues_Script.PreviousAnswer = answer;
				}
			}
		}

		SharedValues_Script.Question = string.Format("{0} {1} {2} = ?", firstNum, randomMathSign, secondNum);
		
		// One of slots 0–2 gets the correct answer.
		int correctAnswerIndex = Random.Range(0, 3);
		// The array holds the values already used. −1 marks an empty slot, so every slot ends with
		// a distinct number.
		int[] previousWrongAnswers = new int[]{-1, -1, -1};

		for(int i = 0; i <= 2; i++){
			GameObject childObject = getNumberObject(i);

			if(correctAnswerIndex == i){
				previousWrongAnswers[i] = answer;

				childObject.tag = "CorrectAnswer";
				childObject.GetComponent<TextMesh>().text = answer.ToString();
			}
			else
			{
				int wrongAnswerInt = -1;

				// Wrong answers are drawn from 0–9 until one is neither the correct answer nor a
				// value already used.
				while(wrongAnswerInt == -1 || wrongAnswerInt == answer || previousWrongAnswers.Contains(wrongAnswerInt)){
					wrongAnswerInt = Random.Range(0, 10);
                }

				previousWrongAnswers[i] = wrongAnswerInt;

        childObject.GetComponent<TextMesh>().text = wrongAnswerInt.ToString();
				childObject.tag = "WrongAnswer";
			}
		}
  
    // Labels and tags were written onto the answerListObj prefab's children, so the new copy
    // carries them.
    Instantiate(answerList.answerListObj);
		SharedValues_Script.CurrentQuestion++;
	}

	public void EndGame()
	{
		GameFinished = true;

    // For example, 6 correct of 8 gives 0.75. With a total of zero, float division gives NaN or
    // infinity instead of throwing.
    float successPercent = (float) SharedValues_Script.CorrectAnswerCount / SharedValues_Script.TotalQuestionCount;

		endGameScoreText.text = string.Format("{0} Puan!", SharedValues_Script.Score.ToString());
		// The {1:G7} format prints the percentage with up to seven significant digits, for example
		// 75.
		endGameCorrectAnswerText.text = string.Format("{0} Doğru! (%{1:G7} Başarı)", 
			SharedValues_Script.CorrectAnswerCount.ToString(), successPercent * 100);
    EndGamePanel.SetActive(true);

    GlobalContainer.PlayerScript.MuteEngineVolume();

    var panpanImageScript = endGamePanpan.GetComponent<EndGamePanpanImageScript>();
    if(panpanImageScript != null){

      // More than half correct picks the true sprite. A NaN ratio fails the test and picks false.
      if(successPercent > 0.5f){
		    panpanImageScript.ChangeSprite(true);
      }
      else{
		    panpanImageScript.ChangeSprite(false);
      }
    }
  }

  IEnumerator firstQuestionSpawn(){
    yield return new WaitForSeconds (answerList.StartWait);
    SpawnQuestion();
  }

	/// <summary>
	/// Maps slot 0, 1 or 2 to the LeftNumber, MiddleNumber or RightNumber child of the prefab.
	/// </summary>
	GameObject getNumberObject (int index)
	{

		string gameObjectName = null;
		switch(index){
			case 0:
				gameObjectName = "LeftNumber";
			break;
			case 1:
				gameObjectName = "MiddleNumber";
			break;
			case 2:
				gameObjectName = "RightNumber";
			break;
		}

		return answerList.answerListObj.transform.Find(gameObjectName).gameObject;
	}

	/// <summary>
	/// Returns −1 for an unknown sign. Division is integer division, so callers must keep it exact.
	/// </summary>
	private int getMathAnswer (string mathSign, int firstNum, int secondNum)
	{
		int answer = -1;

		switch (mathSign) {
			case "+":
				answer = firstNum + secondNum;
				break;
			case "-":
				answer = firstNum - secondNum;
				break;
			case "÷":
				answer = firstNum / secondNum;
				break;
			case "*":
				answer = firstNum * secondNum;
				break;
		}

		return answer;
	}
}
