/*
 * Checks the day-night cycle after Play. Night lights the lighthouse beam and the boat lights,
 * turns the beam, thickens the skybox atmosphere and lowers the stars, and day reverses this, with
 * L raising the stars by hand. It also checks that the billboard faces the camera.
 */
using UnityEngine;
using Xunit;

public class WorldTests
{
    [Fact]
    public void NightSwitchesTheLighthouseBoatLightsAndStarsOnAndDaySwitchesThemOff()
    {
        Game game = Start.Playing();
        Assert.Equal(0.4f, RenderSettings.skybox.GetFloat("_AtmosphereThickness"), 1);
        game.Type("frames 400");
        Assert.True(DayNightCycle.Self().Hour < 0);
        Assert.Equal(0, game.sun.intensity);
        Assert.Equal(0.87f, RenderSettings.skybox.GetFloat("_AtmosphereThickness"), 2);
        Assert.True(game.beam.activeSelf && BoatController.Self().boatLights.activeSelf);
        float turned = game.beam.transform.rotation.eulerAngles.y;
        game.Type("frames 100");
        Assert.NotEqual(turned, game.beam.transform.rotation.eulerAngles.y);
        // The stars sit at height 500 at night and rise to 2000 a hundred frames into the day.
        Assert.Equal(500, game.stars.position.y, 1);

        game.Type("frames 200");
        Assert.True(DayNightCycle.Self().Hour > 0);
        Assert.False(game.beam.activeSelf || BoatController.Self().boatLights.activeSelf);
        game.Type("frames 100");
        Assert.Equal(2000, game.stars.position.y, 1);
    }

    [Fact]
    public void LFadesTheStarsUp()
    {
        Game game = Start.Playing();
        game.Type("frames 400", "press L", "frames 101");
        Assert.Equal(2000, game.stars.position.y, 1);
    }

    [Fact]
    public void TheBillboardFacesTheCameraAsTheBoatMoves()
    {
        Game game = Start.Playing();
        game.Type("hold Vertical 1", "hold Horizontal 1", "frames 30");
        Vector3 toCamera = (game.mainCam.transform.position - game.billboard.transform.position).normalized;
        // A dot product of 1 means the billboard's forward direction points straight at the
        // camera.
        Assert.Equal(1, Vector3.Dot(game.billboard.transform.forward, toCamera), 3);
    }
}
