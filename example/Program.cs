// The start: plays the part that the Unity engine, the editor and the screen play for the scripts.
// Usage: dotnet run --project example -- LEVEL WxH@X,Y [WxH@X,Y ...]; each line of standard input is
// a stroke "x,y x,y ..." or "hint".
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class Program {
    static List<GameObject> roots = new List<GameObject>();

    public static void Main(string[] args)
    {
        Level level;
        try
        {
            level = BuildScene(args);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("usage: LEVEL WxH@X,Y [WxH@X,Y ...]");
            return;
        }
        if (level == null)
        {
            Console.WriteLine("no level " + args[0]);
            return;
        }
        EventManager.StartListening("GameOver", info => Console.WriteLine("level complete"));
        EventManager.StartListening("UsingSuggest", info => Console.WriteLine("hints left: " + Singleton<MyPlayerManager>.GetInstance().suggestRemainingTime));
        PrintBoard(level);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Play(level, line);
            PrintBoard(level);
        }
    }

    /// <summary>
    /// Builds what the scene holds, runs FindSuggestPathForAllLevels as the editor does before saving
    /// it, loads it and runs frames until the chosen level has started. Returns that level, or null.
    /// </summary>
    public static Level BuildScene(string[] args)
    {
        Engine.ClearScene();
        roots.Clear();
        Root("EventManager").AddComponent<EventManager>();
        SoundGame soundGame = Root("SoundGame").AddComponent<SoundGame>();
        soundGame.clickSound = new AudioClip { name = "click" };
        soundGame.swipeSound = new AudioClip { name = "swipe" };
        soundGame.suggestSound = new AudioClip { name = "suggest" };
        Root("SoundManager").AddComponent<SoundManager>();
        Root("MyPlayerManager").AddComponent<MyPlayerManager>();
        Root("GameManager").AddComponent<GameManager>().gameInformation.currentCampaign = int.Parse(args[0]);
        GameObject levelManager = Root("LevelManager");

        GameObject dotPrefab = new GameObject("Dot");
        dotPrefab.AddComponent<Dot>();
        for (int i = 1; i < args.Length; i++)
        {
            string[] part = args[i].Split('x', '@', ',');
            GameObject levelObject = new GameObject("Level " + i);
            levelObject.SetActive(false);
            levelObject.transform.SetParent(levelManager.transform);
            Level level = levelObject.AddComponent<Level>();
            levelObject.AddComponent<Suggestion>();
            level.id = i;
            level.width = int.Parse(part[0]);
            level.height = int.Parse(part[1]);
            level.distanceBetween2Dots = 1;
            level.dotPrefab = dotPrefab;
            level.GenerateLevel();
            Dot start = FindDot(level, int.Parse(part[2]), int.Parse(part[3]));
            if (start == null)
                throw new FormatException();
            start.dotType = DotType.START_DOT;
        }
        Object.DestroyImmediate(dotPrefab);
        levelManager.AddComponent<LevelManager>().FindSuggestPathForAllLevels();

        foreach (GameObject root in roots)
            root.SetActive(true);
        Engine.RunFrames(2, 0.1f);
        return Object.FindObjectOfType<Level>();
    }

    static GameObject Root(string name)
    {
        GameObject root = new GameObject(name);
        root.SetActive(false);
        roots.Add(root);
        return root;
    }

    /// <summary>
    /// A line of input is the player's touch: "hint" presses the hint button; "x,y x,y ..." is one
    /// stroke, pressed on the first dot, dragged into each next one and released. Then frames run
    /// until a hint would have finished.
    /// </summary>
    public static void Play(Level level, string line)
    {
        if (line.Trim() == "hint")
            EventManager.TriggerEvent("SuggestThePath", null);
        else
        {
            GameObject pressed = null;
            foreach (string touch in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] xy = touch.Split(',');
                int x, y;
                Dot dot = xy.Length == 2 && int.TryParse(xy[0], out x) && int.TryParse(xy[1], out y) ? FindDot(level, x, y) : null;
                if (dot == null)
                    Console.WriteLine("no dot at " + touch);
                else if (pressed == null)
                {
                    pressed = dot.gameObject;
                    pressed.SendMessage("OnMouseDown");
                }
                else
                    dot.gameObject.SendMessage("OnMouseEnter");
            }
            if (pressed != null)
                pressed.SendMessage("OnMouseUp");
        }
        Engine.RunFrames(2 * level.width * level.height + 2, 0.05f);
    }

    /// <summary>
    /// The board, top row first: S the start dot, o a lit dot, . an unlit dot; then the level's path.
    /// </summary>
    public static void PrintBoard(Level level)
    {
        for (int y = level.height - 1; y >= 0; y--)
        {
            string row = "";
            for (int x = 0; x < level.width; x++)
            {
                Dot dot = FindDot(level, x, y);
                row += dot.dotType == DotType.START_DOT ? "S" : dot.isOn ? "o" : ".";
            }
            Console.WriteLine(row);
        }
        Console.WriteLine("path: " + PathText(level));
    }

    public static string PathText(Level level)
    {
        List<string> path = new List<string>();
        foreach (Coordinator c in level.path)
            path.Add(c.x + "," + c.y);
        return string.Join(" ", path);
    }

    public static Dot FindDot(Level level, int x, int y)
    {
        foreach (Dot dot in level.GetComponentsInChildren<Dot>(true))
        {
            if (dot.coor.x == x && dot.coor.y == y)
                return dot;
        }
        return null;
    }
}
