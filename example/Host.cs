using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine player's part: turns typed lines into input and frames, and prints the scene.
/// </summary>
public static class Host
{
    public static void Run(string line)
    {
        var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return;
        try
        {
            switch (a[0])
            {
                case "frames": Frames(Int(a[1])); break;
                case "press": Hold(Key(a[1]), 1); break;
                case "hold": Hold(Key(a[1]), Int(a[2])); break;
                case "down": Input.SetKey(Key(a[1]), true); break;
                case "up": Input.SetKey(Key(a[1]), false); break;
                case "mouse":
                    Input.mouseX = Float(a[1]);
                    Frames(Int(a[2]));
                    Input.mouseX = 0;
                    break;
                case "tap":
                    Input.Click(Camera.main.WorldToScreenPoint(Named(a[1]).transform.position));
                    Frames(1);
                    break;
                case "click":
                    var target = Named(a[1]).GetComponents<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(a[2]) != null);
                    if (target == null) throw new ArgumentException($"{a[1]} has no method {a[2]}");
                    target.GetType().GetMethod(a[2]).Invoke(target, null);
                    Frames(1);
                    break;
                case "goto": GameObject.FindWithTag("Player").transform.position = new Vector3(Float(a[1]), Float(a[2]), Float(a[3])); break;
                case "load": Engine.LoadScene(Scene(a[1])); break;
                case "show": Show(); break;
                default: Console.WriteLine($"unknown command: {line}"); break;
            }
        }
        catch (IndexOutOfRangeException) { Console.WriteLine($"missing argument: {line}"); }
        catch (FormatException) { Console.WriteLine($"bad number: {line}"); }
        catch (ArgumentException e) { Console.WriteLine(e.Message); }
        catch (NullReferenceException) { Console.WriteLine($"not in this scene: {line}"); }
        catch (TargetInvocationException e) { Console.WriteLine($"{e.InnerException.GetType().Name}: {e.InnerException.Message} ({a[2]})"); }
    }

    static void Frames(int n)
    {
        for (int i = 0; i < n && !Application.quitRequested; i++) Engine.Frame();
    }

    static void Hold(KeyCode key, int n)
    {
        Input.SetKey(key, true);
        Frames(n);
        Input.SetKey(key, false);
    }

    static int Int(string s) => int.Parse(s, CultureInfo.InvariantCulture);
    static float Float(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    static KeyCode Key(string s) => Enum.TryParse(s, out KeyCode k) && Enum.IsDefined(k) ? k : throw new ArgumentException($"no key {s}");
    static string Scene(string s) => Engine.scenes.ContainsKey(s) ? s : throw new ArgumentException($"no scene {s}");
    static GameObject Named(string name) => Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException($"no object {name}");

    /// <summary>The scene, then one line per object: name, tag, position, heading, active or not, and its components' plain values.</summary>
    static void Show()
    {
        Console.WriteLine($"scene {Engine.sceneName}, {Application.targetFrameRate} fps, time {Time.time:F2}");
        foreach (var go in Engine.Objects)
        {
            var f = go.transform.rotation * Vector3.forward;
            var parts = go.GetComponents<Component>().Where(c => !(c is Transform)).Select(Describe);
            Console.WriteLine($"  {go.name} [{go.tag}] {go.transform.position} heading {Math.Atan2(f.x, f.z) * 180 / Math.PI:F0} {(go.activeSelf ? "active" : "inactive")}: {string.Join("; ", parts)}");
        }
    }

    static string Describe(Component c)
    {
        var s = c.GetType().Name;
        for (var t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly | (t.Assembly == typeof(Component).Assembly ? 0 : BindingFlags.NonPublic);
            foreach (var m in t.GetMembers(flags))
            {
                var value = m is FieldInfo fi && !fi.Name.StartsWith("<") ? fi.GetValue(c) : m is PropertyInfo p && p.GetIndexParameters().Length == 0 && p.GetMethod?.IsPublic == true ? p.GetValue(c) : null;
                var plain = value switch
                {
                    string or bool or int or float or byte or Enum or Vector3 => Convert.ToString(value, CultureInfo.InvariantCulture),
                    int[] list => "[" + string.Join(",", list) + "]",
                    System.Collections.Generic.Dictionary<string, bool> bools => string.Join(",", bools.Select(kv => kv.Key + ":" + kv.Value)),
                    _ => null,
                };
                if (plain != null) s += $" {m.Name}={plain}";
            }
        }
        return s;
    }
}
