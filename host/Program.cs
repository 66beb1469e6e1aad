/*
 * The start: does the engine's part. Builds the scenes, starts at the loading scene, then reads
 * commands from standard input, one a line, and after each prints what changed on screen.
 *   wait N                  runs N frames, at 60 a second
 *   Target.member [args]    Target is an object's name or a script's class name: a method is
 *                           called with the args, a field or property is set to them, or printed
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

Dictionary<object, (string path, string value)> last = new Dictionary<object, (string, string)>();
int scene = -1;
Scenes.Start();
PrintChanges();
string line;
while ((line = Console.ReadLine()) != null)
{
    try
    {
        Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
    }
    catch (Exception e)
    {
        Console.WriteLine("can't: " + ((e as TargetInvocationException)?.InnerException ?? e).Message);
    }
    PrintChanges();
}

void Run(string[] words)
{
    if (words.Length == 0)
    {
        return;
    }
    if (words[0] == "wait")
    {
        for (int i = 0; i < int.Parse(words[1]); i++)
        {
            Engine.Frame();
            Thread.Sleep(16);
        }
        return;
    }
    int dot = words[0].LastIndexOf('.');
    string target = words[0].Substring(0, Math.Max(dot, 0));
    string member = words[0].Substring(dot + 1);
    string[] args = words.Skip(1).ToArray();
    Type type = typeof(MainScript).Assembly.GetType(target);
    object obj = type != null ? Scenes.Objects().Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null) : Scenes.Find(target);
    type = type ?? obj?.GetType() ?? throw new Exception("no object or script named " + target);
    MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == member && m.GetParameters().Length == args.Length);
    FieldInfo field = type.GetField(member);
    PropertyInfo property = type.GetProperty(member);
    if (method != null)
    {
        method.Invoke(obj, method.GetParameters().Select((p, i) => Parse(args[i], p.ParameterType)).ToArray());
    }
    else if (field == null && property == null)
    {
        throw new Exception(type.Name + " has no " + member + " taking " + args.Length + " values");
    }
    else if (args.Length > 0)
    {
        field?.SetValue(obj, Parse(args[0], field.FieldType));
        property?.SetValue(obj, Parse(args[0], property.PropertyType));
    }
    else
    {
        Console.WriteLine(words[0] + " = " + (field != null ? field.GetValue(obj) : property.GetValue(obj)));
    }
}

object Parse(string text, Type type)
{
    if (type == typeof(Vector3))
    {
        float[] v = text.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
        return new Vector3(v[0], v[1], v[2]);
    }
    return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
}

// Objects shown, hidden, new or gone, scales, and the texts and slider values in sight that differ
// from the last print or have come into sight; a new scene is only named.
void PrintChanges()
{
    Dictionary<object, (string path, string value)> now = new Dictionary<object, (string, string)>();
    foreach (GameObject g in Scenes.Objects())
    {
        string path = g.name;
        for (Transform p = g.transform.parent; p != null; p = p.parent)
        {
            path = p.gameObject.name + "/" + path;
        }
        now[g] = (path, g.activeSelf ? "shown" : "hidden");
        now[g.transform] = (path + " scale", g.transform.localScale.ToString());
        if (g.GetComponent<Text>() is Text t)
        {
            now[t] = (path, g.activeInHierarchy ? "\"" + t.text + "\"" : null);
        }
        if (g.GetComponent<Slider>() is Slider s)
        {
            now[s] = (path, g.activeInHierarchy ? s.value.ToString("0.###") : null);
        }
    }
    if (scene != Engine.scene)
    {
        scene = Engine.scene;
        Console.WriteLine("scene " + scene + ": " + string.Join(", ", Engine.roots.Select(r => r.name)));
    }
    else
    {
        foreach (var (key, (path, value)) in now)
        {
            if (last.TryGetValue(key, out var old) ? old.value != value && value != null : key is GameObject)
            {
                Console.WriteLine(path + ": " + value);
            }
        }
        foreach (var (key, (path, value)) in last.Where(e => e.Key is GameObject && !now.ContainsKey(e.Key)))
        {
            Console.WriteLine(path + ": gone");
        }
    }
    last = now;
}
