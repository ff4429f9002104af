/*
 * Checks starting play and steering: Play hands control to the boat and locks the cursor, the menu
 * camera gives way to the main camera, and the axes drive speed, turning and the tilt of the pivot
 * and camera.
 */
using UnityEngine;
using Xunit;

public class LaunchAndSailTests
{
    [Fact]
    public void PlayHidesTheMenuStartsTheBoatAndTheMainCameraTakesOver()
    {
        var game = new Game();
        game.Type("click play", "frames 1");
        Assert.False(game.mainMenu.activeSelf);
        Assert.True(BoatController.Self().enabled && Fishing.Self().enabled);
        Assert.True(UIManager.Self().hud.activeSelf);
        Assert.False(Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        // One frame after Play the menu camera still renders; by 60 frames it has reached the main
        // camera's position and switched off.
        Assert.True(game.menuCam.enabled);

        game.Type("frames 60");
        Assert.False(game.menuCam.enabled);
        Assert.True(game.mainCam.enabled);
        Assert.True(game.menuCam.transform.position == game.mainCam.transform.position);
    }

    [Fact]
    public void VerticalSpeedsTheBoatUpToItsCapAndHorizontalTurnsItWithThePivotTilted()
    {
        Game game = Start.Playing();
        game.Type("hold Vertical 1", "frames 30");
        Assert.Equal(6, BoatController.Self().body.velocity.magnitude, 2);
        game.Type("frames 30");
        Assert.Equal(10, BoatController.Self().body.velocity.magnitude, 2);
        Assert.True(game.boat.transform.position.z > -40);

        game.Type("hold Horizontal 1", "hold Mouse X 1", "frames 10");
        Assert.Equal(20, game.boat.transform.rotation.eulerAngles.y, 2);
        // Ten turning frames give 20° of yaw, tilt the pivot to −24° (read as 336), and put the
        // camera 18° past the boat.
        Assert.Equal(360 - 24, BoatController.Self().boatPivot.localEulerAngles.z, 2);
        Assert.Equal(20 + 18, BoatController.Self().boatCam.rotation.eulerAngles.y, 2);
    }

    [Fact]
    public void BackwardThrustIsCappedLower()
    {
        Game game = Start.Playing();
        game.Type("hold Vertical -1", "frames 100");
        // Backward thrust stops at 5, half the forward cap of 10.
        Assert.Equal(5, BoatController.Self().body.velocity.magnitude, 2);
        Assert.True(game.boat.transform.position.z < -40);
    }
}
