/*
 * Runs the game from text commands: Main registers and loads the scene, then hands each trimmed
 * input line to Command. Command runs the pending Starts, then advances time, prints the object
 * tree, sends pointer events or calls a named method on a named object.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The host: loads the scene, then reads one command a line from standard input and runs frames
/// only on "wait". The end of input, or Application.Quit, ends it.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameScene.Register();
        Engine.Load(GameScene.Name);
        string line;
        // quitRequested is checked before each read, so no line is read after a quit.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Command(line.Trim());
        }
    }

    public static void Command(string line)
    {
        // At most three words; the third keeps the rest of the line, e.g. "Shop Buy two packs"
        // gives "Shop", "Buy" and "two packs".
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        // Input reaches the scripts after the Starts still due, as in the engine's next frame.
        Engine.StartPending();
        if (words[0] == "wait" && words.Length == 2)
        {
            // e.g. "wait 1.5" runs 1.5 seconds; the invariant culture keeps the dot as the decimal
            // sign.
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        }
        else if (words[0] == "show")
        {
            foreach (GameObject root in Engine.Roots.ToArray())
            {
                Show(root, "");
            }
        }
        else if ((words[0] == "press" || words[0] == "release") && words.Length == 2)
        {
            GameObject target = GameObject.Find(words[1]);
            if (target == null)
            {
                Console.WriteLine("no active object " + words[1]);
                return;
            }
            // The Where filters on the command word, so press calls only pointer-down handlers and
            // release only pointer-up ones, each with a fresh event.
            foreach (IPointerDownHandler h in target.GetComponents<IPointerDownHandler>().Where(h => words[0] == "press"))
            {
                h.OnPointerDown(new PointerEventData());
            }
            foreach (IPointerUpHandler h in target.GetComponents<IPointerUpHandler>().Where(h => words[0] == "release"))
            {
                h.OnPointerUp(new PointerEventData());
            }
        }
        else if (words.Length >= 2)
        {
            // Any other line of two or more words is a call: object, method and an optional
            // argument.
            Click(words[0], words[1], words.Length == 3 ? words[2] : null);
        }
        else
        {
            Console.WriteLine("unknown command: " + line);
        }
    }

    // One button call, as an onClick entry makes it: a public method of the object or of one of
    // its components, with at most one int, float, bool or string.
    static void Click(string name, string method, string arg)
    {
        GameObject target = GameObject.Find(name);
        if (target == null)
        {
            Console.WriteLine("no active object " + name);
            return;
        }
        Type[] allowed = { typeof(int), typeof(float), typeof(bool), typeof(string) };
        // The object itself is tried first, then its components in order; only the first owner
        // with a matching method is called.
        foreach (object owner in new object[] { target }.Concat(target.GetComponents<Component>()))
        {
            MethodInfo m = owner.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(x => x.Name == method
                && x.GetParameters().Length == (arg == null ? 0 : 1) && x.GetParameters().All(p => allowed.Contains(p.ParameterType)));
            if (m == null)
            {
                continue;
            }
            // e.g. arg "3" for an int parameter becomes 3; a string parameter gets the text as it
            // is.
            object[] args = arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            object result = m.Invoke(owner, args);
            if (result is IEnumerator routine)
            {
                ((MonoBehaviour)owner).StartCoroutine(routine);
            }
            return;
        }
        Console.WriteLine("no method " + method + " on " + name);
    }

    static void Show(GameObject go, string indent)
    {
        // One line per object, indented two spaces a level, with each Text in quotes, each
        // button's state, each animator's state and a note per disabled sprite, e.g. Label "12".
        string line = indent + go.name;
        if (!go.activeSelf)
        {
            Console.WriteLine(line + " (inactive)");
            return;
        }
        foreach (Text t in go.GetComponents<Text>())
        {
            line += " \"" + t.text + "\"";
        }
        foreach (Button b in go.GetComponents<Button>())
        {
            line += b.interactable ? " [interactable]" : " [not interactable]";
        }
        foreach (Animator a in go.GetComponents<Animator>().Where(a => a.state != null))
        {
            line += " <" + a.state + ">";
        }
        foreach (SpriteRenderer s in go.GetComponents<SpriteRenderer>().Where(s => !s.enabled))
        {
            line += " (sprite hidden)";
        }
        Console.WriteLine(line);
        for (int i = 0; i < go.transform.childCount; i++)
        {
            Show(go.transform.GetChild(i).gameObject, indent + "  ");
        }
    }
}
