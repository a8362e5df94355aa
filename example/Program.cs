// The start: the host's part. It lays the scenes out, loads "Menu" and runs the player loop, with
// the user's input read a line at a time as the engine's UI delivers it:
//   Component.Method [numbers]   calls that public method on the scene's active component of that type
//   wait S                       runs S seconds of frames
//   axis NAME V                  holds an input axis (NAME may have spaces: axis Mouse Y -1)
//   key K                        presses a key
// After each line it prints the texts that changed on screen and what was logged. An argument
// sets the platform the game runs on (Android: the touch controls); at start it reads the
// store-receipt data, as the store's receipt validator does, and prints its sizes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing.Security;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0) Application.platform = Enum.Parse<RuntimePlatform>(args[0]);
        Console.WriteLine("Receipt data: Apple " + AppleTangle.Data().Length + " bytes, Google Play " + GooglePlayTangle.Data().Length + " bytes");
        Scenes.Register();
        Engine.Load("Menu");
        Engine.Frame();
        Report(new Dictionary<Text, string>(), "");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            var texts = Texts();
            string scene = Application.loadedLevelName;
            try { Do(words); }
            catch (Exception e) { Console.WriteLine("! " + (e.InnerException ?? e).Message); }
            Report(texts, scene);
        }
        Engine.Quit();
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void Do(string[] words)
    {
        switch (words[0])
        {
            case "wait": Engine.Run(Number(words[1])); return;
            case "axis": Input.SetAxis(string.Join(" ", words[1..^1]), Number(words[^1])); Engine.Frame(); return;
            case "key": Input.PressKey(Enum.Parse<KeyCode>(words[1])); Engine.Frame(); return;
        }
        string[] call = words[0].Split('.');
        if (call.Length != 2) throw new ArgumentException("not a command: " + words[0]);
        MonoBehaviour target = Engine.Find<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == call[0])
            ?? throw new ArgumentException("no active " + call[0] + " in the scene");
        float[] numbers = words.Skip(1).Select(Number).ToArray();
        MethodInfo method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == call[1]
            && m.GetParameters().Sum(p => p.ParameterType == typeof(Vector2) ? 2 : 1) == numbers.Length)
            ?? throw new ArgumentException("no public " + call[1] + " taking " + numbers.Length + " numbers");
        var args = new List<object>();
        int n = 0;
        foreach (ParameterInfo p in method.GetParameters())
            if (p.ParameterType == typeof(Vector2)) { args.Add(new Vector2(numbers[n], numbers[n + 1])); n += 2; }
            else args.Add(Convert.ChangeType(numbers[n++], p.ParameterType, CultureInfo.InvariantCulture));
        method.Invoke(target, args.ToArray());
        Engine.Frame();
    }

    static Dictionary<Text, string> Texts() => Engine.Find<Text>().ToDictionary(t => t, t => t.text);

    static void Report(Dictionary<Text, string> before, string scene)
    {
        if (Application.loadedLevelName != scene) Console.WriteLine("[scene " + Application.loadedLevelName + "]");
        foreach (var text in Texts())
            if (!before.TryGetValue(text.Key, out string was) || was != text.Value)
                if (text.Value != "" || was != null) Console.WriteLine("  " + text.Key.name + ": " + text.Value);
        foreach (string logged in Engine.Log) Console.WriteLine("  log: " + logged);
        Engine.Log.Clear();
    }
}
