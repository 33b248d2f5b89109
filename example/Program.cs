// The start: does the host's part of the engine. It loads scene 0, turns each typed command into
// clicks, keys and walking, runs the frames and prints the screen after each command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Registers the five scenes, loads scene 0 and runs two frames, so the first screen printed
// already shows the menu as its scripts set it up in Start.
Host.Start();
Console.Write(Host.Screen());
string line;
// The condition is checked before each read, so once Application.isQuitting is set the loop stops
// without waiting for another line; end of input, where ReadLine gives null, also stops it.
while (!Application.isQuitting && (line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    try
    {
        Host.Command(line);
    }
    catch (Exception e)
    {
        // Any exception lands here, including a missing word ("click" alone fails on words[1]) or
        // a number that doesn't parse; Command throws before its frame loop, so no frame runs for
        // that line.
        Console.WriteLine("can't: " + e.Message);
        // Skipping Screen leaves the played list and the remembered roots as they were, so the
        // next screen also covers what happened during this line.
        continue;
    }
    Console.Write(Host.Screen());
}

public static class Host
{
    /// <summary>
    /// Screen keeps the Canvas and the root objects it saw last, so the next call can list what
    /// appeared or went.
    /// </summary>
    private static GameObject shownCanvas;
    private static HashSet<GameObject> shownRoots = new HashSet<GameObject>();

    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        // Scene 0 is built at the end of the first frame; the second runs its scripts' Start.
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>
    /// click NAME, set language|music|sfx VALUE, key E|Space|P, move X Z, enter NAME, leave NAME,
    /// wait SECONDS; each but wait runs one frame after it.
    /// </summary>
    public static void Command(string line)
    {
        // Runs of spaces are dropped, so "move  1 0" still gives three words; words past those a
        // command reads are ignored.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        int frames = 1;
        switch (words[0])
        {
            case "click":
                // FindObjectsOfType skips inactive objects, so only a shown, interactable button
                // qualifies; of two with one name, such as the two Exit buttons of a level, the
                // one created first wins.
                Button button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == words[1] && b.interactable)
                    ?? throw new ArgumentException("no button " + words[1] + " can be pressed now");
                button.onClick();
                break;
            case "set" when words[1] == "language":
                // The dropdown sits inside OptionsUI, which starts inactive, so the search
                // includes inactive objects and the language can be set with the panel closed.
                Dropdown dropdown = Named<Dropdown>("Language", true);
                dropdown.value = int.Parse(words[2]);
                dropdown.onValueChanged();
                break;
            case "set" when words[1] == "music" || words[1] == "sfx":
                Slider slider = Named<Slider>(words[1] == "music" ? "MusicSlider" : "SfxSlider", true);
                slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
                // Only the SFX slider gets a handler in Scenes, so the music slider's null one is
                // skipped.
                slider.onValueChanged?.Invoke();
                break;
            case "key":
                Input.Press(Enum.Parse<KeyCode>(words[1], true));
                break;
            case "move":
                // Engine.Frame clears Input.down each frame but leaves Input.axes, which only
                // Reset empties, so a move holds over the following frames until the next move,
                // such as "move 0 0".
                Input.SetAxis("Horizontal", float.Parse(words[1], CultureInfo.InvariantCulture));
                Input.SetAxis("Vertical", float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "enter":
            case "leave":
                bool enter = words[0] == "enter";
                Transform target = Named<Transform>(words[1], !enter);
                GameObject player = GameObject.FindGameObjectWithTag("Player") ?? throw new ArgumentException("no player here");
                // Entering puts the player on the target's x and z; leaving puts it 2 behind on z,
                // so leaving a target at (12, 0, 18) gives (12, y, 16), keeping the player's own
                // height.
                Vector3 to = target.position + new Vector3(0, 0, enter ? 0 : -2);
                player.transform.position = new Vector3(to.x, player.transform.position.y, to.z);
                Collider trigger = target.GetComponentInChildren<Collider>();
                if (trigger != null && enter) Engine.Enter(trigger, player.GetComponent<Collider>());
                if (trigger != null && !enter) Engine.Exit(trigger, player.GetComponent<Collider>());
                break;
            case "wait":
                // Counts 50 frames a second and rounds to the nearest whole, so "wait 1.5" runs 75
                // frames and "wait 0" runs none.
                frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 50);
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    public static T Named<T>(string name, bool includeInactive = false) where T : Component =>
        UnityEngine.Object.FindObjectsOfType<T>(includeInactive).FirstOrDefault(c => c.gameObject.name == name)
            ?? throw new ArgumentException("no " + name + " here");

    /// <summary>
    /// The scene's name, its visible UI, the player, the sounds that played and the objects that
    /// appeared or went since the last screen.
    /// </summary>
    public static string Screen()
    {
        StringBuilder s = new StringBuilder("== " + SceneManager.GetActiveScene().name + "\n");
        Transform[] shown = UnityEngine.Object.FindObjectsOfType<Transform>();
        foreach (GameObject o in shown.Select(t => t.gameObject))
        {
            // Text under a button is left out here because the button line prints it as its label.
            if (o.GetComponent<Text>() is Text text && o.transform.parent?.GetComponent<Button>() == null) s.Append($"  text {o.name}: {text.text}\n");
            if (o.GetComponent<Slider>() is Slider slider) s.Append($"  slider {o.name}: {slider.value:0.###}\n");
            if (o.GetComponent<Dropdown>() is Dropdown d) s.Append($"  dropdown {o.name}: {d.value} [{string.Join(", ", d.options)}]\n");
            if (o.GetComponent<Image>() is Image image) s.Append($"  image {o.name}: alpha {image.color.a:0.##}\n");
            if (o.GetComponent<Button>() is Button b)
            {
                string label = b.GetComponentInChildren<Text>() is Text t ? ": " + t.text : "";
                s.Append($"  button {o.name}{label}{(b.interactable ? "" : " (can't be pressed)")}\n");
            }
        }
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null) s.Append($"player at {player.transform.position} facing {player.transform.eulerAngles.y:0}\n");
        if (UnityEngine.Object.FindObjectsOfType<Camera>().FirstOrDefault() is Camera cam)
        {
            // Reads the camera's first child, ThirdPersonCamera in the levels, and reports
            // third-person on while that child is active.
            s.Append($"camera at {cam.transform.position}, field of view {cam.fieldOfView:0}, third-person {(cam.transform.GetChild(0).gameObject.activeSelf ? "on" : "off")}\n");
        }
        s.Append("sounds: " + string.Join(", ", shown.Select(t => t.GetComponent<AudioSource>()).Where(a => a != null).Select(a => $"{a.name} {a.volume:0.##}")) + "\n");
        if (AudioSource.played.Count > 0) s.Append("played: " + string.Join(", ", AudioSource.played.Select(a => a.name)) + "\n");
        // Clearing after each screen means the played line shows only what sounded since the
        // previous printed screen.
        AudioSource.played.Clear();
        HashSet<GameObject> roots = shown.Where(t => t.parent == null).Select(t => t.gameObject).ToHashSet();
        GameObject canvas = GameObject.Find("Canvas");
        // After a scene load the Canvas is a new object, so the diff is skipped rather than
        // listing the whole scene as appeared; the first screen skips it too, as shownCanvas
        // starts null.
        if (canvas == shownCanvas)
        {
            foreach (GameObject o in roots.Except(shownRoots)) s.Append($"appeared: {o.name} at {o.transform.position}\n");
            foreach (GameObject o in shownRoots.Except(roots)) s.Append($"gone: {o.name}\n");
        }
        shownCanvas = canvas;
        shownRoots = roots;
        return s.ToString();
    }
}
