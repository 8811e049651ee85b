/*
 * Controls the player ship. The ship moves between three lanes whose x positions come from
 * SharedValues_Script, and it reacts to touching answer objects. Start caches the rigidbody,
 * lanes, engine particle, audio sources and sprite renderer, so it must run before SwitchLane or
 * any trigger contact. SwitchLane starts the SmoothMovement coroutine, which tilts the ship and
 * glides it to the next lane. OnTriggerEnter2D handles objects tagged CorrectAnswer or
 * WrongAnswer: it shows feedback, marks the answer circle, then spawns the next question through
 * the game controller while raising or resetting the game speed.
 */
using UnityEngine;
using System.Collections;
using Assets._2DSpaceShooterExample.CompleteProject.SS_Scripts.Enums;
using System.Linq;

public class Player_Script : MonoBehaviour
{
    /// <summary>
    /// The -1 components mean no touch has started, which is the convention TouchDetector checks
    /// with x &gt;= 0.
    /// </summary>
    private Vector2 touchOrigin = -Vector2.one;
    private float nextFire;

    private Vector2 leftLane, midLane, rightLane;

    /// <summary>
    /// Start sets inverseMoveTime to 1 / 0.055, about 18.18 units per second. At 60 fps
    /// SmoothMovement then moves about 0.30 units per frame.
    /// </summary>
    private float inverseMoveTime, moveTime = 0.055f;
    public float speed;

    public Sprite HappySprite;
    public Sprite SadSprite;

    public GameObject HappyParticle;
    public GameObject SadParticle;

    private Rigidbody2D rigidBody;

    private AudioSource engineAudioSource;
    private AudioSource strafeAudioSource;
    private AudioSource rightAnswerAudioSource;
    private AudioSource wrongAnswerAudioSource;

    private ParticleSystem engineFire;

    private SpriteRenderer spriteRenderer;

    private float midLaneX, leftLaneX, rightLaneX;

    void Start()
    {
        rigidBody = GetComponent<Rigidbody2D>();
        inverseMoveTime = 1f / moveTime;


        midLaneX = SharedValues_Script.midLaneX;
        leftLaneX = SharedValues_Script.leftLaneX;
        rightLaneX = SharedValues_Script.rightLaneX;

        // The y of all three lanes is the ship's y at Start, so lane moves only ever change x.
        midLane = new Vector2(midLaneX, transform.position.y);
        leftLane = new Vector2(leftLaneX, midLane.y);
        rightLane = new Vector2(rightLaneX, midLane.y);



        SetEngineFireParticle();
        SetAudioSources();

        // The engine source is only assigned when at least four AudioSources were found, hence
        // this check.
        if (engineAudioSource != null) { 
            engineAudioSource.enabled = true;
            // The engine starts at volume 0.4 and normal pitch 1.
            ChangeEngineVolume(0.4f, 1f);
            engineAudioSource.Play();
        }

        SetSpriteRenderer();
    }

    private void SetSpriteRenderer()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    private void SetEngineFireParticle()
    {
        // Takes the first child ParticleSystem named "MainEngineFire", or null if there is none;
        // ChangeEngineFire checks for that null.
        engineFire = GetComponentsInChildren<ParticleSystem>().FirstOrDefault(p => p.name == "MainEngineFire");
    }

    private void SetAudioSources()
    {
        // ORDER DOES MATTER!!
        AudioSource[] mySources = GetComponents<AudioSource>();
        // Sources are assigned by component order: engine, strafe, right answer, wrong answer.
        // With fewer than four, all stay null. OnTriggerEnter2D plays the answer sources without a
        // check, so it needs all four.
        if (mySources != null && mySources.Length >= 4)
        {
            engineAudioSource = mySources[0];
            strafeAudioSource = mySources[1];
            rightAnswerAudioSource = mySources[2];
            wrongAnswerAudioSource = mySources[3];
        }
    }

	// Update is called once per frame
	void Update ()
    {
	}
    
    public void ChangeEngineVolume(float newEngineSound, float newEnginePitchSound)
    {
        // Needs engineAudioSource to be assigned; unlike MuteEngineVolume, this method has no null
        // check.
        engineAudioSource.volume = newEngineSound;
        engineAudioSource.pitch = newEnginePitchSound;
    }

