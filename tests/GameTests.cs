using System;
using System.Linq;
using System.Text.RegularExpressions;
using AssemblyCSharp;
using Assets._2DSpaceShooterExample.CompleteProject.SS_Scripts.Enums;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world: tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static GameObject Find(string name) => Scenes.Find(name);
    static T Get<T>(string name) => Find(name).GetComponent<T>();
    static string SpriteName(string name) => Get<Image>(name).sprite.name;

    static void StartMenu()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    static void StartGame()
    {
        StartMenu();
        Get<PlayButtonScript>("PlayButton").GoToGameScene();
        Engine.Frame();
        Engine.Frame();
    }

    static void Until(Func<bool> done)
    {
        for (int frame = 0; !done(); frame++)
        {
            Assert.True(frame < 1200, "nothing happened in 20 s");
            Engine.Frame();
        }
    }

    static void Steer(int direction)
    {
        var button = Get<SwitchLaneButtonScript>(direction == 1 ? "LeftLaneButton" : "RightLaneButton");
        button.onButtonDown(direction);
        Engine.Frame();
        button.onButtonUp();
        Engine.Run(0.2f);
    }

    // Steers into a right or a wrong answer of the coming list, as a player does, until the ship meets it
    static GameObject Answer(bool right)
    {
        Until(() => GameObject.FindGameObjectsWithTag("CorrectAnswer").Length > 0);
        var target = GameObject.FindGameObjectsWithTag(right ? "CorrectAnswer" : "WrongAnswer")[0];
        var ship = GlobalContainer.PlayerObject.transform;
        while (ship.position.x != target.transform.position.x)
            Steer(target.transform.position.x < ship.position.x ? 1 : 0);
        Until(() => target.tag == "Untagged");
        return target;
    }

    // The ship, the met answer's Holder and Frame and its answer circle turned right or wrong, with particle and sound
    static void AssertTurned(GameObject hit, bool right)
    {
        var ship = Find("Player");
        string state = right ? "correctAnswerSprite" : "wrongAnswerSprite";
        Assert.Equal(right ? "HappyShip" : "SadShip", ship.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(new[] { "Holder." + state, "Frame." + state }, new[] { "Holder", "Frame" }.Select(n => hit.transform.Find(n).GetComponent<SpriteRenderer>().sprite.name));
        Assert.Equal("AnswerCircle." + state, SpriteName($"AnswerCircle{SharedValues_Script.CurrentQuestion - 1}"));
        Assert.True(Get<ParticleSystem>(right ? "HappyParticle" : "SadParticle").isPlaying);
        Assert.True(ship.GetComponents<AudioSource>()[right ? 2 : 3].isPlaying);
    }

    [Fact]
    public void PlayLoadsTheGameScene()
    {
        StartMenu();
        Get<PlayButtonScript>("PlayButton").GoToGameScene();
        Assert.True(Get<AudioSource>("PlayButton").isPlaying);
        Assert.Equal(0, Get<CanvasGroup>("MainPanel").alpha);
        Assert.Null(Find("SlowParticle"));
        Assert.Null(Find("FastParticle"));
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(1, Engine.scene);
        Assert.Same(Find("Player"), GlobalContainer.PlayerObject);
    }

    [Fact]
    public void MenuPulsesAndFades()
    {
        Application.targetFrameRate = 0;
        StartMenu();
        var scale = Find("PlayButton").transform;
        float Fade() => GUI.drawn.Single().color.a;
        Engine.Run(0.5f);
        Assert.Equal(1.1f, scale.localScale.x, 2);
        Assert.Equal(0.6f, Fade(), 2);
        Engine.Run(0.5f);
        Assert.InRange(scale.localScale.x, 1f, 1.01f);
        Engine.Run(0.5f);
        Assert.Equal(1.1f, scale.localScale.x, 2);
        Assert.Equal(0.8f, Get<FadingScript>("Main Camera").BeginFade(1));
        Engine.Run(0.25f);
        Assert.Equal(0.2f, Fade(), 2);
        Assert.Equal(60, Application.targetFrameRate);
    }

    [Fact]
    public void SetUpResetsValuesAndLaysOutCircles()
    {
        (SharedValues_Script.Score, SharedValues_Script.CorrectAnswerCount, SharedValues_Script.CurrentQuestion) = (5, 3, 7);
        StartGame();
        Assert.Equal((0, 0, 0, 20), (SharedValues_Script.Score, SharedValues_Script.CorrectAnswerCount, SharedValues_Script.CurrentQuestion, SharedValues_Script.TotalQuestionCount));
        Assert.Equal((-2f, 0f, 2f), (SharedValues_Script.leftLaneX, SharedValues_Script.midLaneX, SharedValues_Script.rightLaneX));
        var circles = GlobalContainer.AnswerCircles;
        Assert.Equal(Enumerable.Range(1, 20).Select(i => $"AnswerCircle{i}"), circles.Select(c => c.name));
        var anchors = circles.Select(c => c.GetComponent<RectTransform>().anchorMin).ToArray();
        Assert.Equal((0.06f, 0.55f), (anchors[0].x, anchors[0].y));
        Assert.Equal(0.87f, anchors[9].x, 4);
        Assert.Equal((0.06f, 0.10f), (anchors[10].x, anchors[10].y));
        Assert.Same(Get<GameController_Script>("GameController"), GlobalContainer.GameControllerScript);
        Assert.Same(Get<CameraShakeScript>("Main Camera"), GlobalContainer.CameraShakeScript);
        Assert.Same(Get<Player_Script>("Player"), GlobalContainer.PlayerScript);
    }

    [Fact]
    public void AQuestionComesAfterTheStartWait()
    {
        StartGame();
        float start = Time.time;
        Until(() => SharedValues_Script.CurrentQuestion == 1);
        Assert.InRange(Time.time - start, 1.99f, 2.01f);
        Assert.Matches(@"^\d (-|÷) \d = \?$", SharedValues_Script.Question);
        var list = Assert.Single(GameObject.FindGameObjectsWithTag("AnswerList"));
        Engine.Frame();
        Assert.Equal(-2.2f * 1.2f, list.GetComponent<Rigidbody2D>().velocity.y, 4);
        Assert.Equal(0, list.transform.position.x);
        Assert.InRange(list.transform.position.y, 7.9f, 8f);
    }

    [Fact]
    public void QuestionPanelSlidesInAndOut()
    {
        StartGame();
        var panel = Find("QuestionPanel").transform;
        Until(() => Get<Text>("QuestionText").text != null);
        Assert.Equal(SharedValues_Script.Question, Get<Text>("QuestionText").text);
        Engine.Run(1.2f);
        Assert.Equal(0, panel.localPosition.x, 2);
        Until(() => GameObject.FindGameObjectsWithTag("AnswerList")[0].transform.position.y < -0.25f);
        Engine.Run(1.2f);
        Assert.Equal(-600, panel.localPosition.x, 2);
    }

    [Fact]
    public void SteeringGlidesOneLaneAndStopsAtTheOuterLanes()
    {
        StartGame();
        var ship = GlobalContainer.PlayerObject.transform;
        var right = Get<SwitchLaneButtonScript>("RightLaneButton");
        right.onButtonDown(0);
        Engine.Frame();
        right.onButtonUp();
        Assert.InRange(ship.position.x, 0.1f, 1.9f);
        Assert.NotEqual(0, ship.up.x);
        Assert.True(ship.GetComponents<AudioSource>()[1].isPlaying);
        Engine.Run(0.2f);
        Assert.Equal((2f, 0f), (ship.position.x, ship.up.x));
        Steer(0);
        Assert.Equal(2, ship.position.x);
        Steer(1);
        Steer(1);
        Steer(1);
        Assert.Equal(-2, ship.position.x);
    }

    [Fact]
    public void RightAnswerScoresAndSpeedsUp()
    {
        StartGame();
        var ship = Find("Player");
        var hit = Answer(true);
        Assert.Equal((1, 10, "10"), (SharedValues_Script.CorrectAnswerCount, SharedValues_Script.Score, Get<Text>("ScoreText").text));
        Assert.Equal("+10", Get<TextMesh>("PlayerNotification").text);
        AssertTurned(hit, true);
        Assert.Equal("x2", Get<Text>("MultiplierText").text);
        Assert.Equal("MultiplierImage.twoMultiplierSprite", SpriteName("MultiplierImage"));
        Assert.Equal((0.42f, 1.2f), (ship.GetComponent<AudioSource>().volume, ship.GetComponent<AudioSource>().pitch));
        Assert.Equal(0.6f, Get<ParticleSystem>("MainEngineFire").main.startSize);
        Assert.Equal(2, SharedValues_Script.CurrentQuestion);
        Engine.Run(0.8f);
        Assert.Null(Find("PlayerNotification"));
        Answer(true);
        Answer(true);
        Assert.Equal(("x3", 45), (Get<Text>("MultiplierText").text, SharedValues_Script.Score));
        Answer(true);
        Assert.Equal(("x3", 65), (Get<Text>("MultiplierText").text, SharedValues_Script.Score));
    }

    [Fact]
    public void WrongAnswerShakesAndSlowsDown()
    {
        StartGame();
        var ship = Find("Player");
        var camera = Find("Main Camera").transform;
        Answer(true);
        var hit = Answer(false);
        Engine.Frame();
        Assert.NotEqual(0, (camera.localPosition - new Vector3(0, 0, -10)).sqrMagnitude);
        Engine.Run(0.25f);
        Assert.Equal(0, (camera.localPosition - new Vector3(0, 0, -10)).sqrMagnitude);
        AssertTurned(hit, false);
        Assert.Equal(("x1", 1, 10, 3), (Get<Text>("MultiplierText").text, SharedValues_Script.CorrectAnswerCount, SharedValues_Script.Score, SharedValues_Script.CurrentQuestion));
        Assert.Equal(0.4f, ship.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void TheTwentiethAnswerEndsTheGame()
    {
        StartGame();
        for (int question = 1; question < 20; question++)
            Answer(question <= 3);
        Assert.Null(Find("EndGamePanel"));
        Answer(false);
        Assert.Equal("45 Puan!", Get<Text>("EndGameScoreText").text);
        Assert.Equal("3 Doğru! (%15 Başarı)", Get<Text>("EndGameCorrectAnswerText").text);
        Assert.False(Get<AudioSource>("Player").enabled);
        Assert.Equal("EndGamePanpan.sadSprite", SpriteName("EndGamePanpan"));
        Engine.Run(5);
        Assert.Equal(20, SharedValues_Script.CurrentQuestion);
        Assert.Empty(GameObject.FindGameObjectsWithTag("CorrectAnswer"));
    }

    [Theory]
    [InlineData(10, "EndGamePanpan.sadSprite")]
    [InlineData(11, "EndGamePanpan.happySprite")]
    public void EndGame_PanpanIsHappyOnlyAboveHalf(int rightAnswers, string sprite)
    {
        StartGame();
        SharedValues_Script.CorrectAnswerCount = rightAnswers;
        GlobalContainer.GameControllerScript.EndGame();
        Assert.Equal(sprite, SpriteName("EndGamePanpan"));
    }

    [Fact]
    public void MenuButtonAndTheRKeyGoBackToTheMenu()
    {
        StartGame();
        GlobalContainer.GameControllerScript.EndGame();
        Get<MainMenuButtonScript>("MainMenuButton").GoToMainMenuScene();
        Engine.Frame();
        Assert.Equal(0, Engine.scene);
        StartGame();
        Input.heldKeys.Add("r");
        Engine.Frame();
        Input.heldKeys.Remove("r");
        Assert.Equal(0, Engine.scene);
    }

    [Fact]
    public void SceneryScrollsFadesAndCleansUp()
    {
        StartGame();
        var material = Get<SpriteRenderer>("Background").material;
        float offset = material.mainTextureOffset.y;
        Engine.Frame();
        Assert.Equal(0.001f, material.mainTextureOffset.y - offset, 5);
        Engine.Run(3.8f);
        Assert.Equal((1f, 1f), (Get<Image>("HintImage").alpha, Get<Text>("HintText").alpha));
        Engine.Run(1.3f);
        Assert.Equal((0f, 0f), (Get<Image>("HintImage").alpha, Get<Text>("HintText").alpha));
        Assert.Contains(("16.7 ms (60 fps)", new Color(1, 1, 1)), GUI.drawn);
        var list = Answer(true).transform.parent.gameObject;
        Until(() => !Engine.objects.Contains(list));
        Assert.InRange(list.transform.position.y, -11f, -10.5f);
    }

    [Fact]
    public void SpawnQuestion_MarksTheOneAnswerThatSolvesIt()
    {
        StartGame();
        for (int i = 0; i < 50; i++)
        {
            int previous = SharedValues_Script.PreviousAnswer;
            GlobalContainer.GameControllerScript.SpawnQuestion();
            var question = Regex.Match(SharedValues_Script.Question, @"^(\d) (-|÷) (\d) = \?$");
            int a = int.Parse(question.Groups[1].Value), b = int.Parse(question.Groups[3].Value);
            int answer = question.Groups[2].Value == "-" ? a - b : a / b;
            Assert.True(a > b && a % b == 0 || question.Groups[2].Value == "-");
            Assert.NotEqual(previous, answer);
            var list = Engine.objects.Last(o => o.name == "AnswerList(Clone)").transform;
            var numbers = new[] { "LeftNumber", "MiddleNumber", "RightNumber" }.Select(n => list.Find(n).gameObject).ToArray();
            Assert.Equal(answer.ToString(), Assert.Single(numbers, n => n.tag == "CorrectAnswer").GetComponent<TextMesh>().text);
            Assert.Equal(2, numbers.Count(n => n.tag == "WrongAnswer"));
            Assert.Equal(3, numbers.Select(n => n.GetComponent<TextMesh>().text).Distinct().Count());
        }
    }

    [Fact]
    public void GainPoints_RoundsTheFastMultiplierUp()
    {
        StartGame();
        var game = GlobalContainer.GameControllerScript;
        game.BaseAnswerPoints = 5;
        game.SetGameSpeedState(GameSpeedState.Fast);
        game.GainPoints();
        Assert.Equal(8, SharedValues_Script.Score);
    }

    [Fact]
    public void TouchDetectorTellsSwipesTapsAndNone()
    {
        Vector2 origin = -Vector2.one;
        Gesture Swipe(float x, float y)
        {
            TouchDetector.Detect(new Touch { phase = TouchPhase.Began, position = new Vector2(500, 500) }, ref origin);
            Assert.Equal(500, origin.x);
            return TouchDetector.Detect(new Touch { phase = TouchPhase.Ended, position = new Vector2(500 + x, 500 + y) }, ref origin);
        }
        // 5% of the 1080 wide screen is 54, 5% of its 1920 height is 96
        Assert.Equal(Gesture.SwipeRight, Swipe(55, 0));
        Assert.Equal(Gesture.SwipeLeft, Swipe(-55, 0));
        Assert.Equal(Gesture.Tap, Swipe(54, 96));
        Assert.Equal(Gesture.None, Swipe(0, 97));
        Assert.Equal(-1, origin.x);
        Assert.Equal(Gesture.None, TouchDetector.Detect(new Touch { phase = TouchPhase.Ended, position = new Vector2(500, 500) }, ref origin));
    }

    [Fact]
    public void TextHelperAddsTextsUnderTheCanvas()
    {
        StartMenu();
        TextHelper.Canvas = new GameObject("Canvas");
        TextHelper.GenerateTextLeft("1");
        TextHelper.GenerateTextMiddle("2");
        TextHelper.GenerateTextRight("3");
        TextHelper.GenerateText("4", 0, 0);
        Assert.Equal(new[] { "1", "2", "3", "4" }, TextHelper.Canvas.GetComponentsInChildren<Text>().Select(t => t.text));
    }
}
