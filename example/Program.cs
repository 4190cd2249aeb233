// Plays Unity's part for the scripts: builds the scene, runs its frames and hands on the player's input,
// a line at a time from standard input; at the end it quits, and PlayerPrefs are saved as Unity does.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

World.Build();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    try
    {
        Play(words);
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + (e.InnerException ?? e).Message);
    }
    Console.WriteLine(Screen());
}
Application.Quit();

static GameObject Find(string name) => PlayerLoop.Find(name) ?? throw new ArgumentException("no object named " + name);

static void Play(string[] words)
{
    switch (words[0])
    {
        case "wait": PlayerLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
        case "tap": PlayerLoop.Tap(Find(words[1])); PlayerLoop.Run(Time.deltaTime); break;
        case "look": Find("enemy").GetComponent<Renderer>().isVisible = words[1] == "on"; break;
        case "press": Press(Find(words[1]), words[2], words.Skip(3).ToArray()); PlayerLoop.Run(Time.deltaTime); break;
        default: throw new ArgumentException("unknown command " + words[0]);
    }
}

// A UI button's OnClick: a public method of the object or of a component on it.
static void Press(GameObject target, string method, string[] args)
{
    foreach (object o in new object[] { target }.Concat(target.GetComponents<Component>()))
    {
        MethodInfo m = o.GetType().GetMethod(method);
        if (m == null) continue;
        m.Invoke(o, m.GetParameters().Select((p, i) => i >= args.Length ? p.DefaultValue
            : p.ParameterType == typeof(GameObject) ? Find(args[i]) : Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
        return;
    }
    throw new ArgumentException("no method " + method + " on " + target.name);
}

static string Screen()
{
    int placed = UnityEngine.Object.FindObjectsOfType<item>().Count(i => i.transform.parent == null);
    string showing = string.Join(" ", new[] { "Store", "LevelComepete", "enemy" }.Where(n => Find(n).activeInHierarchy));
    return $"level {PlayerPrefs.GetInt("level")} | coins {Constants.Coins} | health {Find("player").GetComponent<HDK_PlayerHealth>().health}"
        + $" | chest {Find("chestInfo").GetComponent<Text>().text} | items placed {placed} | showing: {showing}";
}
