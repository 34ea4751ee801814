/*
 * Exercises level building, hint removal, path search, the rotation coroutine and CharacterInfo
 * naming in one shared scene. Most tests build it through Program.BuildScene from an argument list
 * and then read the resulting hierarchy and components.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine's stand-in keeps one scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests {
    [Fact]
    public void GenerateLevelLaysCentredDotsRowByRow()
    {
        Level level = Program.BuildScene(new[] { "1", "3x2@0,0" });

        Assert.Equal(6, level.transform.childCount);
        for (int i = 0; i < 6; i++)
        {
            Transform child = level.transform.GetChild(i);
            Assert.Equal("Dot", child.name);
            // Children run left to right, then up a row. For i=4 that is column 1, row 1, placed
            // at (0, 0.5, 0): three columns span -1 to 1 and two rows span -0.5 to 0.5, centred on
            // the origin.
            Assert.Equal(new Coordinator(i % 3, i / 3), child.GetComponent<Dot>().coor);
            Assert.Equal(new Vector3(i % 3 - 1, i / 3 - 0.5f, 0), child.position);
        }
    }

    [Fact]
    public void RemoveLevelClearsDotsAndHintAlsoWhenNeverSearched()
    {
        Level level = Program.BuildScene(new[] { "1", "3x2@0,0" });
        level.RemoveLevel();
        Assert.Equal(0, level.transform.childCount);
        Assert.Empty(level.GetComponent<Suggestion>().suggestingPath);

        // A Level built by hand never had a search run. RemoveLevel must still leave
        // suggestingPath empty on it.
        GameObject unsearched = new GameObject("Level");
        unsearched.AddComponent<Suggestion>();
        unsearched.AddComponent<Level>().RemoveLevel();
        Assert.Empty(unsearched.GetComponent<Suggestion>().suggestingPath);
    }

    [Fact]
    public void FindSuggestPathKeepsFullOrLongestPathAndSearchesOnce()
    {
        Program.BuildScene(new[] { "1", "3x3@0,0", "3x3@1,0" });
        LevelManager levelManager = Object.FindObjectOfType<LevelManager>();
        // Passing true also returns inactive children; the test takes index 0 and 1 to match the
        // order of the two specs.
        Suggestion[] suggestions = levelManager.GetComponentsInChildren<Suggestion>(true);
        List<Dot> corner = suggestions[0].suggestingPath;
        List<Dot> edge = suggestions[1].suggestingPath;

        Assert.Equal(9, corner.Count);
        Assert.Equal(DotType.START_DOT, corner[0].dotType);
        // Each step must move exactly one cell horizontally or vertically, a Manhattan distance of
        // 1.
        for (int i = 1; i < corner.Count; i++)
            Assert.Equal(1, System.Math.Abs(corner[i].coor.x - corner[i - 1].coor.x) + System.Math.Abs(corner[i].coor.y - corner[i - 1].coor.y));
        Assert.Equal(9, new HashSet<Dot>(corner).Count);
        // The second spec differs only after the "@". Its path stops one dot short of all nine, so
        // the longest path found is kept.
        Assert.Equal(8, edge.Count);

        levelManager.FindSuggestPathForAllLevels();
        // Same checks reference identity: a second call must keep the first list rather than
        // search again.
        Assert.Same(corner, suggestions[0].suggestingPath);
    }

    [Fact]
    public void RotateTurnsZStepByStepAndEndsExactlyAtTarget()
    {
        // Clear the scene first so objects left by earlier tests don't remain in it during this
        // test.
        Engine.ClearScene();
        RotateByAngle rotate = new GameObject("Arrow").AddComponent<RotateByAngle>();
        // Non-zero x and y let the final check show that Rotate zeroes them.
        rotate.transform.eulerAngles = new Vector3(10, 20, 0);

        rotate.StartCoroutine(rotate.Rotate(90, 0.5f));
        // 10 frames of 0.02 s is 0.2 s of the 0.5 s turn, so z is only partly turned. The next 20
        // frames pass the end, and z must land on 90 exactly.
        Engine.RunFrames(10, 0.02f);
        Assert.InRange(rotate.transform.eulerAngles.z, 1, 89);
        Engine.RunFrames(20, 0.02f);
        Assert.Equal(new Vector3(0, 0, 90), rotate.transform.eulerAngles);
    }

    [Fact]
    public void CharacterInfoKeepsItsOwnNameBesideTheObjectName()
    {
        CharacterInfo info = new GameObject("Hero").AddComponent<CharacterInfo>();
        info.id = 3;
        info.cost = 200;
        info.name = "Knight";

        Assert.Equal("Knight", info.name);
        // The cast reads the base Object name, which still gives the GameObject's name "Hero".
        Assert.Equal("Hero", ((Object)info).name);
    }
}
