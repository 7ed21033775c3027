// Plays the Unity engine's part for the game's scripts: composes the scenes Logo, Play and Arcade
// as the editor would, runs frames and carries out the commands typed on standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Objects that have already been sent Start. The set is never cleared, so each object gets
    /// Start at most once, however many frames or loads follow.
    /// </summary>
    static readonly HashSet<GameObject> started = new HashSet<GameObject>();

    public static void Main()
    {
        // The screen is portrait and 1080 wide. Scripts that split the screen, such as
        // ControllerAc's touch pad at x 540, read this width.
        Screen.width = 1080;
        Screen.height = 1920;
        Load("Logo");
        string line;
        // Quitting is checked before the next line is read, so a command that quits, such as a
        // click on Quit, ends the loop at once. The end of input (null) also ends it.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            // A failing command prints the innermost exception's message and the loop goes on.
            // GetBaseException reaches past the TargetInvocationException that reflection in
            // SendMessage wraps around a script's error.
            try { Command(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.GetBaseException().Message); }
        }
        Quit();
    }

    /// <summary>Unloads the scene and saves the preferences, as Unity does on quitting.</summary>
    public static void Quit()
    {
        // Every object is destroyed and sent OnDestroy. A null level builds nothing and prints no
        // "level" line.
        Load(null);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Gives the first active object with that name in scene order, or null. Hidden objects, such
    /// as the Accelerometer option after BuildArcade, are not found.
    /// </summary>
    public static GameObject Find(string name) => GameObject.scene.Find(g => g.name == name && g.activeSelf);

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// The object carries both a TextMesh and a GUIText, so a script can set either kind of text
    /// there and Show prints both. Only the TextMesh is returned.
    /// </summary>
    static TextMesh Label(string name)
    {
        var t = Add<TextMesh>(name);
        t.gameObject.AddComponent<GUIText>();
        return t;
    }

    /// <summary>Unloads the scene and builds the level named, as its scene file would.</summary>
    public static void Load(string level)
    {
        // The loop runs over a copy because Destroy removes each object from the scene list.
        foreach (var go in GameObject.scene.ToArray())
            GameObject.Destroy(go);
        // The name is set before anything is built, so the Start methods that StartNew runs below
        // already see the new level.
        Application.loadedLevelName = level;
        if (level != null)
            Console.WriteLine("level " + level);
        if (level == "Logo")
        {
            var logo = Add<Logo>("Logo");
            logo.time = logo.maxTime = 5;
            logo.symeria = Add<SpriteRenderer>("symeria").gameObject;
            logo.symeria.GetComponent<SpriteRenderer>().enabled = false;
        }
        if (level == "Play")
        {
            Add<guiF>("Play").play = true;
            Add<guiF>("Quit").quit = true;
        }
        if (level == "Arcade")
            BuildArcade();
        // New objects get Start here, before the first frame, rather than waiting for Frame.
        StartNew();
    }

    static void BuildArcade()
    {
        var b = Add<bonus>("Player");
        var player = b.player = b.gameObject;
        player.tag = "Player";
        // Turned so that its up axis, along which move.cs and ControllerAc move it, points right.
        player.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -90));
        player.AddComponent<MeshRenderer>().materials = new[] { new Material(), new Material() };
        b.lightING = Add<Light>("Light").gameObject;
        b.plane = Add<scrollingTexture>("Plane").gameObject;
        b.plane.AddComponent<MeshRenderer>();
        b.plane.GetComponent<scrollingTexture>().speed = 0.7f;
        b.spawnObj = new GameObject("Spawn");
        b.spawnObj.transform.position = new Vector3(1.04f, 12, 0.64f);
        b.t = Label("Time");
        b.heart = Label("Hearts");
        b.sco = Label("Score");
        b.BS = Label("Best");
        b.bonFall = Add<GUIText>("Falls");
        b.scFall = 3;
        b.SAVING = b.for_time = b.arc_2 = true;
        // Prefabs and clips are assets, not objects of the scene.
        foreach (var f in typeof(bonus).GetFields())
        {
            if (f.FieldType == typeof(ParticleSystem))
            {
                var prefab = Add<ParticleSystem>(f.Name);
                // The prefab is taken out of the scene right after it is made, so it gets no
                // Start, Update or other messages and is neither found nor shown. Instantiate can
                // still copy it in.
                GameObject.scene.Remove(prefab.gameObject);
                f.SetValue(b, prefab);
            }
            // Each clip is named after its field, so the "sound" line printed by PlayClipAtPoint
            // names that field.
            if (f.FieldType == typeof(AudioClip))
                f.SetValue(b, new AudioClip { name = f.Name });
        }
        var m = player.AddComponent<move>();
        m.player = player;
        m.speed = 10;
        // Both of its control flags start false, so it moves nothing until an options button is
        // clicked.
        player.AddComponent<ControllerAc>();

        var catcher = Add<destr>("Catcher");
        catcher.transform.position = new Vector3(0, -5, 0);
        catcher.plane = true;
        catcher.cubez = Add<GUIText>("cubez");

        var a = Add<portal>("PortalA");
        var p = Add<portal>("PortalB");
        a.target = p;
        p.target = a;
        a.transform.position = new Vector3(-4, 0, 0);
        p.transform.position = new Vector3(4, 0, 0);

        var r = Add<rotate>("Platform");
        r.platf = r.gameObject;
        r.speed = 1;

        var tm = Add<timer>("Timer");
        tm.scenes = "Play";

        var acc = Add<options>("Accelerometer");
        var touch = Add<options>("Touchpad");
        acc.accelerometer = touch.touchpad = true;
        // Both option objects hold the same references to each other and to the player, so either
        // one can hide itself and show the other.
        acc.acc = touch.acc = acc.gameObject;
        acc.touch = touch.touch = touch.gameObject;
        acc.player = touch.player = player;
        // Only Touchpad is shown at first. The hidden Accelerometer gets its Start in the first
        // frame in which it is active.
        acc.gameObject.SetActive(false);

        var fn = Add<functions>("Functions");
        fn.player = player;
        fn.L = Add<Animator>("L").gameObject;
        fn.R = Add<Animator>("R").gameObject;
        fn.ON = true;
    }

    /// <summary>
    /// Start goes only to active objects not yet in started; a hidden one waits for a later call
    /// that finds it active.
    /// </summary>
    static void StartNew()
    {
        foreach (var go in GameObject.scene.ToArray())
            if (go.activeSelf && started.Add(go))
                go.SendMessage("Start");
    }

    /// <summary>
    /// The loop runs over a copy and checks membership again, so an object destroyed by an earlier
    /// script's message in the same pass gets no message.
    /// </summary>
    static void Send(string methodName)
    {
        foreach (var go in GameObject.scene.ToArray())
            if (go.activeSelf && GameObject.scene.Contains(go))
                go.SendMessage(methodName);
    }

    /// <summary>One frame of 1/60 s; events, such as triggers and clicks, come before Update.</summary>
    public static void Frame(Action events = null)
    {
        // The step is fixed, so 60 frames make one second of Time.time. For example, 60 frames at
        // speed 10 move 10 units.
        Time.deltaTime = 1 / 60f;
        Time.time += Time.deltaTime;
        // Cleared so that boxes holds only this frame's GUI.Box calls, which Show prints.
        GUI.boxes.Clear();
        StartNew();
        events?.Invoke();
        Send("Update");
        Send("OnGUI");
        // Reset after OnGUI, so GetMouseButtonDown is true only in the one frame of a click.
        Input.mouseDown = false;
        // A requested level loads only after every Update and OnGUI of the frame has run. The
        // request is cleared before Load, so a LoadLevel made while the new level starts is kept
        // for the next frame.
        var level = Application.levelToLoad;
        Application.levelToLoad = null;
        if (level != null)
            Load(level);
    }

    public static void Command(string line)
    {
        // A blank line has no verb and ends as an unknown command. A verb without its argument
        // throws, and Main prints the error.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var verb = w.FirstOrDefault();
        // The loop stops early once a frame quits.
        if (verb == "frames")
            for (int i = int.Parse(w[1]); i > 0 && !Application.quitting; i--)
                Frame();
        else if (verb == "hold")
            Input.keys.Add(Enum.Parse<KeyCode>(w[1]));
        else if (verb == "release")
            Input.keys.Remove(Enum.Parse<KeyCode>(w[1]));
        else if (verb == "tilt")
            Input.acceleration = new Vector3(float.Parse(w[1]), 0, 0);
        else if (verb == "touch")
        {
            // "touch" alone lifts the finger; "touch 300" holds it at x 300, the only coordinate
            // that is set.
            Input.mouseHeld = w.Length > 1;
            if (Input.mouseHeld)
                Input.mousePosition = new Vector3(float.Parse(w[1]), 0, 0);
        }
        else if (verb == "click")
        {
            var go = Find(w[1]) ?? throw new ArgumentException("no " + w[1]);
            Input.mouseDown = true;
            // Both mouse messages reach the clicked object before Update in the same frame, while
            // GetMouseButtonDown also reports true.
            Frame(() => { go.SendMessage("OnMouseDown"); go.SendMessage("OnMouseUp"); });
        }
        else if (verb == "enter" || verb == "exit")
        {
            var target = Find(w[2]) ?? throw new ArgumentException("no " + w[2]);
            // The second word names the target, which must be shown. The first word is either a
            // shown object or, if there is none, a new one named and tagged with that word, as in
            // "enter bonus Player".
            var what = Find(w[1]) ?? new GameObject(w[1]) { tag = w[1] };
            var c = what.GetComponent<Collider>() ?? what.AddComponent<Collider>();
            Frame(() => target.SendMessage(verb == "enter" ? "OnTriggerEnter" : "OnTriggerExit", c));
        }
        else if (verb == "show")
            Show();
        else
        {
            Console.WriteLine("unknown command: " + line);
            return;
        }
        // Printed only after a known command has finished without throwing.
        Console.WriteLine("ok");
    }

    static void Show()
    {
        Console.WriteLine("level " + Application.loadedLevelName);
        foreach (var go in GameObject.scene)
        {
            var seen = go.components.Select(c =>
                c is TextMesh t ? "text \"" + t.text + "\"" :
                c is GUIText g ? "gui \"" + g.text + "\"" :
                c is Light l ? "light " + (l.enabled ? "on " : "off ") + l.color :
                c is SpriteRenderer s ? "sprite " + (s.enabled ? "on" : "off") :
                c is Renderer r ? "materials " + string.Join(" ", r.materials.Select(x => x.color + " offset " + x.mainTextureOffset)) :
                c is Animator a ? "animator " + (a.enabled ? "on" : "off") : null);
            // A w of exactly 1 means no turn. Newlines inside texts are written as \n, so each
            // object stays on one line.
            Console.WriteLine(string.Join(" ", new[] { go.name, go.activeSelf ? "" : "(hidden)", "at " + go.transform.position,
                go.transform.rotation.w == 1 ? "" : "turned " + go.transform.rotation }.Concat(seen).Where(x => !string.IsNullOrEmpty(x))).Replace("\n", "\\n"));
        }
        foreach (var box in GUI.boxes)
            Console.WriteLine("box " + box);
    }
}
