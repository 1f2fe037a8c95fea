/*
 * Drives a Host through typed lines and checks the returned status, the active scene and the
 * scripts' static flags. xUnit makes a new class instance per test, so each test gets a fresh Host
 * whose constructor resets the engine statics. Frame counts rest on the host's fixed 1/60 s per
 * frame, so 60 frames make one second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test drives a fresh host, in start_menu with 3 lives, with the lines a player types.</summary>
public class GameTests
{
    readonly Host host = new Host();

    /// <summary>
    /// Returns only the last line's status, or null when no lines are given.
    /// </summary>
    string Run(params string[] lines)
    {
        string status = null;
        foreach (var line in lines)
            status = host.Run(line);
        return status;
    }

    string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void StartMenuTogglesStageSelectLoadsEachStageWithThreeLivesAndQuits()
    {
        // The first Start click shows stage select and the second hides it.
        Assert.Contains("stage select [Stage 1, Stage 2, Stage 3]", Run("click Start"));
        Assert.DoesNotContain("stage select", Run("click Start"));
        foreach (var (stage, scene) in new[] { ("1", "lvl_1_1"), ("2", "lvl_2_1"), ("3", "lvl_3_1") })
        {
            Run("click Start");
            // Lives are set to 1 before a stage is picked, and the status must still read 3.
            lives.lives_left = 1;
            Assert.StartsWith(scene + " | lives 3 |", Run("click Stage " + stage));
            // Escape goes back to the menu for the next stage.
            Run("press escape");
        }
        Run("click Quit");
        Assert.True(host.quit);
    }

    [Fact]
    public void InstructionsPageForwardAndBackThenClose()
    {
        // Page 1 shows Next and Close but not Back.
        Assert.Contains("shown: instructions [page 1 image, page 1 text, Next, Next text, Close, Close text]",
            Run("click Instructions"));
        Assert.Contains("[page 2 image, page 2 text, Next, Next text, Back, Back text, Close", Run("click Next"));
        // The 30 frames before each click give page changes the wait they need; see the last test.
        Assert.Contains("[page 3 image, page 3 text, Next", Run("frames 30", "click Next"));
        Assert.Contains("[page 4 image, page 4 text, Back, Back text, Close", Run("frames 30", "click Next"));
        Assert.Contains("[page 3 image, page 3 text, Next", Run("frames 30", "click Back"));
        Assert.Contains("[page 2 image, page 2 text, Next", Run("frames 30", "click Back"));
        Assert.Contains("[page 1 image, page 1 text, Next, Next text, Close, Close text]", Run("frames 30", "click Back"));
        Assert.Contains("shown: main menu [Start, Instructions, Quit] |", Run("click Close"));
        // The instructions are closed from page 4, yet reopening must show page 1.
        Run("click Instructions", "click Next", "frames 30", "click Next", "frames 30", "click Next", "click Close");
        Assert.Contains("shown: instructions [page 1 image, page 1 text, Next, Next text, Close, Close text]",
            Run("click Instructions"));
    }

    [Fact]
    public void EscapeInALevelReturnsToTheMenuWithThreeLives()
    {
        Assert.Contains("lives 2", Run("click Start", "click Stage 2", "enter red tile"));
        Assert.StartsWith("start_menu | lives 3 |", Run("press escape"));
        // The Host constructor sets -1, so 60 comes from the scripts.
        Assert.Equal(60, Application.targetFrameRate);
    }

    [Fact]
    public void CountdownRunsFromOneThirtyAndCostsALifeWhenItRunsOut()
    {
        // One frame takes 90 s down to 89.98 s, shown as 1:29; the lives icon has the smaller x,
        // so it is drawn first.
        Assert.EndsWith("drawn: lives3 1 : 2 9", Run("click Start", "click Stage 2", "frames 1"));
        // 1 + 1798 = 1799 frames leave about 60.02 s, shown as 1:00; three more frames leave 59.97
        // s, shown as 0:59.
        Assert.EndsWith("1 : 0 0", Run("frames 1798"));
        Assert.EndsWith("0 : 5 9", Run("frames 3"));
        // 1802 + 3597 = 5399 frames, so no life is lost yet; frame 5400 reaches 90 s.
        Assert.StartsWith("lvl_2_1 | lives 3 |", Run("frames 3597"));
        Assert.StartsWith("lvl_2_1 | lives 2 |", Run("frames 1"));
        Assert.EndsWith("drawn: lives2 1 : 2 9", Run("frames 1"));
    }

    [Fact]
    public void LivesIconCountsDownAndTheLastRedTileShowsGameOverWithoutReload()
    {
        // The enter frame plus 24 makes 25 frames, enough for the reload before the next hit.
        Assert.Contains("drawn: lives2", Run("click Start", "click Stage 3", "enter red tile"));
        Assert.Contains("drawn: lives1", Run("frames 24", "enter red tile"));
        Run("frames 24", "enter red tile");
        var over = Run("frames 30");
        Assert.True(game_over.gameOver);
        Assert.StartsWith("lvl_3_1 | lives 0 | player (0, 0, 10) | shown: game over screen [game over] |", over);
        Assert.Contains("red tile red", over);
        // The timer is frozen and the player stays put.
        Assert.Equal(over, Run("press right 30", "frames 60"));
        Assert.StartsWith("start_menu | lives 3 |", Run("click game over"));
        // The last life, taken by a red tile in the frame the timer runs out, still ends the game.
        Run("click Start", "click Stage 2", "enter red tile", "frames 24", "enter red tile", "frames 24", "frames 5399", "enter red tile");
        Assert.Contains("shown: game over screen [game over]", Run("frames 2"));
    }

    [Fact]
    public void GoalClearsTheStageFreezesTimerAndPlayerAndItsButtonReturnsToTheMenu()
    {
        var won = Run("click Start", "click Stage 2", "enter goal");
        Assert.True(stage_clear.win);
        Assert.Contains("shown: stage clear screen [stage clear] |", won);
        Assert.Equal(won, Run("press right 30", "frames 60"));
        Assert.StartsWith("start_menu |", Run("click stage clear"));
    }

    [Fact]
    public void EasyMoveStepsFiftyUnits()
    {
        // One frame of right plus 24 more moves z from 10 to 60.
        Assert.Contains("player (0, 0, 60)", Run("click Start", "click Stage 1", "press right", "frames 24"));
    }

    [Fact]
    public void MediumMoveStepsSixUnitsAlongZAndX()
    {
        // A 30-frame press is one 6-unit step: right moves +z, up moves -x, down moves +x.
        Assert.Contains("player (0, 0, 16)", Run("click Start", "click Stage 2", "press right 30"));
        Assert.Contains("player (-6, 0, 16)", Run("press up 30"));
        Assert.Contains("player (0, 0, 16)", Run("press down 30"));
    }

    [Fact]
    public void MediumMoveIgnoresASecondKeyDuringAStepAndStopsAtItsBounds()
    {
        // 1 + 28 + 1 = 30 frames, so up is pressed during right's step and gives no x movement.
        Assert.Contains("player (0, 0, 16)", Run("click Start", "click Stage 2", "press right", "press up 28", "frames 1"));
        Assert.Contains("player (0, 0, 52)", Run("press right 180"));
        // Ten 6-unit steps left from 52 would reach -8, so the player stops at 4.
        Assert.Contains("player (0, 0, 4)", Run("press left 300"));
        Assert.Contains("player (-18, 0, 4)", Run("press up 150"));
        Assert.Contains("player (18, 0, 4)", Run("press down 300"));
    }

    [Fact]
    public void PadsRecolourTheirCubeForGood()
    {
        Assert.Contains("green cube yellow | orange cube yellow", Run("click Start", "click Stage 1"));
        // Each cube keeps its colour after the player exits its pad.
        Assert.Contains("green cube green | orange cube orange", Run("enter green pad", "exit green pad", "enter orange pad", "exit orange pad"));
    }

    [Fact]
    public void TilesRecolourThemselvesForGood()
    {
        Assert.Contains("purple tile purple", Run("click Start", "click Stage 1", "enter purple tile", "exit purple tile"));
        Run("press escape", "click Start", "click Stage 2");
        // The colours must still hold 600 frames after exit.
        Assert.Contains("green tile green | orange tile orange",
            Run("enter green tile", "exit green tile", "enter orange tile", "exit orange tile", "frames 600"));
    }

    [Fact]
    public void HardTilesTurnBackToYellowEightSecondsAfterLeaving()
    {
        Run("click Start", "click Stage 3");
        foreach (var colour in new[] { "green", "orange", "purple" })
        {
            // The exit frame plus 478 makes 479 frames; frame 480, eight seconds, turns the tile
            // yellow.
            Assert.Contains($"{colour} tile {colour}", Run($"enter {colour} tile", "frames 600", $"exit {colour} tile", "frames 478"));
            Assert.Contains($"{colour} tile yellow", Run("frames 1"));
        }
    }

    [Fact]
    public void HardTileEnteredAgainDuringItsCountdownStillTurnsYellowOnTime()
    {
        // Exit (1) + 200 + enter (1) + 277 make 479 frames since leaving, so the second entry must
        // not restart the countdown.
        Run("click Start", "click Stage 3", "enter green tile", "exit green tile", "frames 200");
        Assert.Contains("green tile green", Run("enter green tile", "frames 277"));
        Assert.Contains("green tile yellow", Run("frames 1"));
    }

    [Fact]
    public void RedTilesCostALifeAtOnceAndReloadTheLevelTwentyFiveFramesLater()
    {
        foreach (var (stage, pad, cube) in new[] { ("1", "red pad", "red cube"), ("2", "red tile", "red tile") })
        {
            // Moving right first makes the reload's return to (0, 0, 10) visible.
            Run("click Start", "click Stage " + stage, "press right 30");
            var hit = Run("enter " + pad);
            Assert.Contains("lives 2", hit);
            Assert.Contains(cube + " red", hit);
            // Hit frame plus 23 is 24 frames, still red; frame 25 reloads with 2 lives and a
            // yellow cube.
            Assert.Contains(cube + " red", Run("frames 23"));
            var reloaded = Run("frames 1");
            Assert.StartsWith(Scene + " | lives 2 | player (0, 0, 10) |", reloaded);
            Assert.Contains(cube + " yellow", reloaded);
            Run("press escape");
        }
    }

    [Fact]
    public void ExitsLoadTheNextLevelAndTheStartMenu()
    {
        Run("click Start", "click Stage 1", "enter exit");
        Assert.Equal("lvl_2_1", Scene);
        Run("press escape", "click Start", "click Stage 3", "enter exit");
        Assert.Equal("start_menu", Scene);
    }

    [Fact]
    public void BeepPlaysOnEntering()
    {
        Assert.Contains("beep silent", Run("click Start", "click Stage 1"));
        Assert.Contains("beep played", Run("enter beep"));
    }

    [Fact]
    public void PageChangesWaitThirtyFramesAndHiddenCanvasesTakeNoClicks()
    {
        // Stage select is hidden, so the scene stays start_menu.
        Assert.Equal("start_menu", Run("click Stage 1").Split(" |")[0]);
        Run("click Instructions", "click Next", "frames 28");
        // Only 29 frames have passed since the first Next, so this click is ignored; one more
        // frame lets the following Next through.
        Assert.Contains("[page 2 image", Run("click Next"));
        Assert.Contains("[page 3 image", Run("click Next"));
        Assert.Contains("[page 3 image", Run("click Back"));
        // With the instructions open, Start must not bring up stage select.
        Assert.DoesNotContain("stage select", Run("click Start"));
    }
}
