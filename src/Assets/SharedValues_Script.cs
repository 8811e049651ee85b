/*
 * Holds static quiz and lane values shared across scripts; Start resets the counters and derives
 * the side lanes.
 */
using UnityEngine;

public class SharedValues_Script : MonoBehaviour {

    public static int Score, CorrectAnswerCount, TotalQuestionCount, CurrentQuestion;
    public static int PreviousAnswer { get; set; }
    public static string Question { get; set; }
    public static string Answer { get; set; }
    public static string LeftNum { get; set; }
    public static string MiddleNum { get; set; }
    public static string RightNum { get; set; }

    /// <summary>
    /// midLaneX must already hold its value when Start runs, because the other two lanes are
    /// derived from it.
    /// </summary>
    public static float midLaneX, leftLaneX, rightLaneX;

    void Start()
    {
        Score = 0;
        CorrectAnswerCount = 0;
        TotalQuestionCount = 20;
        CurrentQuestion = 0;


        CalculateLeftAndRightLaneX();
    }

    private void CalculateLeftAndRightLaneX()
    {
        // Example: midLaneX 1 gives lanes at -1 and 3.
        leftLaneX = midLaneX - 2;
        rightLaneX = midLaneX + 2;
    }
}