    public void ChangeEngineFire(float newStartSize, float newStartSpeed, float newLocalYPosition)
    {
        // I did this instead of just directly calling the variables from the inspector because to make the changing of the variables easier
        // in the future
        if (engineFire != null)
        {
            // MainModule is a struct that writes through to the particle system, so setting
            // properties on this local copy changes the live effect.
            ParticleSystem.MainModule mainModule = engineFire.main;
            mainModule.startSize = newStartSize;
            mainModule.startSpeed = newStartSpeed;

            GameObject engineFireObj = engineFire.gameObject;
            // Only the local y changes; x and z are kept.
            engineFireObj.transform.localPosition = new Vector3(engineFireObj.transform.localPosition.x, newLocalYPosition, engineFireObj.transform.localPosition.z);
        }
    }


    void OnTriggerEnter2D(Collider2D other)
    {       
        // Only these two tags are handled; contacts with any other tag are ignored.
        switch (other.tag)
        {
            case "WrongAnswer":
                Handheld.Vibrate();
                // A 0.2 second camera shake goes with the phone vibration.
                GlobalContainer.CameraShakeScript.ShakeDuration = 0.2f;

                spriteRenderer.sprite = SadSprite;

                // The answer object must have children named "Holder" and "Frame" with these
                // scripts, or the lookups fail.
                other.transform.Find("Holder").GetComponent<HolderSpriteScript>().ChangeSprite(false);
                other.transform.Find("Frame").GetComponent<FrameSpriteScript>().ChangeSprite(false);


                wrongAnswerAudioSource.Play();
                GameObject sadParticleGameObject = SadParticle.GetComponent<ParticleSystem>().gameObject;
                sadParticleGameObject.transform.position = transform.position;
                sadParticleGameObject.GetComponent<ParticleSystem>().Play();

                // The circle is found by the current question number. For question 3 the name is
                // "AnswerCircle3"; if no circle matches, marking is skipped.
                GameObject answerCircleSad = GlobalContainer.AnswerCircles.FirstOrDefault(a => a.name == string.Format("AnswerCircle{0}", SharedValues_Script.CurrentQuestion));
                if (answerCircleSad != null)
                {
                    AnswerCircleScript answerScript = answerCircleSad.GetComponent<AnswerCircleScript>();
                    if (answerScript != null)
                    {                                                                            
                        answerScript.ChangeSprite(false);
                    }
                }

                // EndGame is called on the last question, but spawnNewQuestion and SetVelocity
                // still run after it.
                if (SharedValues_Script.CurrentQuestion == SharedValues_Script.TotalQuestionCount)
                {
                    GlobalContainer.GameControllerScript.EndGame();
                }

                // Order: answer tags are cleared, speed is reset, the next question spawns, and
                // then the hit option's parent gets SetVelocity.
                spawnNewQuestion(isCorrectAnswer: false);
                other.transform.parent.GetComponent<AnswerOptions_Script>().SetVelocity();
                break;
            case "CorrectAnswer":
                // The correct count rises before points are awarded.
                SharedValues_Script.CorrectAnswerCount++;
                gainPoints();

                spriteRenderer.sprite = HappySprite;

                other.transform.Find("Holder").GetComponent<HolderSpriteScript>().ChangeSprite(true);
                other.transform.Find("Frame").GetComponent<FrameSpriteScript>().ChangeSprite(true);

                rightAnswerAudioSource.Play();
                GameObject happyParticleGameObject = HappyParticle.GetComponent<ParticleSystem>().gameObject;
                happyParticleGameObject.transform.position = transform.position;
                happyParticleGameObject.GetComponent<ParticleSystem>().Play();

                GameObject answerCircleHappy = GlobalContainer.AnswerCircles.FirstOrDefault(a => a.name == string.Format("AnswerCircle{0}", SharedValues_Script.CurrentQuestion));
                if (answerCircleHappy != null)
                {
                    AnswerCircleScript answerScript = answerCircleHappy.GetComponent<AnswerCircleScript>();
                    if (answerScript != null)
                    {                                                                            
                        answerScript.ChangeSprite(true);
                    }
                }

                if (SharedValues_Script.CurrentQuestion == SharedValues_Script.TotalQuestionCount)
                {
                    GlobalContainer.GameControllerScript.EndGame();
                }

                spawnNewQuestion(isCorrectAnswer: true);
                other.transform.parent.GetComponent<AnswerOptions_Script>().SetVelocity();


                break;
        }                
    }

