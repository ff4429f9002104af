/*
 * Checks the menus: pausing with Escape and resuming, the cases where pausing is refused, Options
 * returning to the menu it was opened from, the volume sliders and Quit. Time.timeScale and Cursor
 * are static engine values, so they reflect whichever Game changed them last.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void EscapePausesAndResumeGoesOn()
    {
        Game game = Start.Playing();
        game.Type("press Escape", "frames 1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(game.panelPause.activeSelf);
        Assert.False(UIManager.Self().hud.activeSelf);
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);

        game.Type("click resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(game.panelPause.activeSelf);
        Assert.True(UIManager.Self().hud.activeSelf);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void PauseIsRefusedBeforePlayWhileDockedAndWhileDead()
    {
        var before = new Game();
        // Escape pressed before Play, with only one frame run, must not pause.
        before.Type("frames 1", "press Escape", "frames 1");
        Game docked = Start.Playing();
        docked.Type("enter dock", "frames 1", "press Dock", "frames 1", "press Escape", "frames 1");
        Game dead = Start.Playing();
        dead.Type("hit 4", "press Escape", "frames 1");
        // timeScale is shared by the three games, so a value of 1 here means none of them paused.
        Assert.Equal(1, Time.timeScale);
        Assert.False(dead.panelPause.activeSelf);
        Assert.False(before.panelPause.activeSelf || docked.panelPause.activeSelf);
    }

    [Fact]
    public void OptionsBackReturnsToWhereOptionsWasOpened()
    {
        var game = new Game();
        game.Type("click options", "click back");
        Assert.True(game.mainMenu.activeSelf);
        Assert.False(game.option.activeSelf);
        game.Type("click play", "frames 1", "press Escape", "frames 1", "click options", "click back");
        Assert.True(game.panelPause.activeSelf);
        Assert.False(game.mainMenu.activeSelf || game.option.activeSelf);
    }

    [Fact]
    public void EachSourceTakesItsCategorysVolume()
    {
        var game = new Game();
        game.Type("slider 1 0.3", "slider 2 0.6");
        // The first source keeps its default volume of 1; slider 1 sets the next two sources to
        // 0.3 and slider 2 sets the last to 0.6.
        Assert.Equal(new[] { 1, 0.3f, 0.3f, 0.6f }, game.sources.Select(source => source.volume));
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        var game = new Game();
        // Do returns what the Quit click printed, and the game records that it quit.
        Assert.Equal("quit\n", game.Do("click quit"));
        Assert.True(game.quit);
    }
}
