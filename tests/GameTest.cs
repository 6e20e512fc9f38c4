using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh scene that the Player builds, the game's statics as a new start
/// finds them and empty PlayerPrefs in a file of its own; it plays through the Player's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    static readonly List<(FieldInfo field, object value)> initialStatics = typeof(MoneyNums).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null))).ToList();

    readonly string prefsFile = Path.Combine(Path.GetTempPath(), "casegame-test-" + Guid.NewGuid() + ".json");
    readonly TextWriter console = Console.Out;
    StringWriter output;
    Host host;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefsFile);
        Console.SetError(TextWriter.Null);
        Restart();
    }

    /// <summary>A new start of the game with the same PlayerPrefs file.</summary>
    protected void Restart()
    {
        foreach (var (field, value) in initialStatics) field.SetValue(null, value);
        output = new StringWriter();
        Console.SetOut(output);
        host = Host.Start(output);
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected string Play(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands) host.Execute(command);
        return output.ToString().Substring(from);
    }

    protected GameObject Obj(string name) => host.Scene.Objects[name];
    protected string TextOf(string name) => Obj(name).GetComponent<Text>().text;
    protected bool Active(string name) => Obj(name).activeInHierarchy;
    protected int Children(string name) => Obj(name).transform.childCount;

    protected string[] InventoryItems() => Obj("InventoryContent").transform.Cast<Transform>()
        .Select(t => t.GetComponent<SellGame>()).Select(s => s.ItemName + ";" + s.Price).ToArray();

    /// <summary>The reel tile that crosses world x = 0, where the reel's pointer is.</summary>
    protected GameObject TileAtPointer(string scrollPanel) => Obj(scrollPanel).transform.Cast<Transform>()
        .Select(t => t.gameObject).Single(g => Math.Abs(g.transform.position.x) <= g.GetComponent<BoxCollider2D>().size.x / 2);

    /// <summary>A first start in English with the C key's test money: 50000010.</summary>
    protected void StartRich() => Play("Canvas SelectEnglish", "key C");

    /// <summary>Adds test items with the F key (HP Spectre 13;89990) while the inventory is open.</summary>
    protected void AddTestItems(int count)
    {
        Play("Menu OpenInventory");
        for (int i = 0; i < count; i++) Play("key F");
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefsFile);
    }
}
