/*
 * Register puts the menu builder at build index 0 and the game builder at 1, so the index given to
 * LoadScene picks the builder. Every object comes from Add, which names, tags and parents it and
 * places it relative to its parent. Small helpers then fill in colliders, blank sprites and
 * particle objects, and Set writes fields through reflection because many are private. Find, used
 * throughout by the host, sees only objects active in the hierarchy, which keeps prefabs and
 * hidden panels out of its results until they are activated.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Builds the two scenes in code, as the engine loads them from the scene files: the objects,
// names, tags, components and serialized fields that the scripts find or read. Art is blank.
public static class Scenes
{
    public static void Register() => SceneManager.builders = new Action[] { BuildMainMenu, BuildGame };

    // An object of the loaded scene that is active, by name
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    static void BuildMainMenu()
    {
        var camera = Add("Main Camera", tag: "MainCamera");
        camera.AddComponent<FadingScript>().fadeOutTexture = new Texture2D { name = "Black" };
        camera.AddComponent<TargetFramerateScript>();
        var mainPanel = Add("MainPanel");
        mainPanel.AddComponent<CanvasGroup>();
        var playButton = Add("PlayButton", mainPanel);
        playButton.AddComponent<AudioSource>();
        var play = playButton.AddComponent<PlayButtonScript>();
        Set(play, "mainPanel", mainPanel);
        Set(play, "slowParticle", Particle("SlowParticle"));
        Set(play, "fastParticle", Particle("FastParticle"));
        var pulse = playButton.AddComponent<PulseScript>();
        pulse.amount = new Vector3(0.1f, 0.1f, 0);
        pulse.time = 1;
    }

    static void BuildGame()
    {
        Add("SharedValues").AddComponent<SharedValues_Script>();
        Add("GlobalContainer").AddComponent<GlobalContainer>();
        // The camera stays at x 0, and Show reports shaking whenever its local x differs from 0.
        var camera = Add("Main Camera", z: -10, tag: "MainCamera");
        camera.AddComponent<CameraShakeScript>();
        camera.AddComponent<FPSDisplay>();
        camera.AddComponent<FadingScript>().fadeOutTexture = new Texture2D { name = "Black" };
        var background = Add("Background");
        background.AddComponent<SpriteRenderer>().sprite = Art("Space");
        background.AddComponent<ScrollingBackground_Script>().ScrollingSpeed = 0.01f;

        var player = Add("Player", y: -3.5f, tag: "Player");
        player.AddComponent<Rigidbody2D>();
        Box(player, 1, 1);
        player.AddComponent<SpriteRenderer>().sprite = Art("Ship");
        for (int i = 0; i < 4; i++)
            player.AddComponent<AudioSource>(); // engine, strafe, right answer, wrong answer
        var ship = player.AddComponent<Player_Script>();
        ship.HappySprite = Art("HappyShip");
        ship.SadSprite = Art("SadShip");
        ship.HappyParticle = Particle("HappyParticle");
        ship.SadParticle = Particle("SadParticle");
        // It is parented to the ship so Show can reach it with ship.Find("MainEngineFire").
        Particle("MainEngineFire").transform.SetParent(player.transform);
        var notification = Add("PlayerNotification");
        notification.AddComponent<TextMesh>();
        // Because it is inactive, Find misses it and Show prints no notification until it is
        // activated.
        notification.SetActive(false);

        var topPanel = Add("TopPanel");
        Add("ScoreText", topPanel).AddComponent<Text>().text = "0";
        Add("MultiplierText", topPanel).AddComponent<Text>().text = "x1";
        var multiplierImage = Add("MultiplierImage", topPanel);
        multiplierImage.AddComponent<Image>();
        SetSprites(multiplierImage.AddComponent<MultiplierImageScript>(), "oneMultiplierSprite", "twoMultiplierSprite", "threeMultiplierSprite");

        // rect makes the transform a RectTransform, which both the cast below and the cast in Show
        // need.
        var questionPanel = Add("QuestionPanel", rect: true);
        ((RectTransform)questionPanel.transform).sizeDelta = new Vector2(600, 120);
        // The position is minus the panel's 600 width, so Show treats the panel as hidden until it
        // moves right.
        questionPanel.transform.localPosition = new Vector3(-600, 0, 0);
        Add("QuestionText", questionPanel).AddComponent<Text>();

        // Prefabs are kept out of play under an inactive holder
        var prefabs = Add("Prefabs");
        // With the holder inactive, every prefab part fails activeInHierarchy, so Find never
        // returns one.
        prefabs.SetActive(false);
        var answerCircle = Add("AnswerCircle", prefabs, tag: "AnswerCircle", rect: true);
        answerCircle.AddComponent<Image>();
        SetSprites(answerCircle.AddComponent<AnswerCircleScript>(), "defaultSprite", "correctAnswerSprite", "wrongAnswerSprite");
        Add("AnswerCircles", rect: true).AddComponent<AnswerCirclePlacementScript>().answerCirclePrefab = answerCircle;

        var answerList = Add("AnswerList", prefabs, y: 8, tag: "AnswerList");
        answerList.AddComponent<Rigidbody2D>();
        Box(answerList, 6, 1);
        answerList.AddComponent<AnswerOptions_Script>().StartPosY = 8;
        // The lane x positions -2, 0 and 2 are the same values that Show matches the ship's x
        // against.
        foreach (var (name, x) in new[] { ("LeftNumber", -2f), ("MiddleNumber", 0f), ("RightNumber", 2f) })
        {
            var number = Add(name, answerList, x);
            number.AddComponent<TextMesh>();
            // Each number's box finds its Rigidbody2D on the AnswerList parent, and
            // Collider2D.Touches skips boxes that share a body, so the numbers never touch their
            // own list.
            Box(number, 1, 1);
            var holder = Add("Holder", number);
            // The blank sprite named Holder matches neither State suffix, so the host shows no
            // holder result until HolderSpriteScript swaps it.
            holder.AddComponent<SpriteRenderer>().sprite = Art("Holder");
            SetSprites(holder.AddComponent<HolderSpriteScript>(), "correctAnswerSprite", "wrongAnswerSprite");
            var frame = Add("Frame", number);
            frame.AddComponent<SpriteRenderer>().sprite = Art("Frame");
            SetSprites(frame.AddComponent<FrameSpriteScript>(), "correctAnswerSprite", "wrongAnswerSprite");
        }

        Add("LeftLaneButton").AddComponent<SwitchLaneButtonScript>();
        Add("RightLaneButton").AddComponent<SwitchLaneButtonScript>();
        var hintImage = Add("HintImage");
        hintImage.AddComponent<Image>().sprite = Art("SwipeHint");
        hintImage.AddComponent<FadeOutImageScript>();
        var hintText = Add("HintText");
        hintText.AddComponent<Text>().text = "Hint";
        hintText.AddComponent<FadeOutTextScript>();

        var endGamePanel = Add("EndGamePanel");
        var panpan = Add("EndGamePanpan", endGamePanel);
        panpan.AddComponent<Image>();
        SetSprites(panpan.AddComponent<EndGamePanpanImageScript>(), "happySprite", "sadSprite");
        var endGameHolder = Add("EndGameHolder", endGamePanel);
        Add("EndGameScoreText", endGameHolder).AddComponent<Text>();
        Add("EndGameCorrectAnswerText", endGameHolder).AddComponent<Text>();
        Add("MainMenuButton", endGamePanel).AddComponent<MainMenuButtonScript>();
        // The panel is deactivated only after its children are built. While it is inactive, Find
        // returns none of them, so the host's menu command reports no button.
        endGamePanel.SetActive(false);

        var show = Add("IncomingQuestionShow", y: 6);
        // Touches compares half sizes, so the 6 by 1 AnswerList box meets this 10 by 0.5 strip
        // when their centres are under 0.75 apart in y. For example, a list centred at y 6.7
        // touches it (0.7 * 2 = 1.4 < 1.5), but one at 6.8 does not.
        Box(show, 10, 0.5f);
        show.AddComponent<IncomingQuestionShow_Script>().QuestionPanel = questionPanel;
        var hide = Add("IncomingQuestionHide", y: -1);
        Box(hide, 10, 0.5f);
        hide.AddComponent<IncomingQuestionHide_Script>().QuestionPanel = questionPanel;
        var boundary = Add("Boundary");
        // This is a 10 by 20 box centred on the origin, spanning x -5 to 5 and y -10 to 10, which
        // contains the AnswerList start at y 8.
        Box(boundary, 10, 20);
        boundary.AddComponent<DestroyByBoundary_Script>();

        // The controller is built last, after every object its fields point at exists.
        var game = Add("GameController", tag: "GameController").AddComponent<GameController_Script>();
        game.PlayerNotification = notification;
        game.TopPanel = topPanel;
        game.EndGamePanel = endGamePanel;
        game.PlayerShip = player;
        game.BaseAnswerPoints = 10;
        game.GameStatus = new GameStatus();
        game.answerList = new AnswerList { answerListObj = answerList, StartWait = 2 };
    }

    /// <summary>
    /// The parent is set before localPosition, so x, y and z are relative to the parent, and a null
    /// parent leaves the object at the root.
    /// </summary>
    static GameObject Add(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool rect = false)
    {
        var go = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        go.tag = tag;
        go.transform.SetParent(parent?.transform);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Particle(string name)
    {
        var go = Add(name);
        go.AddComponent<ParticleSystem>();
        return go;
    }

    static void Box(GameObject go, float width, float height) => go.AddComponent<Collider2D>().size = new Vector2(width, height);

    /// <summary>
    /// Only the name is set, because the host reads sprite names to tell states apart.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };

    // Sets serialized sprite fields, each a blank sprite named after its object and field
    static void SetSprites(MonoBehaviour script, params string[] fields)
    {
        // For example, on the Holder object the correctAnswerSprite field gets a sprite named
        // Holder.correctAnswerSprite.
        foreach (var field in fields)
            Set(script, field, Art(script.name + "." + field));
    }

    // Sets a serialized field, private ones too, as the engine does when it loads the scene
    static void Set(object target, string field, object value)
    {
        // The loop walks up the base types because GetField does not return private fields
        // declared on a base class.
        for (var type = target.GetType(); ; type = type.BaseType)
            if (type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) is FieldInfo found)
            {
                found.SetValue(target, value);
                return;
            }
    }
}
