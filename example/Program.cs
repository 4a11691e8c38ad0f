// The game's start, doing Unity's part: it loads a scene (scMain when none is named), then reads a
// player's commands from standard input, one a line, and runs the frames each needs at 60 a second.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Reading ends at the end of input or at a line reading quit once trimmed, so a command file
    /// can be piped in.
    /// </summary>
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "scMain");
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Run(line);
    }

    // a stage started on its own is the one being played, as if picked on the select screen
    public static void Start(string level)
    {
        // Engine.Load calls SceneBuilder to build the level, so it must be set first.
        Engine.SceneBuilder = Scenes.Build;
        // Names outside GameMgr.stage, such as scMain, give -1 and load without changing the saved
        // stage; scStage2-1 gives 24, because 24/24+1=2 and 24%24+1=1.
        int stage = Array.IndexOf(GameMgr.stage, level);
        if (stage >= 0)
        {
            tilemapTestLoad.nowStage = level;
            FileSaveLoad.NowSaveStage(stage);
        }
        Engine.Load(level);
    }

    public static void Run(string line)
    {
        // Empty entries are dropped, so extra spaces are harmless; a command given too few words
        // throws when w[1] or w[2] is read.
        string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        Vector3 centre = new Vector3(Scenes.Width / 2, Scenes.Height / 2, 0);
        switch (w[0])
        {
            // Seconds become frames at 1/60 s, rounded: wait 0.5 runs 30 frames, and wait 0.01
            // runs 1.
            case "wait": Frames((int)Math.Round(Number(w[1]) / Engine.FrameTime)); break;
            case "key":
                // Any word other than left presses the right arrow, held for exactly one frame.
                Input.keyDown = w[1] == "left" ? KeyCode.LeftArrow : KeyCode.RightArrow;
                Frames(1);
                Input.keyDown = KeyCode.None;
                break;
            case "tap":
            case "click":
                // Two numbers give a screen point; one word names an object, and a missing object
                // gives null, so nothing is pressed.
                Vector3? at = w.Length > 2 ? new Vector3(Number(w[1]), Number(w[2]), 0) : Point(w[1]);
                if (at.HasValue) Press(w[0] == "tap", at.Value, at.Value, false);
                break;
            case "swipe":
            // The number is the x distance from centre, with one Moved frame between: swipe uses a
            // touch, drag the mouse.
            case "drag": Press(w[0] == "swipe", centre, centre + new Vector3(Number(w[1]), 0, 0), true); break;
            case "send": Send(w[1], w[2]); break;
            case "hit": Contact(w[1], w[2], true); break;
            case "part": Contact(w[1], w[2], false); break;
            case "show":
                // The walk starts at root objects, and Show descends from there.
                foreach (GameObject go in Engine.Objects.Where(go => go.transform.parent == null)) Show(go, 0);
                break;
            case "prefs":
                foreach (var pref in Engine.Prefs.OrderBy(p => p.Key)) Console.WriteLine(pref.Key + " = " + pref.Value);
                break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
    }

    /// <summary>
    /// InvariantCulture parses 0.5 alike under any locale; text that is not a number throws
    /// FormatException.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Step();
    }

    static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        // GameObject.Find sees only active objects, so an inactive one is also reported missing.
        if (!go) Console.WriteLine("no active object " + name);
        return go;
    }

    // the middle of the object's collider, where a finger would touch it
    static Vector3? Point(string name)
    {
        GameObject go = Find(name);
        if (!go) return null;
        BoxCollider box = go.GetComponent<BoxCollider>();
        // The collider's center is an offset from the object's position.
        return box != null ? go.transform.position + box.center : go.transform.position;
    }

    // a touch or the mouse button: down at from, (moved to to,) up at to; a frame each
    static void Press(bool touch, Vector3 from, Vector3 to, bool moves)
    {
        // Each phase takes its own frame: a tap takes two, a swipe three.
        SetInput(touch, TouchPhase.Began, from);
        if (moves) SetInput(touch, TouchPhase.Moved, to);
        SetInput(touch, TouchPhase.Ended, to);
        // Clearing afterwards stops the last phase from being read again on later frames.
        Input.touches.Clear();
        Input.mouse = 0;
    }

    static void SetInput(bool touch, TouchPhase phase, Vector3 at)
    {
        Input.touches.Clear();
        if (touch) Input.touches.Add(new Touch { position = at, phase = phase });
        else
        {
            // Moved maps to held, so GetMouseButton is true on the drag frame.
            Input.mouse = phase == TouchPhase.Began ? 1 : phase == TouchPhase.Moved ? 2 : 3;
            Input.mousePosition = at;
        }
        Frames(1);
    }

    // an NGUI button press: the button's scripts receive the message, if its collider takes taps
    static void Send(string name, string method)
    {
        GameObject go = Find(name);
        if (!go) return;
        Collider col = go.GetComponent<Collider>();
        // A disabled collider withholds the message; an object with no Collider still receives it.
        if (col != null && !col.enabled) Console.WriteLine(name + " takes no taps");
        else Engine.Step(() => go.SendMessage(method));
    }

    static void Contact(string nameA, string nameB, bool enter)
    {
        GameObject a = Find(nameA), b = Find(nameB);
        if (!a || !b) return;
        Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
        if (ca == null || cb == null) { Console.WriteLine("both need a 2D collider"); return; }
        // A trigger on either side makes both get OnTrigger messages carrying the other's
        // Collider2D; otherwise each gets a Collision2D naming the other.
        bool trigger = ca.isTrigger || cb.isTrigger;
        string message = (trigger ? "OnTrigger" : "OnCollision") + (enter ? "Enter2D" : "Exit2D");
        if (trigger) Engine.Step(() => Both(a, b, message, cb, ca));
        else Engine.Step(() => Both(a, b, message, new Collision2D { collider = cb }, new Collision2D { collider = ca }));
    }

    static void Both(GameObject a, GameObject b, string message, object toA, object toB)
    {
        // Objects without a handler stay silent.
        a.SendMessage(message, toA, SendMessageOptions.DontRequireReceiver);
        b.SendMessage(message, toB, SendMessageOptions.DontRequireReceiver);
    }

    static void Show(GameObject go, int depth)
    {
        // An inactive object hides its whole subtree.
        if (!go.activeSelf) return;
        string line = new string(' ', depth * 2) + go.name;
        UILabel label = go.GetComponent<UILabel>();
        tk2dTextMesh mesh = go.GetComponent<tk2dTextMesh>();
        UIWidget widget = go.GetComponent<UIWidget>();
        UISprite sprite = go.GetComponent<UISprite>();
        // Each UI component present appends its state; alpha and fill print with at most two
        // decimals.
        if (label != null) line += " \"" + label.text + "\" " + label.color;
        if (mesh != null) line += " \"" + mesh.text + "\" alpha " + mesh.color.a.ToString("0.##");
        if (widget != null) line += " alpha " + widget.alpha.ToString("0.##");
        if (sprite != null) line += " sprite " + sprite.spriteName + " fill " + sprite.fillAmount.ToString("0.##");
        // Objects with a 2D collider also print their local position.
        if (go.GetComponent<Collider2D>() != null) line += " at " + go.transform.localPosition;
        Console.WriteLine(line);
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, depth + 1);
    }
}
