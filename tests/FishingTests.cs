/*
 * Checks the net cycle driven by the Fishing key: lowering the net, filling it with the zone's
 * fish over frames, raising it and unloading onto the boat. It also covers the net stock, the
 * chosen net and the messages shown when a net is missing, too weak or overfilled. Timings are
 * counted in frames typed into the Game, and results are read through the Self() accessors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FishingTests
{
    [Fact]
    public void TheNetFillsWhileDownAndRaisingItPutsTheCatchOnBoard()
    {
        Game game = Start.Playing();
        game.Type("press Fishing", "frames 130");
        Assert.Equal(2, Fishing.Self().CurrentFish);
        // Two fish fill the bar to 2 / 3, so this net holds three.
        Assert.Equal(2 / 3f, Fishing.Self().NetBar.fillAmount, 3);
        // These 50 frames bring the third fish; the second press raises the net, and the 60 frames
        // let the catch unload.
        game.Type("frames 50", "press Fishing", "frames 60");
        Assert.Equal(3, Fishing.Self().Onboardfish.Count);
        Assert.Equal("3", UIManager.Self().fishNb.text);
        Assert.All(Fishing.Self().Onboardfish, fish => Assert.Equal("Sardine", fish.nameFish));
        Assert.False(Fishing.Self().NetBar.IsActive());
    }

    [Fact]
    public void TheCatchIsTheZonesFishNearestTheHourAndFasterAtSpeed()
    {
        Game game = Start.Playing();
        // Pitching the sun to −90 changes the hour, and the catch switches from Sardine to
        // Anchovy.
        game.sun.transform.rotation = Quaternion.Euler(-90, 0, 0);
        // At full speed the net takes two or three fish in 30 frames, where at rest it took 130
        // frames to take two.
        game.Type("hold Vertical 1", "frames 60", "press Fishing", "frames 30");
        Assert.InRange(Fishing.Self().CurrentFish, 2, 3);
        game.Type("press Fishing", "frames 60");
        Assert.All(Fishing.Self().Onboardfish, fish => Assert.Equal("Anchovy", fish.nameFish));
    }

    [Fact]
    public void PressesWhileTheNetMovesOrUnloadsAreIgnored()
    {
        Game game = Start.Playing();
        // The press 5 frames after the first is ignored: the net still ends down at y ≤ −1 and
        // holds two fish.
        game.Type("press Fishing", "frames 5", "press Fishing", "frames 125");
        Assert.True(Fishing.Self().Net.transform.localPosition.y <= -1);
        Assert.Equal(2, Fishing.Self().CurrentFish);
        game.Type("press Fishing", "frames 5", "press Fishing", "frames 60");
        Assert.Equal(2, Fishing.Self().Onboardfish.Count);
    }

    [Fact]
    public void ANetOutIsRaisedAndUsedUpEvenAfterSwitchingToAnEmptyNet()
    {
        Game game = Start.Playing();
        game.Type("press Fishing", "frames 130", "press Net1", "frames 1", "press Fishing", "frames 60");
        Assert.False(game.textNoNets.activeSelf);
        Assert.Equal(2, Fishing.Self().Onboardfish.Count);

        PlayerManager.Self().netCount[1] = 1;
        // Net1's stock falls to 0 even though Net2 is chosen while Net1 is out, and Net2's stock
        // stays at 0.
        game.Type("press Fishing", "frames 30", "press Net2", "frames 400");
        Assert.Equal(0, PlayerManager.Self().netCount[1]);
        Assert.Equal(0, PlayerManager.Self().netCount[2]);
    }

    [Fact]
    public void AFishTooBigForTheNetShowsTheBadNetMessageAndRaisesTheNet()
    {
        Game game = Start.Playing();
        game.Type("enter zone 2", "press Fishing", "frames 100");
        Assert.True(Fishing.Self().badNetText.IsActive());
        Assert.Equal(0, Fishing.Self().CurrentFish);
        Assert.Equal(1, Fishing.Self().Net.transform.localPosition.y);
        Assert.Empty(Fishing.Self().Onboardfish);
    }

    [Fact]
    public void ANetOutOfStockShowsTheNoNetsMessageForTwoSeconds()
    {
        Game game = Start.Playing();
        game.Type("press Net1", "frames 1", "press Fishing", "frames 1");
        Assert.True(game.textNoNets.activeSelf);
        Assert.Equal(1, Fishing.Self().Net.transform.localPosition.y);
        // At 0.02 s a frame, these 100 frames are the two seconds the message stays up.
        game.Type("frames 100");
        Assert.False(game.textNoNets.activeSelf);
    }

    [Fact]
    public void OverfillingLosesTheCatchAndUsesTheNetUpButNeverNetZero()
    {
        Game game = Start.Playing();
        game.Type("press Fishing", "frames 300");
        Assert.Equal(0, Fishing.Self().CurrentFish);
        Assert.Empty(Fishing.Self().Onboardfish);
        // Overfilling net 0 loses the catch but leaves its single net in stock.
        Assert.Equal(1, PlayerManager.Self().netCount[0]);

        PlayerManager.Self().netCount[1] = 1;
        game.Type("press Net1", "frames 1", "press Fishing", "frames 400");
        Assert.Equal(0, PlayerManager.Self().netCount[1]);
        Assert.Empty(Fishing.Self().Onboardfish);
        Assert.Equal("0", UIManager.Self().nets.text);
    }

    [Fact]
    public void NetKeysChooseTheNetAndSwitchWrapsToNetZero()
    {
        Game game = Start.Playing();
        game.Type("press Net2", "frames 1");
        Assert.Equal(2, PlayerManager.Self().currentNet);
        Assert.Equal("Trawl", UIManager.Self().netType.sprite.name);
        Assert.Equal("0", UIManager.Self().nets.text);
        game.Type("press Switch Net", "frames 1");
        Assert.Equal(3, PlayerManager.Self().currentNet);
        // After Net4, the switch wraps round to net 0, whose one net shows as "1".
        game.Type("press Net4", "frames 1", "press Switch Net", "frames 1");
        Assert.Equal(0, PlayerManager.Self().currentNet);
        Assert.Equal("1", UIManager.Self().nets.text);
        // The upgrade counters start at net 1 (HarbourTests reads index 0 as net 1), so net 0's
        // single net is not among these four zeros.
        Assert.Equal(new[] { "0", "0", "0", "0" }, UpgradeScript.Self().netCountText.Select(t => t.text));
    }

    [Fact]
    public void EnteringAZoneSetsTheFishingZoneAndItsSprite()
    {
        Game game = Start.Playing();
        game.Type("enter zone 1");
        Assert.Equal(1, Fishing.Self().currentZonePeche);
        Assert.Equal("Braver Sea", UIManager.Self().zoneImage.sprite.name);
    }
}
