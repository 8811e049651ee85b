/*
 * Plays the game from standard input without a screen. The culture is set to invariant so times
 * print with a dot and "wait 0.5" parses alike on any system. Scenes.Register hands both scene
 * builders to SceneManager, LoadScene(0) only records the request in Engine.load, and one
 * Engine.Frame runs before the first Show. Each command then drives frames, and Show prints the
 * state by finding named objects through Scenes.Find, with State turning sprite names into right
 * or wrong.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host: loads the main menu, runs frames and plays the game from typed commands,
// printing after each what the screen shows.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Console.OutputEncoding = System.Text.Encoding.UTF8;
Scenes.Register();
SceneManager.LoadScene(0);
Engine.Frame();
Show();
for (string line; (line = Console.ReadLine()) != null;)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (words.FirstOrDefault())
    {
        // A blank line, or one of spaces only, has no words, and continue skips Show, so nothing
        // is printed.
        case null:
            continue;
        case "quit":
            return;
        case "play":
            Press<PlayButtonScript>("PlayButton", b => b.GoToGameScene());
            break;
        case "menu":
            Press<MainMenuButtonScript>("MainMenuButton", b => b.GoToMainMenuScene());
            break;
        case "left":
            Press<SwitchLaneButtonScript>("LeftLaneButton", b => b.onButtonDown(1), b => b.onButtonUp());
            break;
        case "right":
            Press<SwitchLaneButtonScript>("RightLaneButton", b => b.onButtonDown(0), b => b.onButtonUp());
            break;
        // A bare "wait" runs one second, while a second word that does not parse fails the guard
        // and falls through to the help text.
        case "wait" when float.TryParse(words.ElementAtOrDefault(1) ?? "1", out float seconds):
            Engine.Run(seconds);
            break;
        // The key is held only for the single frame between Add and Remove, and "key" alone or
        // with extra words gets the help text.
        case "key" when words.Length == 2:
            Input.heldKeys.Add(words[1]);
            Engine.Frame();
            Input.heldKeys.Remove(words[1]);
            break;
        default:
            Console.WriteLine("Commands: play, left, right, wait [seconds], key r, menu, quit");
            continue;
    }
    Show();
}

// Presses a button of the screen for one frame
void Press<T>(string name, Action<T> down, Action<T> up = null) where T : class
{
    // Scenes.Find matches only active objects, so a button under an inactive panel gives the
    // message, such as MainMenuButton before EndGamePanel is shown.
    var button = Scenes.Find(name)?.GetComponent<T>();
    if (button == null)
    {
        Console.WriteLine($"There is no {name} on the screen.");
        return;
    }
    down(button);
    Engine.Frame();
    up?.Invoke(button);
}

void Show()
{
    Console.WriteLine($"-- {Time.time:0.00} s");
    var drawn = GUI.drawn.Select(d => d.drawn is string label ? label : $"fade {d.color.a:0.00}");
    if (Engine.scene == 0)
    {
        var playButton = Scenes.Find("PlayButton");
        Console.WriteLine($"Main menu: Play button at scale {playButton?.transform.localScale.x:0.00} | target {Application.targetFrameRate} fps | {string.Join(" | ", drawn)}");
        return;
    }
    var panel = Scenes.Find("QuestionPanel").transform;
    // The panel counts as shown once it sits to the right of minus its width: BuildGame starts it
    // at x -600 with width 600, and -600 > -600 is false.
    if (panel.localPosition.x > -((RectTransform)panel).rect.width)
        Console.WriteLine($"Question: {panel.Find("QuestionText").GetComponent<Text>().text}");
    // Instantiated copies carry the (Clone) suffix, so the prefab named plain AnswerList under the
    // inactive Prefabs holder is left out.
    foreach (var list in Engine.objects.Where(o => o.name == "AnswerList(Clone)"))
        Console.WriteLine($"Answers at height {list.transform.position.y:0.0}: " + string.Join(" | ", new[] { "Left", "Middle", "Right" }.Select(lane =>
        {
            var number = list.transform.Find(lane + "Number");
            // Holder and Frame start with sprites named Holder and Frame, so State gives null and
            // nothing is appended until a sprite is swapped.
            return $"{lane.ToLower()} {number.GetComponent<TextMesh>().text}"
                + (State(number.Find("Holder").gameObject) is string holder ? $" (holder {holder}, frame {State(number.Find("Frame").gameObject)})" : "");
        })));
    var ship = Scenes.Find("Player").transform;
    string lane = ship.position.x switch { -2 => "left lane", 0 => "middle lane", 2 => "right lane", _ => $"between lanes at {ship.position.x:0.00}" };
    var engine = ship.GetComponent<AudioSource>();
    var fire = ship.Find("MainEngineFire").GetComponent<ParticleSystem>().main;
    Console.WriteLine($"Ship: {lane}{(ship.up.x != 0 ? ", tilted" : "")} | {ship.GetComponent<SpriteRenderer>().sprite.name}"
        + $" | engine {(engine.enabled ? $"{engine.volume:0.00} pitch {engine.pitch:0.0}" : "muted")}, fire {fire.startSize:0.0}"
        + (Scenes.Find("PlayerNotification") is GameObject note ? $" | \"{note.GetComponent<TextMesh>().text}\"" : "")
        + (Scenes.Find("Main Camera").transform.localPosition.x != 0 ? " | camera shaking" : ""));
    var top = Scenes.Find("TopPanel").transform;
    // State(null) gives null, so a circle that is missing or inactive prints as a dot.
    Console.WriteLine($"Score {top.Find("ScoreText").GetComponent<Text>().text} | {top.Find("MultiplierText").GetComponent<Text>().text}"
        + $" ({top.Find("MultiplierImage").GetComponent<Image>().sprite?.name}) | circles "
        + string.Concat(Enumerable.Range(1, 20).Select(i => State(Scenes.Find($"AnswerCircle{i}")) switch { "right" => 'o', "wrong" => 'x', _ => '.' })));
    Console.WriteLine($"Scenery: background at {Scenes.Find("Background").GetComponent<SpriteRenderer>().material.mainTextureOffset.y:0.00}"
        + $" | hint {Scenes.Find("HintImage").GetComponent<Image>().alpha:0.00}/{Scenes.Find("HintText").GetComponent<Text>().alpha:0.00} | {string.Join(" | ", drawn)}");
    if (Scenes.Find("EndGamePanel") != null)
        Console.WriteLine($"End: {Scenes.Find("EndGameScoreText").GetComponent<Text>().text} {Scenes.Find("EndGameCorrectAnswerText").GetComponent<Text>().text}"
            + $" | {Scenes.Find("EndGamePanpan").GetComponent<Image>().sprite?.name}");
}

// Whether an answer's sprite or an answer circle has turned right or wrong
static string State(GameObject go)
{
    // Image wins over SpriteRenderer, and a null object or sprite yields an empty name, which
    // matches neither suffix. Sprites come from SetSprites as object.field, so
    // "Holder.correctAnswerSprite" gives "right".
    var sprite = (go?.GetComponent<Image>()?.sprite ?? go?.GetComponent<SpriteRenderer>()?.sprite)?.name ?? "";
    return sprite.EndsWith("correctAnswerSprite") ? "right" : sprite.EndsWith("wrongAnswerSprite") ? "wrong" : null;
}
