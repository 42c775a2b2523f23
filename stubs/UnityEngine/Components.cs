// Stand-in for Unity: SpriteRenderer, Camera, TextMesh, the UI Text and InputField, PlayerPrefs, Application,
// the SceneManagement namespace and the cross-platform input manager of the standard assets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    // Placeholder art: no image; the sprite is a rectangle of lossyScale around the object's position.
    public sealed class SpriteRenderer : Component
    {
    }

    public sealed class Camera : Behaviour
    {
        // Half the height of the view.
        public float orthographicSize { get; set; } = 5f;

        // Width over height.
        public float aspect { get; set; } = 16f / 9f;

        // The first enabled camera on an active object of the scene.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in SceneRunner.objects)
                {
                    if (!go.destroyed && go.activeInHierarchy)
                    {
                        foreach (Component component in go.components)
                        {
                            if (component is Camera camera && camera.enabled)
                            {
                                return camera;
                            }
                        }
                    }
                }
                return null;
            }
        }
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    // Kept in a plain text file: one entry a line, "int" or "string", the key and the value, tab separated.
    public static class PlayerPrefs
    {
        private static string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TankGame", "PlayerPrefs.txt");
        private static Dictionary<string, object> entries;

        // Stand-in only: where the file lives. Setting it re-reads the file.
        public static string FilePath
        {
            get => filePath;
            set
            {
                filePath = value;
                entries = null;
            }
        }

        public static int GetInt(string key) => Entries.TryGetValue(key ?? "", out object v) && v is int i ? i : 0;

        public static string GetString(string key) => Entries.TryGetValue(key ?? "", out object v) && v is string s ? s : "";

        public static void SetInt(string key, int value)
        {
            Entries[key ?? ""] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            Entries[key ?? ""] = value ?? "";
            Save();
        }

        private static void Save()
        {
            var text = new StringBuilder();
            foreach (KeyValuePair<string, object> entry in Entries)
            {
                text.Append(entry.Value is int ? "int" : "string").Append('\t').Append(Escape(entry.Key)).Append('\t');
                text.Append(Escape(Convert.ToString(entry.Value, CultureInfo.InvariantCulture))).Append('\n');
            }
            string directory = Path.GetDirectoryName(Path.GetFullPath(filePath));
            Directory.CreateDirectory(directory);
            File.WriteAllText(filePath, text.ToString());
        }

        private static Dictionary<string, object> Entries
        {
            get
            {
                if (entries is null)
                {
                    entries = new Dictionary<string, object>();
                    if (File.Exists(filePath))
                    {
                        foreach (string line in File.ReadAllLines(filePath))
                        {
                            string[] parts = line.Split('\t');
                            if (parts.Length != 3)
                            {
                                continue;
                            }
                            string key = Unescape(parts[1]);
                            string value = Unescape(parts[2]);
                            if (parts[0] == "int" && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number))
                            {
                                entries[key] = number;
                            }
                            else if (parts[0] == "string")
                            {
                                entries[key] = value;
                            }
                        }
                    }
                }
                return entries;
            }
        }

        private static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        private static string Unescape(string s)
        {
            var result = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    i++;
                    result.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i] == 'r' ? '\r' : s[i]);
                }
                else
                {
                    result.Append(s[i]);
                }
            }
            return result.ToString();
        }
    }

    public static class Application
    {
        // There is one scene, number 0; loading it rebuilds it at the end of the step.
        public static int loadedLevel => 0;

        public static void LoadLevel(int index) => SceneRunner.RequestLoad();

        public static void OpenURL(string url) => Console.Out.WriteLine("OpenURL: " + url);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class InputField : Behaviour
    {
        private string value = "";

        public Text textComponent { get; set; }

        // Setting the text also shows it in textComponent.
        public string text
        {
            get => value;
            set
            {
                this.value = value ?? "";
                if (textComponent != null)
                {
                    textComponent.text = this.value;
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // Placeholder so that the namespace exists; the scripts import it but use nothing from it.
    public static class SceneManager
    {
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    // Axes and buttons set by the host (its joysticks and Fire button) and read by the scripts.
    public static class CrossPlatformInputManager
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly HashSet<string> held = new HashSet<string>();

        public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0f;

        public static void SetAxis(string name, float value) => axes[name] = value;

        public static bool GetButton(string name) => held.Contains(name);

        // The button is held from now on.
        public static void SetButtonDown(string name) => held.Add(name);

        public static void SetButtonUp(string name) => held.Remove(name);
    }
}
