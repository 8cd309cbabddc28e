// The start: does Unity's part for the game's boot scene. It builds the boot object with its script and the Texts
// and Animator that the scene gives it, runs Awake, Start and frames, then reads typed lines: a handler's name
// (with an argument where it takes one) calls it as its button or animation event would; "quit" ends.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static void Main(string[] args)
    {
        // Any first argument other than "LoadScripts", or no argument at all, boots the W3 scene
        // script instead of the loader.
        bool loader = args.Length > 0 && args[0] == "LoadScripts";
        var boot = new GameObject(loader ? "LoadScripts" : "LoadingScenMain");
        // The object stays inactive while its parts are added, so the script's Awake only runs
        // once it is switched on, after the labels below are assigned.
        boot.SetActive(false);
        boot.AddComponent<Animator>();
        MonoBehaviour script = loader ? boot.AddComponent<LoadScripts>() : boot.AddComponent<LoadingScenMain>();
        if (script is LoadingScenMain main)
        {
            main.T_Sel_Eng = Label("T_Sel_Eng", "English");
            main.T_Sel_Rus = Label("T_Sel_Rus", "Русский");
            main.T_NextButton = Label("T_NextButton", "");
            main.T_LoadText = Label("T_LoadText", "");
        }
        boot.SetActive(true);
        Frames.Run();
        Console.WriteLine(loader ? "Loader boot. Handlers: checklanguage, SetLang 0|1, LoadScene, quit"
                                 : "W3 boot. Handlers: But_Sel_Eng, But_Sel_Rus, But_Next, LoadMenu, quit");
        Show(script);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // GetMethod finds only public methods and matches the typed name exactly, case
            // included, so "but_next" reports no handler.
            var method = script.GetType().GetMethod(words[0]);
            if (method == null) { Console.WriteLine("no handler " + words[0]); continue; }
            object[] values;
            try
            {
                // Each parameter takes the next typed word, converted to the parameter's type, or
                // its default value when the word is missing. For example, "SetLang 1" passes 1.
                values = method.GetParameters()
                    .Select((p, i) => i + 1 < words.Length ? Convert.ChangeType(words[i + 1], p.ParameterType) : p.DefaultValue).ToArray();
            }
            catch (Exception e) when (e is FormatException || e is OverflowException) { Console.WriteLine("not a value for " + words[0] + ": " + line); continue; }
            // After the call, the frames run again so that any state the handler changed settles
            // before it is printed.
            method.Invoke(script, values);
            Frames.Run();
            Show(script);
        }
    }

    /// <summary>
    /// Each label gets its own GameObject holding a Text that starts with the given string.
    /// </summary>
    static Text Label(string name, string text)
    {
        var label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static void Show(MonoBehaviour script)
    {
        // Only public fields of type Text are printed, with line breaks shown as " | " so each
        // label fits on one line.
        foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(Text)))
            Console.WriteLine("  " + field.Name + ": " + ((Text)field.GetValue(script)).text.Replace("\n", " | "));
        var animator = script.GetComponent<Animator>();
        // Lists which of the four animator bools are true, followed by any triggers that have been
        // set.
        Console.WriteLine("  Animator: " + string.Join(", ", new[] { "First", "Go", "Select", "Next" }.Where(animator.GetBool))
                          + (animator.Triggers.Count > 0 ? "; triggers " + string.Join(", ", animator.Triggers) : ""));
        Console.WriteLine("  PlayerPrefs: " + string.Join(", ", PlayerPrefs.Saved.Select(p => p.Key + "=" + p.Value)));
        Console.WriteLine("  Scene asked for: " + (SceneManager.Requested ?? "none"));
    }
}
