using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A run of the example as a player makes it: PlayerPrefs written before the start, then the
/// example's own commands, with what it prints kept in Out.
/// </summary>
public sealed class Play : IDisposable
{
    // The engine keeps statics between scenes, as the game's scripts do; each run starts them anew.
    static readonly (FieldInfo field, object value)[] statics = typeof(GamePlay).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsInitOnly && !f.IsLiteral)
        .Select(f => (f, f.GetValue(null))).ToArray();

    public readonly string file = Path.GetTempFileName();
    public readonly StringWriter Out = new StringWriter();

    /// <param name="prefs">lines of the PlayerPrefs file, "type key value"</param>
    public Play(params string[] prefs)
    {
        foreach ((FieldInfo field, object value) in statics) field.SetValue(null, value);
        File.WriteAllLines(file, prefs);
        Console.SetOut(Out);
        Program.Boot(file);
        Run("frames 60");
    }

    public void Run(string command)
    {
        Program.Run(command);
    }

    public Drawn Find(string name)
    {
        return GUI.screen.FirstOrDefault(d => d.text == name || d.style == name);
    }

    /// <summary> Clicks a point of that button that no button drawn before it covers, and runs the
    /// frame.
    /// </summary>
    public void Click(string name)
    {
        Drawn button = Find(name);
        Assert.True(button != null && button.kind == "button", name + " is not on the screen");
        Rect r = button.rect;
        var covered = GUI.screen.TakeWhile(d => d != button).Where(d => d.kind == "button").Select(d => d.rect).ToArray();
        var point = Enumerable.Range(1, 9).SelectMany(i => Enumerable.Range(1, 9).Select(j => (x: r.x + r.width * i / 10, y: r.y + r.height * j / 10)))
            .First(p => !covered.Any(c => p.x >= c.x && p.x < c.x + c.width && p.y >= c.y && p.y < c.y + c.height));
        Run($"click {point.x} {point.y}");
    }

    /// <summary> From the menu: Play, the level's button, then its play button; the level is loaded.
    /// </summary>
    public void StartLevel(int level)
    {
        Click("style 1");
        Run("frames 60");
        Click("style " + (21 + level));
        Run("frames 60");
        Click("style 27");
        Run("frames 1");
    }

    /// <summary> Puts the rocket on the attacking helicopter and runs a frame.
    /// </summary>
    public void Rocket()
    {
        Vector3 p = Engine.Find("Apache").transform.position;
        Run(FormattableString.Invariant($"move Rocket {p.x} {p.y} {p.z}"));
        Run("frames 1");
    }

    public T Get<T>(string name) where T : Component
    {
        return Engine.Find(name).GetComponent<T>();
    }

    public void Dispose()
    {
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        File.Delete(file);
    }
}
