// The start: it does the host's part of Unity and no more. It registers the scenes, loads the first,
// reads one typed command a line, runs the loop and prints, as text, what the screen would show.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    private const string Usage = "commands: click NAME | ball X Y | set NAME VALUE | wait SECONDS | quit";

    public static void Main(string[] args)
    {
        Console.WriteLine(Usage);
        // The optional first argument is the build index of the scene to open, as registered in
        // Scenes.Register; without one the main menu, scene 0, opens.
        Load(args.Length > 0 ? int.Parse(args[0]) : 0);
        string command;
        // All the work is in the condition: the loop stops once a script has called
        // Application.Quit, when input ends and ReadLine gives null, or when Run returns false.
        while (!Application.quitRequested && (command = Console.ReadLine()) != null && Run(command))
        {
        }
    }

    /// <summary>Loads a scene, runs its first frame and prints it.</summary>
    public static void Load(int scene)
    {
        // Register runs before every load so that each build index has its builder when LoadScene
        // asks for it.
        Scenes.Register();
        SceneManager.LoadScene(scene);
        // Step carries out the pending load first, so the new scene's objects exist and have had
        // Start before Print reads them.
        Engine.Step();
        Print();
    }

    /// <summary>Carries out one typed command and prints the screen; false when the program ends.</summary>
    public static bool Run(string command)
    {
        // Empty entries are dropped, so extra spaces do no harm; a blank line gives no words,
        // FirstOrDefault gives null and the default case prints the usage.
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float x = 0, y = 0;
        // x and y hold the second and third words as numbers and stay 0 when those do not parse;
        // for "set Music 0.5" the name fails, so first is false, while y becomes 0.5.
        bool first = words.Length > 1 && Number(words[1], out x);
        bool second = words.Length > 2 && Number(words[2], out y);
        switch (words.FirstOrDefault())
        {
            // Shown gives null for a name with no active object or no Button, so such a click
            // falls to the default case.
            case "click" when words.Length == 2 && Shown<Button>(words[1]) is Button button:
                button.onClick.Invoke();
                // The frame lets the listeners' effects, such as a scene load, take place before
                // the screen is printed.
                Engine.Step();
                break;
            case "ball" when words.Length == 3 && first && second:
                // A press over the point (x, y), then a release, one frame each.
                Pointer pointer = Application.isMobilePlatform ? Touchscreen.current : Mouse.current;
                // Press and release raise any enabled action bound to this pointer's control;
                // PlayerControls binds Fire to both the mouse button and the primary touch.
                pointer.Press(new Vector2(x, y));
                Engine.Step();
                pointer.Release();
                Engine.Step();
                break;
            // A Slider is tried before a dropdown, so an object holding both is set as a slider.
            case "set" when words.Length == 3 && second && Shown<Slider>(words[1]) is Slider slider:
                slider.value = y;
                Engine.Step();
                break;
            case "set" when words.Length == 3 && second && Shown<TMP_Dropdown>(words[1]) is TMP_Dropdown dropdown:
                // The cast truncates toward zero: "set DropdownWithPlaceholder 2.7" chooses option
                // 2.
                dropdown.value = (int)y;
                Engine.Step();
                break;
            case "wait" when words.Length == 2 && first:
                // Steps until simulated time has advanced by x seconds; the 1e-4 margin absorbs
                // rounding in the sum of 0.02 s frames, so "wait 0.1" runs 5 frames, not 6, and a
                // zero or negative wait runs none.
                for (double end = Engine.time + x - 1e-4; Engine.time < end;)
                    Engine.Step();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine(Usage);
                // An unknown or malformed command prints the usage and no screen, and the loop
                // goes on.
                return true;
        }
        Print();
        // False once a script has called Application.Quit during the frames above.
        return !Application.quitRequested;
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse with a point whatever the machine's locale.
    /// </summary>
    private static bool Number(string word, out float value) =>
        float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    /// <summary>
    /// GameObject.Find sees only active objects, so a hidden button or slider cannot be clicked or
    /// set; the result is also null when the object lacks T.
    /// </summary>
    private static T Shown<T>(string name) where T : Component => GameObject.Find(name)?.GetComponent<T>();

    public static void Print()
    {
        Console.WriteLine($"=== scene {SceneManager.GetActiveScene().buildIndex}, {Engine.time:0.00} s ===");
        // Only the game scene has this ball, so the board is printed there alone.
        if (GameObject.Find("Ballx0y0") != null)
        {
            // Row y of the triangle holds the balls x = 0 .. 9 - y; o is free, @ is marked blue.
            for (int y = 9; y >= 0; y--)
                Console.WriteLine(y + " |" + string.Concat(Enumerable.Range(0, 10 - y).Select(x =>
                    Shown<BallController>("Ballx" + x + "y" + y).BlueBall.activeSelf ? " @" : " o")));
            Console.WriteLine("    0 1 2 3 4 5 6 7 8 9");
        }
        // PlayerChance 0, 1 or 2 picks the name shown for the turn; the round counts come from the
        // Scored integer of the two round animators.
        if (Shown<Animator>("Arrow") is Animator arrow)
            Console.WriteLine($"turn: {new[] { "nobody", "you", "CPU" }[arrow.GetInteger("PlayerChance")]}; rounds won: you " +
                $"{Shown<Animator>("YourRounds").GetInteger("Scored")}, CPU {Shown<Animator>("CPURounds").GetInteger("Scored")}");
        string buttons = "";
        // Objects come in the order the scene made them, and hidden ones, including children of
        // hidden panels, are left out.
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            if (o.GetComponent<Slider>() is Slider slider)
                Console.WriteLine($"{o.name}: {slider.value:0.##}");
            if (o.GetComponent<TMP_Dropdown>() is TMP_Dropdown dropdown)
                Console.WriteLine($"{o.name}: option {dropdown.value}");
            if (o.GetComponent<TMP_Text>() is TMP_Text text)
                Console.WriteLine($"{o.name}: {text.text.Replace("\n", " / ")}");
            // A line is printed only after its second point has been moved away from the origin.
            if (o.GetComponent<LineRenderer>() is LineRenderer line && !line.GetPosition(1).Equals(default(Vector3)))
                Console.WriteLine($"line {o.name}: {line.startColor}");
            if (o.GetComponent<ParticleSystem>() is ParticleSystem particles && particles.isPlaying)
                Console.WriteLine($"{o.name}: playing");
            // Any object turned away from a zero rotation is listed, such as a face.
            if (!o.transform.rotation.eulerAngles.Equals(default(Vector3)))
                Console.WriteLine($"{o.name} turned to {o.transform.rotation.eulerAngles}");
            if (o.GetComponent<Button>() != null)
                buttons += " [" + o.name + "]";
        }
        Console.WriteLine("buttons:" + buttons);
    }
}
