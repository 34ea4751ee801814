/*
 * Stands for one grid point: it turns the player's press, drag and release on it into the
 * CheckPath, CheckNextMove and CheckIfGameIsOver events, each carrying its coordinates, and it
 * lights or darkens itself when a TurnOnNode or TurnOffNode event names those same coordinates.
 * Its handlers reach the scene's EventManager through Singleton, so one must be active in the
 * scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class Dot : MonoBehaviour {
    //===Public Variable
    public DotType dotType;
    public Coordinator coor;
    public bool isOn;
    public List<Coordinator> possibleMoves;

    /// <summary>
    /// The dot this one is linked from while it is on: the line a screen draws.
    /// </summary>
    public Coordinator lastNode;


    //===========SYSTEM===========//
    void Start()
    {
        // Every dot subscribes to the same two broadcasts and filters them in IsThisDot. Because
        // this runs in Start, a dot hears nothing until a frame has run while it is active.
        EventManager.StartListening("TurnOnNode", CheckTurnOnNode);
        EventManager.StartListening("TurnOffNode", CheckTurnOffNode);
    }

    void OnMouseDown()
    {
        EventManager.TriggerEvent("CheckPath", CoorInfo());
    }

    void OnMouseEnter()
    {
        EventManager.TriggerEvent("CheckNextMove", CoorInfo());
    }

    void OnMouseUp()
    {
        EventManager.TriggerEvent("CheckIfGameIsOver", null);
    }


    //===========PUBLIC===========//
    public void TurnOnNode(int xLastNode, int yLastNode)
    {
        isOn = true;
        // Records the predecessor; after the stroke 0,0 1,0 2,0, the dot at 2,0 holds lastNode
        // 1,0.
        lastNode = new Coordinator(xLastNode, yLastNode);
    }
    public void TurnOffNode()
    {
        // lastNode is left as it was.
        isOn = false;
    }


    //===========EVENT===========//
    void CheckTurnOnNode(EventInfo info)
    {
        if (IsThisDot(info))
            TurnOnNode(info.eventInteger["xLastNode"], info.eventInteger["yLastNode"]);
    }
    void CheckTurnOffNode(EventInfo info)
    {
        if (IsThisDot(info))
            TurnOffNode();
    }

    bool IsThisDot(EventInfo info)
    {
        // Both keys must be present, because a missing one makes the dictionary indexer throw
        // KeyNotFoundException.
        return info.eventInteger["xCoor"] == coor.x && info.eventInteger["yCoor"] == coor.y;
    }

    EventInfo CoorInfo()
    {
        EventInfo info = new EventInfo();
        info.eventInteger.Add("xCoor", coor.x);
        info.eventInteger.Add("yCoor", coor.y);
        return info;
    }
}
