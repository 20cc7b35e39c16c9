using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test's scene, as Unity would load it: fresh PlayerPrefs, no objects left from the test before,
/// and what the scripts log.
/// </summary>
public sealed class Scene : IDisposable
{
    private readonly StringWriter log = new StringWriter();

    public Scene()
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(TextWriter.Synchronized(log));
    }

    public string Log => log.ToString();

    public int Count(string text)
    {
        return Regex.Matches(Log, Regex.Escape(text)).Count;
    }

    public static T Add<T>() where T : Component
    {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    public void Dispose()
    {
        while (UnityEngine.Object.FindObjectOfType<Component>() is Component component)
        {
            UnityEngine.Object.Destroy(component.gameObject);
        }
    }
}
