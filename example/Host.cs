// The engine's part for the console: loads the scene "Shop" (built by ShopScene), runs frames
// and hands the player's commands to the scripts. One command a line on standard input:
//   tap <path> <method> [arg]   calls that public method on the object's components, as a button's click does
//   wait <seconds>              runs frames
//   print [path]                prints the active objects under path with what they show
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    static Host()
    {
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += scene =>
        {
            Console.WriteLine("scene: " + scene.name);
            if (scene.name == "Shop") ShopScene.Build();
        };
    }

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>Loads the shop scene and runs its first frame.</summary>
    public static void Start()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Shop");
        PlayerLoop.RunFrame();
    }

    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case "tap": tap(words[1], words[2], words.ElementAtOrDefault(3)); break;
                case "wait":
                    for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60); i > 1; i--) PlayerLoop.RunFrame();
                    break;
                case "print": print(Find(words.ElementAtOrDefault(1) ?? ""), ""); break;
                case null: return;
                default: Console.WriteLine("commands: tap <path> <method> [arg], wait <seconds>, print [path]"); return;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
        }
        PlayerLoop.RunFrame();
    }

    /// <summary>A path of object names from a root of the scene; inactive objects are found too.
    /// An empty path stands for the whole scene.</summary>
    public static Transform Find(string path)
    {
        if (path.Length == 0) return null;
        string[] parts = path.Split('/', 2);
        var root = UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects().FirstOrDefault(g => g.name == parts[0]);
        var found = parts.Length == 1 || root == null ? root?.transform : root.transform.Find(parts[1]);
        return found ?? throw new ArgumentException("no object " + path);
    }

    static void tap(string path, string method, string arg)
    {
        var target = Find(path);
        bool called = false;
        foreach (var c in target.gameObject.GetComponents<Component>())
        {
            var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
            if (m == null) continue;
            m.Invoke(c, m.GetParameters().Select((p, i) => i == 0 && arg != null
                ? (p.ParameterType == typeof(Transform) ? Find(arg) : Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture))
                : p.HasDefaultValue ? p.DefaultValue : null).ToArray());
            called = true;
        }
        if (!called) Console.WriteLine($"no method {method} on {path}");
    }

    static void print(Transform t, string indent)
    {
        if (t == null)
        {
            foreach (var g in UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects()) print(g.transform, indent);
            return;
        }
        if (!t.gameObject.activeSelf) return;
        var line = new StringBuilder(indent + t.name);
        foreach (var c in t.gameObject.GetComponents<Component>())
            line.Append(c switch
            {
                Text text => $" \"{text.text}\"",
                Image image => image.enabled ? $" [image{(image.sprite != null ? " " + image.sprite.name : "")}{(image.fillAmount < 1 ? $" fill {image.fillAmount}" : "")}]" : " [image hidden]",
                Button button => button.interactable ? " [button]" : " [button off]",
                ScrollRect scroll => $" [scroll content at {scroll.content.localPosition.x}]",
                ParticleSystem particles => particles.isPlaying ? " [particles on]" : " [particles off]",
                TrailRenderer trail => $" [trail {trail.positionCount}]",
                Rigidbody2D body => $" [{body.bodyType} at {(Vector2)t.position}]",
                SkeletonGraphic skeleton => skeleton.AnimationState.tracks.TryGetValue(0, out var track) ? $" [animation {track.Animation.name}]" : "",
                iTween => " [shaking]",
                _ => ""
            });
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++) print(t.GetChild(i), indent + "  ");
    }
}
