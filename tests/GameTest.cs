using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game from the menu as the example does, with the scripts' static fields as
/// they are before the first scene, and drives it with the example's commands.
/// </summary>
public abstract class GameTest
{
    private static readonly (FieldInfo field, object value)[] statics = typeof(SceneTransition).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null))).ToArray();

    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        foreach (var (field, value) in statics) field.SetValue(null, value);
        Engine.Reset();
        Console.SetError(log);
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Host.Start();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Host.Command(command);
    }

    /// <summary>
    /// Loads a scene and waits for its fade-out, a second in which the player's grace also runs.
    /// </summary>
    protected static void Load(int index)
    {
        SceneManager.LoadScene(index);
        Engine.Frame();
        Do("wait 1");
    }

    protected static T Find<T>(string name) where T : Component => Host.Named<T>(name, true);
    protected static GameObject Object(string name) => Find<Transform>(name).gameObject;
    protected static PlayerValues Player => GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerValues>();
    protected static Vector3 PlayerAt => GameObject.FindGameObjectWithTag("Player").transform.position;
    protected static int Scene => SceneManager.GetActiveScene().buildIndex;
    protected static int Played(string name) => AudioSource.played.Count(a => a.name == name);
}
