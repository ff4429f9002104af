/*
 * Checks the boat's hazards through a Game driven by typed commands: a shark closing in and biting
 * on a cooldown, sharks idling while docked, a fish dropped overboard drawing only nearby sharks,
 * death with its fade and respawn, and hull damage from terrain hits. Each test begins from
 * Start.Playing or Start.WithCatch, so the boat is already sailing and, in the latter case,
 * carrying three fish. Results are read through the Self() accessors and the objects the game
 * exposes.
 */
using UnityEngine;
using Xunit;

public class DangerTests
{
    [Fact]
    public void ASharkChasesTheBoatBitesWithACooldownAndStopsWhenItLeaves()
    {
        Game game = Start.Playing();
        game.Type("enter shark 0", "frames 200");
        Assert.True(Vector3.Distance(game.sharks[0].transform.position, game.hull.transform.position) <= 2);
        Assert.Equal(150 - 30, PlayerManager.Self().currentHp);
        // After one 30-point bite, 120 of 150 hp remain, so the bar reads 120 / 150 = 0.8.
        Assert.Equal(0.8f, UIManager.Self().lifeBar.fillAmount, 3);
        // These 110 frames bring exactly one more bite, so hp drops to 150 − 60 = 90.
        game.Type("frames 110");
        Assert.Equal(150 - 60, PlayerManager.Self().currentHp);
        game.Type("leave shark 0");
        Assert.True(game.sharks[0].TargetTransformPos == Vector3.zero);
    }

    [Fact]
    public void ASharkStaysIdleWhileTheBoatIsDocked()
    {
        Game game = Start.Playing();
        game.sharks[0].IsDocked = true;
        Vector3 before = game.sharks[0].transform.position;
        game.Type("enter shark 0", "frames 50");
        Assert.True(game.sharks[0].transform.position == before);
    }

    [Fact]
    public void AFishFallingInIsRemovedAndDrawsNearbySharks()
    {
        Game game = Start.WithCatch();
        Poisson fish = Fishing.Self().Onboardfish[2];
        // Only shark 0 is put 20 units from the fish; shark 1 stays where it is and must not be
        // drawn.
        game.sharks[0].transform.position = fish.transform.position + new Vector3(20, 0, 0);
        game.Type("overboard");
        Assert.Equal(2, Fishing.Self().Onboardfish.Count);
        Assert.Equal("2", UIManager.Self().fishNb.text);
        Assert.True(fish == null);
        Assert.True(game.sharks[0].TargetTransformPos != Vector3.zero);
        Assert.True(game.sharks[1].TargetTransformPos == Vector3.zero);
    }

    [Fact]
    public void DeathFadesThenRespawnsWithFullHpNinetyPercentGoldNoCatchAndZoneZero()
    {
        Game game = Start.WithCatch();
        game.sharks[1].TargetTransformPos = new Vector3(5, 0, 5);
        game.boat.transform.position = new Vector3(30, 0, 0);
        game.Type("enter zone 2", "hit 4", "frames 1");
        Assert.True(PlayerManager.Self().isDead);
        Assert.True(game.fade.activeSelf);
        Assert.True(game.sharks[1].TargetTransformPos == Vector3.zero);
        game.Type("frames 10", "hit 4", "frames 210");
        Assert.False(PlayerManager.Self().isDead);
        Assert.False(game.fade.activeSelf);
        Assert.True(game.boat.transform.position == new Vector3(10, 0, -40));
        Assert.Equal(150, PlayerManager.Self().currentHp);
        // Respawn keeps 90% of the 50 gold a game starts with: 50 × 0.9 = 45.
        Assert.Equal(45, PlayerManager.Self().gold);
        Assert.Empty(Fishing.Self().Onboardfish);
        Assert.Equal(0, Fishing.Self().currentZonePeche);
        Assert.Equal("Quiet Bay", UIManager.Self().zoneImage.sprite.name);
    }

    [Fact]
    public void TerrainHitsHurtBySpeedSquaredOnlyAboveFive()
    {
        Game game = Start.Playing();
        game.Type("hit 0.75");
        Assert.Equal(150, PlayerManager.Self().currentHp);
        game.Type("hit 0.8");
        Assert.Equal(150 - 6, PlayerManager.Self().currentHp);
    }
}