    public void MuteEngineVolume()
    {
        if (engineAudioSource != null)
        {
            engineAudioSource.enabled = false;
        }
    }


    private void spawnNewQuestion(bool isCorrectAnswer)
    {      
        // Every object still tagged CorrectAnswer or WrongAnswer becomes Untagged. The remaining
        // options of the answered question then match no case in OnTriggerEnter2D and cannot score
        // twice.
        removeQuestionTags();

        if (!isCorrectAnswer)
        {
            resetSpeed();
        }
        else
        {
            increaseSpeed();
        }

        GlobalContainer.GameControllerScript.SpawnQuestion();
    }

    private void removeQuestionTags()
    {
        GameObject[] destroyTags = null;
        destroyTags = GameObject.FindGameObjectsWithTag("CorrectAnswer");
        foreach (GameObject obj in destroyTags)
        {
            obj.tag = "Untagged";
        }

        destroyTags = GameObject.FindGameObjectsWithTag("WrongAnswer");
        foreach (GameObject obj in destroyTags)
        {
            obj.tag = "Untagged";
        }
    }

    private void gainPoints()
    {
        GlobalContainer.GameControllerScript.GainPoints();
    }

    private void increaseSpeed()
    {
        // Speed climbs Normal, then Fast, then Faster, and stays at Faster. Three correct answers
        // in a row give Fast, Faster, Faster; any wrong answer goes back to Normal.
        switch (GlobalContainer.GameControllerScript.GetGameSpeedState())
        {
            case GameSpeedState.Normal:
                GlobalContainer.GameControllerScript.SetGameSpeedState(GameSpeedState.Fast);
                break;
            case GameSpeedState.Fast:
                GlobalContainer.GameControllerScript.SetGameSpeedState(GameSpeedState.Faster);
                break;
            case GameSpeedState.Faster:
                break;
        }
    }

    private void resetSpeed()
    {        
        GlobalContainer.GameControllerScript.SetGameSpeedState(GameSpeedState.Normal);
    }

    private IEnumerator SmoothMovement(Vector3 end, Direction direction)
    {
        if (strafeAudioSource != null)
        {
            strafeAudioSource.Play();
        }

        // Squared distance avoids a square root; only its comparison with zero matters.
        float sqrRemainingDistance = (transform.position - end).sqrMagnitude;

        // Moving left tilts to y 30, z 10, and moving right to y -30, z -10. The rotation goes
        // back to zero on arrival.
        float zRotation = direction == Direction.Left ? 10 : -10;
        float yRotation = direction == Direction.Left ? 30 : -30;

        transform.rotation = Quaternion.Euler(0, yRotation, zRotation);
        // One step per frame. MoveTowards never overshoots, so the ship lands exactly on end and
        // the loop stops.
        while (sqrRemainingDistance > float.Epsilon)
        {

            Vector3 newPosition = Vector3.MoveTowards(
                rigidBody.position,
                end,
                inverseMoveTime * Time.deltaTime
            );

            rigidBody.MovePosition(newPosition);
            sqrRemainingDistance = (transform.position - end).sqrMagnitude;
            yield return null;
        }

        transform.rotation = Quaternion.Euler(0, 0, 0);

    }

    public void SwitchLane(Direction direction)
    {
        // A move only starts when x exactly equals a lane's x. During a glide x matches no lane,
        // so swipes mid-move are ignored. Moving left from the left lane or right from the right
        // lane does nothing.
        float currentPosition = transform.position.x;

        switch (direction)
        {
            case Direction.Left:
                if (currentPosition == midLane.x)
                {
                    StartCoroutine(SmoothMovement(leftLane, direction));
                }
                else if (currentPosition == rightLane.x)
                {
                    StartCoroutine(SmoothMovement(midLane, direction));
                }
                break;
            case Direction.Right:
                if (currentPosition == midLane.x)
                {
                    StartCoroutine(SmoothMovement(rightLane, direction));
                }
                else if (currentPosition == leftLane.x)
                {
                    StartCoroutine(SmoothMovement(midLane, direction));
                }
                break;
            default:
                break;
        }
    }
}
