/*
 * Drives whole scenes through Program as a player would and checks the path, the lit dots, the
 * events and the printed sounds. Each test calls BuildScene, which clears the engine's scene, so
 * scenes do not leak between tests. PlayerPrefs, however, is static and saved to a file, so the
 * hint test sets its count before it builds.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PlayTests {
    StringWriter output = new StringWriter();

    public PlayTests()
    {
        System.Console.SetOut(output);
    }

    string Play(Level level, string line)
    {
        // The buffer is cleared first, so the returned text holds only this line's output.
        output.GetStringBuilder().Clear();
        Program.Play(level, line);
        return output.ToString();
    }

    static bool IsOn(Level level, int x, int y)
    {
        return Program.FindDot(level, x, y).isOn;
    }

    [Fact]
    public void OnlyTheChosenLevelIsOpened()
    {
        // The argument "2" picks the second level, and the first level stays inactive.
        Level level = Program.BuildScene(new[] { "2", "3x3@0,0", "3x2@0,0" });
        Assert.Equal(2, level.id);
        Level[] levels = Object.FindObjectOfType<LevelManager>().GetComponentsInChildren<Level>(true);
        Assert.False(levels[0].gameObject.activeSelf);

        // With only two levels, campaign 3 finds no started level, so BuildScene returns null.
        Assert.Null(Program.BuildScene(new[] { "3", "3x3@0,0", "3x2@0,0" }));
    }

    [Fact]
    public void TapExtendsToNeighbourCutsBackAndIgnoresOthers()
    {
        Level level = Program.BuildScene(new[] { "1", "3x3@0,0" });
        // A one-dot stroke on 1,0, which is next to the start dot 0,0, extends the path.
        Assert.Contains("sound: click", Play(level, "1,0"));
        Play(level, "2,0");
        Assert.Equal("0,0 1,0 2,0", Program.PathText(level));
        Assert.Equal(new Coordinator(1, 0), Program.FindDot(level, 2, 0).lastNode);

        // 2,2 is not next to the path's end at 2,0, so the path stays as it was.
        Play(level, "2,2");
        Assert.Equal("0,0 1,0 2,0", Program.PathText(level));

        // Tapping the start dot cuts the path back to it and turns off 1,0 and 2,0.
        Play(level, "0,0");
        Assert.Equal("0,0", Program.PathText(level));
        Assert.False(IsOn(level, 1, 0) || IsOn(level, 2, 0));
    }

    [Fact]
    public void SwipeExtendsAndStepsBack()
    {
        Level level = Program.BuildScene(new[] { "1", "3x3@0,0" });
        Play(level, "0,0 1,0 2,0 2,1");
        Assert.Equal("0,0 1,0 2,0 2,1", Program.PathText(level));
        Assert.True(IsOn(level, 2, 1));

        // A stroke from the end 2,1 into the previous dot 2,0 removes the last step.
        Assert.Contains("sound: swipe", Play(level, "2,1 2,0"));
        Assert.Equal("0,0 1,0 2,0", Program.PathText(level));
        Assert.False(IsOn(level, 2, 1));
    }

    [Fact]
    public void GameOverFiresOnlyWhenEveryCommonDotIsLit()
    {
        // A 3x2 board with its start at 0,0 has five common dots; the first stroke lights four of
        // them and leaves 0,1 unlit.
        Level level = Program.BuildScene(new[] { "1", "3x2@0,0" });
        int gameOver = 0;
        EventManager.StartListening("GameOver", info => gameOver++);

        Play(level, "0,0 1,0 2,0 2,1 1,1");
        Assert.Equal(0, gameOver);
        Play(level, "1,1 0,1");
        Assert.Equal(1, gameOver);
    }

    [Fact]
    public void HintLightsStoredPathDotByDotAndSpendsOne()
    {
        // Setting the count to 1 means this one hint spends the last one.
        PlayerPrefs.SetInt("suggestRemainingTime", 1);
        Level level = Program.BuildScene(new[] { "1", "3x3@0,0" });
        Play(level, "0,0 1,0 2,0");
        var path = level.GetComponent<Suggestion>().suggestingPath;
        int used = 0;
        EventManager.StartListening("UsingSuggest", info => used++);

        // The event is triggered directly, with no frames run, so the first step can be checked
        // before any delay passes.
        EventManager.TriggerEvent("SuggestThePath", null);
        Assert.Contains("sound: suggest", output.ToString());
        // The stroke's dots 1,0 and 2,0 are off again, and only path[1] is lit.
        Assert.Single(level.GetComponentsInChildren<Dot>(), dot => dot.isOn);
        Assert.True(path[1].isOn);
        Assert.Equal(path[0].coor, path[1].lastNode);
        Engine.RunFrames(1, 0.05f);
        Assert.False(path[2].isOn);
        // After 0.05 s path[2] is still off, and at 0.11 s it is lit, so the next dot comes
        // between those two times.
        Engine.RunFrames(1, 0.06f);
        Assert.True(path[2].isOn);
        Assert.Equal(path[1].coor, path[2].lastNode);
        Engine.RunFrames(10, 0.1f);
        Assert.True(path.TrueForAll(dot => dot.isOn || dot.dotType == DotType.START_DOT));
        Assert.Equal(1, used);
        Assert.Equal(0, PlayerPrefs.GetInt("suggestRemainingTime", -1));

        Play(level, "0,0");
        // With no hints left, this hint plays no suggest sound and leaves the board as it was.
        Assert.DoesNotContain("sound: suggest", Play(level, "hint"));
        Assert.False(IsOn(level, 1, 0) || IsOn(level, 2, 0));
        Assert.Equal(1, used);
        Assert.Equal(0, PlayerPrefs.GetInt("suggestRemainingTime", -1));
    }
}
