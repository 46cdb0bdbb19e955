// The start: plays Unity's part for the game's scripts. It loads a scene, then reads commands,
// one a line, runs the frames and delivers the input.
//   dotnet run --project example -- [menu|race] [--platform Android|Other]
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// The assembly that holds the game's scripts. Call looks up the class a "call" command names
    /// in it, and Show scans its types for screens.
    /// </summary>
    static readonly Assembly game = typeof(DalneroClass_PlayMenu).Assembly;

    public static int Main(string[] args)
    {
        // Any value after --platform other than "Android" selects LinuxPlayer, so "--platform
        // Other" gives LinuxPlayer. With no --platform flag the platform stays Android.
        int platform = Array.IndexOf(args, "--platform");
        Application.platform = platform >= 0 && args[platform + 1] != "Android" ? RuntimePlatform.LinuxPlayer : RuntimePlatform.Android;
        // The first word that is "menu" or "race" picks the scene to load; with neither, the menu
        // scene is loaded.
        string scene = args.FirstOrDefault(a => a == "menu" || a == "race") ?? "menu";
        // The preferences file is set before any scene script runs, because DalneroClass_GameData_
        // reads all its values from PlayerPrefs in its static constructor on first use.
        PlayerPrefs.UseFile("PlayerPrefs.txt");
        // Register must come before LoadScene, since it fills Host.Scenes with the builders that
        // LoadScene looks up by name.
        Scenes.Register();
        Host.LoadScene(scene);
        Console.WriteLine("Scene " + scene + " loaded on " + Application.platform);
        // Unity starts the scene's scripts in its first frame, before any input can reach them.
        Host.Frame();

        string line;
        // Input ends on a "quit" line, at the end of standard input, or as soon as a script asks
        // the host to quit.
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // Runs of spaces count as one separator, and blank lines are skipped without running a
            // frame.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "quit") break;
            // A failing command is printed with its exception and the loop goes on. Because the
            // exception leaves Run before its Host.Frame, no frame follows a failed command.
            try
            {
                Run(words);
                // Echoes the command with the game clock after it ran, always with two decimals
                // and a point, e.g. "[3.50s] wait 1".
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0:F2}s] {1}", Time.time, line));
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in '" + line + "': " + e);
            }
        }
        return 0;
    }

    static void Run(string[] w)
    {
        // frames and wait run their own frames; key, axis, button and tilt only set input state
        // for later frames; show only prints. These return at once. The commands that reach an
        // object directly break out instead, so the frame below runs.
        switch (w[0])
        {
            case "frames": Host.Frames(int.Parse(w[1])); return;
            case "wait": Host.Wait(Number(w[1])); return;
            case "key": Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); return;
            case "axis": Host.SetAxis(w[1], Number(w[2])); return;
            case "button": Host.SetButton(w[1], w[2] == "1"); return;
            case "tilt": Host.AccelerationX = Number(w[1]); return;
            case "show": Show(); return;
            case "click": UICamera.Click(Find(w[1])); break;
            case "press": UICamera.Press(Find(w[1]), true); break;
            case "release": UICamera.Press(Find(w[1]), false); break;
            case "drag": UICamera.Drag(Find(w[1]), new Vector2(Number(w[2]), 0)); break;
            // The three numbers become the Collision's vector, e.g. "collide moto1 0 0 5" sends
            // (0, 0, 5) to every component of moto1.
            case "collide": Find(w[1]).SendMessage("OnCollisionEnter", new Collision(new Vector3(Number(w[2]), Number(w[3]), Number(w[4])))); break;
            case "call": Call(w); break;
            default: throw new ArgumentException("unknown command " + w[0]);
        }
        // Input and inspector-wired calls happen within a frame; its destroys and starts follow.
        Host.Frame();
    }

    // What a button wired in the inspector does: a method of the scene's component of that type,
    // or a public static method of the class; the form with as many parameters as words given is
    // preferred, and parameters not given take their default or null.
    static void Call(string[] w)
    {
        // Word 1 is the class name as the assembly knows it, word 2 the method, and any further
        // words are arguments.
        Type type = game.GetType(w[1]) ?? throw new ArgumentException("no class " + w[1]);
        // Instance methods of any access are kept, but static ones only if public.
        MethodInfo[] forms = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(m => m.Name == w[2] && (m.IsPublic || !m.IsStatic)).ToArray();
        // "call DalneroClass_GameManager getMotoRank 2" has four words, so a form with one
        // parameter wins. If none has that count, the first form of that name is used.
        MethodInfo method = forms.FirstOrDefault(m => m.GetParameters().Length == w.Length - 3) ?? forms.FirstOrDefault() ?? throw new ArgumentException("no method " + w[2]);
        UnityEngine.Object target = method.IsStatic ? null : UnityEngine.Object.FindObjectOfType(type) ?? throw new ArgumentException("no active " + w[1]);
        // Parameter i takes word i + 3, converted by Value.
        object[] values = method.GetParameters().Select((p, i) => i + 3 < w.Length ? Value(p.ParameterType, w[i + 3]) : p.IsOptional ? p.DefaultValue : null).ToArray();
        object result = method.Invoke(target, values);
        // A return value is printed, e.g. "-> 2" for a rank.
        if (method.ReturnType != typeof(void)) Console.WriteLine("-> " + result);
    }

    /// <summary>
    /// Enums parse by member name and GameObjects by scene name. Anything else goes through
    /// Convert.ChangeType with the invariant culture, so "0.5" reads as a half.
    /// </summary>
    static object Value(Type type, string text)
    {
        if (type.IsEnum) return Enum.Parse(type, text);
        if (type == typeof(GameObject)) return Find(text);
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    static GameObject Find(string name)
    {
        return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void Show()
    {
        // The screens that do not derive from DalneroClass_MenuBase, named here so they are listed
        // too.
        Type[] others = { typeof(DalneroClass_BeginMenu), typeof(DalneroClass_FakeLoadingMenu), typeof(DalneroClass_PlayMenu), typeof(UISdkInterstitial), typeof(UISdkMoreGame) };
        // Only types with a live instance in the scene are listed, by class name in alphabetical
        // order.
        string[] screens = game.GetTypes()
            .Where(t => (t.IsSubclassOf(typeof(DalneroClass_MenuBase)) || others.Contains(t)) && UnityEngine.Object.FindObjectOfType(t) != null)
            .Select(t => t.Name).OrderBy(n => n).ToArray();
        Console.WriteLine("screens: " + string.Join(", ", screens));
        Console.WriteLine("state: " + DalneroClass_WholeData.GameState_);
        DalneroClass_PlayMenu hud = DalneroClass_PlayMenu.instance;
        // Without a play HUD the race details are not printed.
        if (hud == null) return;
        Console.WriteLine(string.Format("speed {0}  time {1}  laps {2}  rank {3}", hud.dalneroVib_speedCount.text, hud.dalneroVib_timeCount.text, hud.dalneroVib_lapsNum.text, hud.dalneroVib_RankText.text));
        // Each entry is null while its element is hidden, except the control mode, which is always
        // listed.
        string[] shown =
        {
            hud.dalneroVib_StartTimeCount.activeInHierarchy ? "countdown" : null,
            hud.dalneroVib_wrongDirPic.enabled && hud.gameObject.activeInHierarchy ? "wrong way" : null,
            hud.dalneroVib_FinalLapFlagPic.activeInHierarchy ? "final lap" : null,
            hud.dalneroVib_outFlag.gameObject.activeInHierarchy ? "'" + hud.dalneroVib_outFlag.text + "'" : null,
            hud.TimeTrailTimeHint.gameObject.activeInHierarchy ? "time trial hint " + hud.TimeTrailTimeHint.text : null,
            hud.KnockOutTimeHint.activeInHierarchy ? "knock-out hint " + hud.timeHintValueInKnockOut.text : null,
            hud.addTimeHint.gameObject.activeInHierarchy ? "'" + hud.addTimeHint.text + "'" : null,
            hud.dalneroVib_blackScreenPic.alpha > 0 ? "black screen " + hud.dalneroVib_blackScreenPic.alpha.ToString("0.00") : null,
            DalneroClass_WholeData.IsGravity ? "tilt control" : "joystick control",
            DalneroClass_GameManager.instance.isSwitchVision ? "switched vision" : null,
            DalneroClass_TurtorialController.instance.isInTurtorial ? "tutorial hint" : null,
        };
        Console.WriteLine("shown: " + string.Join(", ", shown.Where(s => s != null)));
    }
}
