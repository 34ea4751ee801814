/*
 * Finds a line through the level that visits every COMMON and START dot, and replays it on
 * request. BuildNodeGraph stores each dot's orthogonal neighbours and seeds a path with the START
 * dots. SearchSuggestedPath then grows paths breadth-first from that seed, keeps the longest one
 * found, and stops as soon as a path covers every counted dot. When the SuggestThePath event
 * arrives, the stored path is animated if suggestions remain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class Suggestion : MonoBehaviour
{
    public List<Dot> suggestingPath;

    /// <summary>
    /// Starts as the seed path from BuildNodeGraph; the search then reuses it for the path being
    /// expanded.
    /// </summary>
    List<Dot> tempPath;

    /// <summary>
    /// Target length: the number of COMMON and START dots.
    /// </summary>
    int numDot;

    void Start()
    {
        EventManager.StartListening("SuggestThePath", CallSuggestThePath);
    }


    private void Update()
    {

    }

    public void BuildNodeGraph()
    {
        tempPath = new List<Dot>();

        Dot[] allDots = GetComponentsInChildren<Dot>(true);

        foreach (Dot dot in allDots)
        {
            if (dot.dotType == DotType.COMMON_DOT)
            {
                dot.possibleMoves = FindAllPossibleMovesOfNode(dot.coor);
            }
            else if (dot.dotType == DotType.START_DOT)
            {
                dot.possibleMoves = FindAllPossibleMovesOfNode(dot.coor);
                tempPath.Add(dot);
            }
        }
    }
    /// <summary>
    /// Neighbours are checked in the order left, right, top, bottom. That order sets the search's
    /// expansion order, which decides which path is kept among those of equal length.
    /// </summary>
    List<Coordinator> FindAllPossibleMovesOfNode(Coordinator nodeCoor)
    {
        List<Coordinator> possibleMoves = new List<Coordinator>();

        Coordinator leftDot = nodeCoor.GetLeftDot();
        Coordinator rightDot = nodeCoor.GetRightDot();
        Coordinator topDot = nodeCoor.GetTopDot();
        Coordinator bottomDot = nodeCoor.GetBottomDot();

        if (FindDotByCoor(leftDot) != null)
        {
            possibleMoves.Add(leftDot);
        }
        if (FindDotByCoor(rightDot) != null)
        {
            possibleMoves.Add(rightDot);
        }
        if (FindDotByCoor(topDot) != null)
        {
            possibleMoves.Add(topDot);
        }
        if (FindDotByCoor(bottomDot) != null)
        {
            possibleMoves.Add(bottomDot);
        }

        return possibleMoves;
    }
    Dot FindDotByCoor(Coordinator coor)
    {
        // Scans every child, inactive ones included, on each call.
        Dot[] allDots = GetComponentsInChildren<Dot>(true);

        foreach (Dot dot in allDots)
        {
            if (dot.dotType == DotType.COMMON_DOT || dot.dotType == DotType.START_DOT)
            {
                if (dot.coor.x == coor.x && dot.coor.y == coor.y)
                {
                    return dot;
                }
            }
        }

        return null;
    }
    public void SearchSuggestedPath()
    {
        numDot = CalculateNumDot();
        Debug.Log("numDot: " + numDot);
        suggestingPath = null;

        // Each queued list is a separate path without repeated nodes, and every branch works on
        // its own copy so branches never share a list.
        Queue<List<Dot>> pathQueue = new Queue<List<Dot>>();
        pathQueue.Enqueue(tempPath);

        while (pathQueue.Count != 0)
        {
            //1. create new path
            tempPath = pathQueue.Dequeue();


            //2. expand an arrow
            Dot lastDot = tempPath[tempPath.Count - 1];
            for (int i = 0; i < lastDot.possibleMoves.Count; i++)
            {
                Coordinator nextMove = lastDot.possibleMoves[i];

                //3. check if next move has not been checked
                if (CheckIfNodeIsInAPath(nextMove, tempPath) == false)
                {
                    //4. copy path to path queue
                    List<Dot> copyPath = new List<Dot>(tempPath);

                    //5. add next move to a new path
                    Dot dot = FindDotByCoor(nextMove);
                    // possibleMoves only held coordinates that had a dot when the graph was built,
                    // so null here means the dot is gone.
                    if (dot != null)
                    {
                        copyPath.Add(dot);

                        //6. add that new path to the queue
                        pathQueue.Enqueue(copyPath);

                        //7. keep the longest path found so far
                        if (suggestingPath == null)
                            suggestingPath = copyPath;
                        else if (suggestingPath.Count < copyPath.Count)
                            suggestingPath = copyPath;

                        //8. check if path has full nodes
                        if (suggestingPath.Count == numDot)
                        {
                            return;
                        }
                    }
                }
            }
            //9. repeat until has 1 suggesting path


        }
    }


    void CallSuggestThePath(EventInfo info = null)
    {
        // Defaults to 10 so that suggestions still work without a player manager.
        int suggestRemainingTime = 10;

        if (Singleton<MyPlayerManager>.GetInstance() != null)
            suggestRemainingTime = Singleton<MyPlayerManager>.GetInstance().suggestRemainingTime;

        if (suggestRemainingTime > 0)
        {
            //turn off all nodes
            Dot[] allDots = GetComponentsInChildren<Dot>(true);
            foreach (Dot dot in allDots)
            {
                //turn off node if it is not START or END node
                if (dot.dotType == DotType.COMMON_DOT)
                {
                    dot.TurnOffNode();
                }
            }

            //suggest
            if (Singleton<SoundGame>.GetInstance().suggestSound != null)
                Singleton<SoundManager>.GetInstance().PlayClipAtPoint(Singleton<SoundGame>.GetInstance().suggestSound, Vector3.zero);
            // Needs suggestingPath to hold at least one dot.
            StartCoroutine(SuggestThePath());

            //---using reward
            //save remaining times
            if (Singleton<MyPlayerManager>.GetInstance() != null)
                Singleton<MyPlayerManager>.GetInstance().UsingSuggest();

            EventManager.TriggerEvent("UsingSuggest", null);
        }
    }

    IEnumerator SuggestThePath()
    {
        // Each dot is lit together with the coordinate of the dot before it, matching the data the
        // TurnOnNode event carries, one step every 0.1 seconds.
        Coordinator lastNode = suggestingPath[0].coor;
        for (int i = 1; i < suggestingPath.Count; i++)
        {
            var dot = suggestingPath[i];
            dot.TurnOnNode(lastNode.x, lastNode.y);
            lastNode = dot.coor;

            yield return new WaitForSeconds(0.1f);
        }
    }

    bool CheckIfNodeIsInAPath(Coordinator checkCoor, List<Dot> path)
    {
        foreach (Dot dot in path)
        {
            if (dot.coor.x == checkCoor.x
                && dot.coor.y == checkCoor.y)
            {
                return true;
            }
        }
        return false;
    }

    void PrintPath(List<Dot> path)
    {
        // Produces text such as "Path: [(0,0) ; (1,0)]".
        string p = "Path: [";
        for (int i = 0; i < path.Count; i++)
        {
            if (i != 0)
                p += " ; ";
            p += "(" + path[i].coor.x + "," + path[i].coor.y + ")";
        }
        p += "]";
        Debug.Log(p);
    }

    int CalculateNumDot()
    {
        int count = 0;
        // Uses the same dot types as FindDotByCoor, so the target matches the dots the search can
        // reach.
        Dot[] allDots = GetComponentsInChildren<Dot>(true);
        foreach (Dot dot in allDots)
        {
            if (dot.dotType == DotType.COMMON_DOT || dot.dotType == DotType.START_DOT)
            {
                count++;
            }
        }
        return count;
    }
}
