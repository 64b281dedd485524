using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// The scenes share the engine's one loaded scene and the game's static scores.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the start's scenes through its typed commands, as a person would, and reads the screen.
/// </summary>
public abstract class HostTests : IDisposable
{
    protected readonly StringWriter Output = new StringWriter();

    protected HostTests()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        Console.SetOut(Output);
        UnityEngine.Random.InitState(1);
    }

    public void Dispose() => File.Delete(PlayerPrefs.path);

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    protected static string Text(string name) => Get<TMP_Text>(name).text;

    protected static bool Blue(int x, int y) => Get<BallController>("Ballx" + x + "y" + y).BlueBall.activeSelf;

    /// <summary>The turn arrow: 1 you, 2 the CPU, 0 nobody.</summary>
    protected static int Turn => Get<Animator>("Arrow").GetInteger("PlayerChance");

    protected static int RoundsWon(string name) => Get<Animator>(name).GetInteger("Scored");

    /// <summary>Plays one round, taking the first free ball on each of your turns; force runs after every command or frame.</summary>
    protected static void PlayRound(Action force)
    {
        for (int frame = 0; frame < 100000 && !Shown("Next") && !Shown("GameOver"); frame++)
        {
            var free = Enumerable.Range(0, 10).SelectMany(x => Enumerable.Range(0, 10 - x).Select(y => (x, y))).Where(b => !Blue(b.x, b.y));
            if (Turn == 1 && free.Any())
                Program.Run($"ball {free.First().x} {free.First().y}");
            else
                Engine.Step();
            force();
        }
    }
}
