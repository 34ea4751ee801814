/*
 * Builds a centred grid of dot objects as children, then tracks the player's line through them as
 * a list of grid coordinates whose last entry is the head. Start seeds that list with the START
 * dots and subscribes three handlers, so it must run before any of those events arrive. CheckPath
 * (a tap) cuts the line back to a tapped node or extends it by one adjacent node. CheckNextMove (a
 * drag) extends it or steps back exactly one node. Each change is announced through TurnOnNode and
 * TurnOffNode events, and GameOver is raised once no COMMON dot is left off.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level : MonoBehaviour {
    //===Public Variable
    public int id;


	[Header("Scope")]
	public int width;
	public int height;
	public float distanceBetween2Dots;


	[Header("Prefab")]
	public GameObject dotPrefab;


    [System.NonSerialized]
    public List<Coordinator> path;


    //===========SYSTEM===========//
    private void Awake()
    {
    }

    // Use this for initialization
    void Start () {
        // Every child is expected to carry a Dot component; START dots are added in child order.
        path = new List<Coordinator>();
        //find start node
        foreach (Transform child in transform)
        {
            if (child.GetComponent<Dot>().dotType == DotType.START_DOT)
                path.Add(child.GetComponent<Dot>().coor);
        }

        //listen
        EventManager.StartListening("CheckPath", CheckPath);
        EventManager.StartListening("CheckNextMove", CheckNextMove);
        EventManager.StartListening("CheckIfGameIsOver", CheckIfGameIsOver);
    }
	
	// Update is called once per frame
	void Update () {
    }


    //===========PUBLIC===========//
    public void GenerateLevel()
    {
        // Shifts the origin by half the grid's span so the grid is centred on this object, e.g.
        // width 3 and spacing 1 put the columns at x offsets -1, 0 and 1.
        Vector3 startPos = transform.position - new Vector3((width - 1) * distanceBetween2Dots / 2, (height - 1) * distanceBetween2Dots / 2, 0);

        for (int i = 0; i < height; i++)
        {
            for (int j = 0; j < width; j++)
            {
                // Column j is the x axis and row i the y axis, matching the coordinates stored on
                // the dot below.
                Vector3 pos = startPos + new Vector3(j * distanceBetween2Dots, i * distanceBetween2Dots, 0);
                var dot = GameObjectUtil.Instantiate(dotPrefab, pos);
                dot.name = "Dot";
                dot.transform.SetParent(transform);

                //set coor
                dot.GetComponent<Dot>().coor.x = j;
                dot.GetComponent<Dot>().coor.y = i;

            }
        }
    }
    public void RemoveLevel()
    {
        // Children are copied out first because destroying them one by one would change childCount
        // and the child indices while the loop runs.
        GameObject[] levelItems = new GameObject[transform.childCount];
        for (int i = 0; i < levelItems.Length; i++)
        {
            levelItems[i] = transform.GetChild(i).gameObject;
        }
        foreach (GameObject obj in levelItems)
        {
            DestroyImmediate(obj);
        }

        // Emptying the suggestion lets LevelManager.FindSuggestPathForAllLevels rebuild it, since
        // that method only searches when the list is null or empty.
        GetComponent<Suggestion>().suggestingPath.Clear();
    }


    //===========EVENT===========//
    public void CheckPath(EventInfo info)
    {
        int xCoor;
        // A missing key leaves the coordinate at 0.
        info.eventInteger.TryGetValue("xCoor", out xCoor);
        int yCoor;
        info.eventInteger.TryGetValue("yCoor", out yCoor);

        //Check if coor is already in path
        if (CheckIfCoorInPath(xCoor, yCoor) == true)
        {
            // Keeps the tapped node and removes everything after it.
            TrimPathToNode(xCoor, yCoor);


            //sound
            if (Singleton<SoundGame>.GetInstance().clickSound != null)
                Singleton<SoundManager>.GetInstance().PlayClipAtPoint(Singleton<SoundGame>.GetInstance().clickSound, Vector3.zero);
        }
        //Check if coor is around the last node
        else if (CheckIfCoorAroundLastNode(xCoor, yCoor) == true)
        {
            //sound
            if (Singleton<SoundGame>.GetInstance().clickSound != null)
                Singleton<SoundManager>.GetInstance().PlayClipAtPoint(Singleton<SoundGame>.GetInstance().clickSound, Vector3.zero);


            EventInfo event_info = new EventInfo();
            event_info.eventInteger.Add("xCoor", xCoor);
            event_info.eventInteger.Add("yCoor", yCoor);

            // The current head is sent as the previous node before the new coordinate is appended,
            // so listeners can link the two.
            event_info.eventInteger.Add("xLastNode", path[path.Count - 1].x);
            event_info.eventInteger.Add("yLastNode", path[path.Count - 1].y);

            //on node
            EventManager.TriggerEvent("TurnOnNode", event_info);

            path.Add(new Coordinator(xCoor, yCoor));
        }
    }
    public void CheckNextMove(EventInfo info)
    {
        int xCoor;
        info.eventInteger.TryGetValue("xCoor", out xCoor);
        int yCoor;
        info.eventInteger.TryGetValue("yCoor", out yCoor);

        //Check if coor is around the last node
        if (CheckIfCoorAroundLastNode(xCoor, yCoor) == true)
        {
            // A coordinate adjacent to the head cannot be the head itself, so being in the path
            // here means the path has at least two entries and path[path.Count - 2] exists.
            if (CheckIfCoorInPath(xCoor, yCoor) == true)
            {
                //turn off node
                if (path[path.Count - 2].x == xCoor
                    && path[path.Count - 2].y == yCoor)
                {
                    //off node
                    EventInfo event_info_off_node = new EventInfo();
                    event_info_off_node.eventInteger.Add("xCoor", path[path.Count - 1].x);
                    event_info_off_node.eventInteger.Add("yCoor", path[path.Count - 1].y);
                    EventManager.TriggerEvent("TurnOffNode", event_info_off_node);


                    TrimPathToNode(xCoor, yCoor);

                    //sound
                    if (Singleton<SoundGame>.GetInstance().swipeSound != null)
                        Singleton<SoundManager>.GetInstance().PlayClipAtPoint(Singleton<SoundGame>.GetInstance().swipeSound, Vector3.zero);
                }
            }
            else
            {
                EventInfo event_info = new EventInfo();
                event_info.eventInteger.Add("xCoor", xCoor);
                event_info.eventInteger.Add("yCoor", yCoor);
                event_info.eventInteger.Add("xLastNode", path[path.Count - 1].x);
                event_info.eventInteger.Add("yLastNode", path[path.Count - 1].y);
                //on node
                EventManager.TriggerEvent("TurnOnNode", event_info);

                path.Add(new Coordinator(xCoor, yCoor));


                //sound
                if (Singleton<SoundGame>.GetInstance().swipeSound != null)
                    Singleton<SoundManager>.GetInstance().PlayClipAtPoint(Singleton<SoundGame>.GetInstance().swipeSound, Vector3.zero);
            }
        }
    }

    /// <summary>
    /// Linear scan, so the cost grows with the path length.
    /// </summary>
    public bool CheckIfCoorInPath(int xCoor, int yCoor)
    {
        foreach (Coordinator c in path)
        {
            if (c.x == xCoor
                && c.y == yCoor)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Accepts only the four orthogonal neighbours of the head: for a head at (2,3), (1,3), (3,3),
    /// (2,2) and (2,4) pass, while (3,4) fails. Grid bounds are not checked here.
    /// </summary>
    public bool CheckIfCoorAroundLastNode(int xCoor, int yCoor)
    {
        Coordinator lastNode = path[path.Count - 1];

        //XAXIS
        if (lastNode.y == yCoor)
        {
            if (xCoor == lastNode.x + 1 || xCoor == lastNode.x - 1)
                return true;
        }

        //YAXIS
        if (lastNode.x == xCoor)
        {
            if (yCoor == lastNode.y + 1 || yCoor == lastNode.y - 1)
                return true;
        }

        return false;
    }
    public void TrimPathToNode(int xCoor, int yCoor)
    {
        bool trim = false;

        List<Coordinator> remove = new List<Coordinator>();
        for (int i = 0; i < path.Count; i++)
        {
            // The flag is tested before it is set, so the matching node itself stays in the path.
            // For example, trimming the path (0,0),(1,0),(1,1),(2,1) to (1,0) removes (1,1) and
            // (2,1).
            if (trim == true)
            {
                remove.Add(path[i]);
            }
            if (path[i].x == xCoor
                && path[i].y == yCoor)
            {
                trim = true;
            }
        }

        // A coordinate that is not in the path removes nothing and raises no event.
        if (remove.Count > 0)
        {
            foreach (Coordinator c in remove)
            {
                path.Remove(c);

                //off node
                EventInfo event_info = new EventInfo();
                event_info.eventInteger.Add("xCoor", c.x);
                event_info.eventInteger.Add("yCoor", c.y);
                EventManager.TriggerEvent("TurnOffNode", event_info);
            }
        }
        remove.Clear();
    }

    private void CheckIfGameIsOver(EventInfo info)
    {
        // START and other dot types do not count; with no COMMON dots at all, GameOver fires at
        // once.
        var dots = transform.GetComponentsInChildren<Dot>();
        foreach (var dot in dots)
        {
            if (dot.dotType == DotType.COMMON_DOT)
            {
                if (dot.isOn == false)
                {
                    return;
                }
            }
        }

        EventManager.TriggerEvent("GameOver", null);
    }
}
