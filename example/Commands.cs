/*
 * Parses one typed line into a command and drives the game with it: it sets
 * CrossPlatformInputManager axes and the Fire button, writes into the name field, calls a script
 * method on a named object by reflection, advances the scene through SceneRunner.Run, or prints
 * on-screen text and sprites. Objects are looked up by exact name among SceneRunner.Objects, and
 * only active ones count. A line that matches no case, or whose arguments fail their checks,
 * prints the help line instead. Program.Main calls Execute once per input line until it returns
 * false.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// The typed commands: each one types, presses a button, moves a stick, lets the game run or
/// prints the screen as text.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Printed by the default case, which catches both unknown words and known words with bad
    /// arguments.
    /// </summary>
    const string Help = "commands: type [TEXT] | click OBJECT METHOD | move X Y | aim X Y | fire on|off | wait SECONDS | show | quit";

    /// <summary>
    /// Runs one command line and writes its answer, if any, to output. Returns false on quit.
    /// </summary>
    public static bool Execute(string line, TextWriter output)
    {
        string text = line.Trim();
        // A blank or whitespace-only line does nothing and keeps the input loop running.
        if (text.Length == 0)
        {
            return true;
        }
        // A null separator array splits on any whitespace, and RemoveEmptyEntries drops the gaps,
        // so "move  1   0" still gives three words.
        string[] words = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        float x, y;
        // The when guards check the word count and parse x and y before a case is taken, so "move
        // 1" or "fire maybe" falls through to default.
        switch (words[0])
        {
            case "quit":
                return false;
            case "type":
                // Dropping the first four characters removes the "type" keyword but keeps spaces
                // inside the rest, so "type  Ann Lee" gives "Ann Lee" and a bare "type" gives an
                // empty name.
                TypeName(text.Substring(4).Trim(), output);
                break;
            case "click" when words.Length == 3:
                Click(words[1], words[2], output);
                break;
            case "move" when words.Length == 3 && ParseAxis(words[1], out x) && ParseAxis(words[2], out y):
                // The axes keep these values until the next move, so the tank keeps going while
                // the scene runs.
                CrossPlatformInputManager.SetAxis("Horizontal", x);
                CrossPlatformInputManager.SetAxis("Vertical", y);
                break;
            case "aim" when words.Length == 3 && ParseAxis(words[1], out x) && ParseAxis(words[2], out y):
                CrossPlatformInputManager.SetAxis("Hor", x);
                CrossPlatformInputManager.SetAxis("Ver", y);
                break;
            case "fire" when words.Length == 2 && words[1] == "on":
                CrossPlatformInputManager.SetButtonDown("Fire");
                break;
            case "fire" when words.Length == 2 && words[1] == "off":
                CrossPlatformInputManager.SetButtonUp("Fire");
                break;
            // The invariant culture makes "0.5" parse with a dot on any locale; negative times are
            // rejected and print help.
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && x >= 0f:
                SceneRunner.Run(x);
                break;
            case "show" when words.Length == 1:
                Show(output);
                break;
            default:
                output.WriteLine(Help);
                break;
        }
        return true;
    }

    /// <summary>
    /// Returns false when the word is not a number; otherwise it clamps to the stick range, so
    /// "2.5" becomes 1 and "-3" becomes -1.
    /// </summary>
    static bool ParseAxis(string word, out float value)
    {
        if (!float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
        {
            return false;
        }
        value = Mathf.Clamp(value, -1f, 1f);
        return true;
    }

    /// <summary>
    /// Returns the first match in SceneRunner.Objects order. Inactive objects, such as a hidden
    /// menu, are never found and are reported as "no active object".
    /// </summary>
    static GameObject FindActive(string name)
    {
        foreach (GameObject obj in SceneRunner.Objects)
        {
            if (obj.activeInHierarchy && obj.name == name)
            {
                return obj;
            }
        }
        return null;
    }

    static void TypeName(string name, TextWriter output)
    {
        GameObject input = FindActive("InputName");
        if (input == null)
        {
            output.WriteLine("no active object InputName");
            return;
        }
        // The InputField component is expected on InputName, as Scene.Build adds it.
        input.GetComponent<InputField>().text = name;
    }

    /// <summary>
    /// Calls a public method without parameters on a script of the object, as Unity's Button
    /// does. An exception in the method is reported, as Unity logs it and goes on.
    /// </summary>
    static void Click(string objectName, string methodName, TextWriter output)
    {
        GameObject target = FindActive(objectName);
        if (target == null)
        {
            output.WriteLine("no active object " + objectName);
            return;
        }
        // Scripts are tried in GetComponents order, and only the first one with a matching method
        // is called.
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
        {
            // Type.EmptyTypes picks only the overload without parameters, so a method that takes
            // arguments reads as missing.
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
            if (method != null)
            {
                try
                {
                    method.Invoke(script, null);
                }
                catch (TargetInvocationException e)
                {
                    // Invoke wraps the method's own exception, so the inner one is the one
                    // reported.
                    output.WriteLine(objectName + "." + methodName + " failed: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
                }
                return;
            }
        }
        output.WriteLine("no method " + methodName + " on " + objectName);
    }

    /// <summary>
    /// Prints each active Text, and each TextMesh in the main camera's view; then each sprite in
    /// that view.
    /// </summary>
    static void Show(TextWriter output)
    {
        // Two passes print every text line before any sprite line. A UI Text must be enabled,
        // while a TextMesh must be in the camera's view.
        foreach (GameObject obj in SceneRunner.Objects)
        {
            if (!obj.activeInHierarchy)
            {
                continue;
            }
            Text text = obj.GetComponent<Text>();
            if (text != null && text.enabled)
            {
                output.WriteLine(obj.name + ": " + text.text);
            }
            TextMesh mesh = obj.GetComponent<TextMesh>();
            if (mesh != null && InView(obj))
            {
                output.WriteLine(obj.name + ": " + mesh.text);
            }
        }
        foreach (GameObject obj in SceneRunner.Objects)
        {
            if (obj.activeInHierarchy && obj.GetComponent<SpriteRenderer>() != null && InView(obj))
            {
                Vector3 position = obj.transform.position;
                Vector3 scale = obj.transform.lossyScale;
                // One decimal place with a dot, so a position of (12.34, 5) prints as "(12.3,
                // 5.0)".
                output.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} at ({1:0.0}, {2:0.0}) scale ({3:0.0}, {4:0.0})",
                    obj.name, position.x, position.y, scale.x, scale.y));
            }
        }
    }

    /// <summary>
    /// Treats the main camera as orthographic: the view is 2·orthographicSize tall and aspect times
    /// that wide, widened by half the object's scale, and z is ignored. For example, with size 15
    /// and aspect 16/9 the half-width is 26.67, so a scale-1 object 27 units to the side is still
    /// in view, since 27 ≤ 27.17. Without a main camera nothing is in view.
    /// </summary>
    static bool InView(GameObject obj)
    {
        Camera camera = Camera.main;
        if (camera == null)
        {
            return false;
        }
        Vector3 offset = obj.transform.position - camera.transform.position;
        Vector3 scale = obj.transform.lossyScale;
        return Mathf.Abs(offset.x) <= camera.orthographicSize * camera.aspect + Mathf.Abs(scale.x) / 2f
            && Mathf.Abs(offset.y) <= camera.orthographicSize + Mathf.Abs(scale.y) / 2f;
    }
}
