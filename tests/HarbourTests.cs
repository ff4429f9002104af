/*
 * Checks the harbour: docking with its prompt, selling the catch on arrival, opening the shop, and
 * releasing the sharks on leaving. It also checks engine, hull and net purchases paid from the
 * player's gold. Docked reaches the shop by entering the dock area, pressing Dock and waiting 200
 * frames for the approach to finish.
 */
using UnityEngine;
using Xunit;

public class HarbourTests
{
    static Game Docked(Game game)
    {
        game.Type("enter dock", "frames 1", "press Dock", "frames 200");
        return game;
    }

    [Fact]
    public void DockingSellsTheCatchOpensTheShopAndLeavingLetsSharksHuntAgain()
    {
        Game game = Start.WithCatch();
        game.Type("enter dock", "frames 1");
        Assert.True(game.dockPrompt.activeSelf);
        game.Type("press Dock", "frames 1");
        Assert.All(game.sharks, shark => Assert.True(shark.IsDocked));
        // One frame after Dock is pressed, the fish are already parented to the boat's transform,
        // so they travel in with it.
        Assert.Equal(game.boat.transform, Fishing.Self().Onboardfish[0].transform.parent);
        game.Type("frames 200");
        Assert.True(game.boat.transform.position == Docking.Self().transform.position);
        // The 50 gold a game starts with, plus 7 for the three fish.
        Assert.Equal(50 + 7, PlayerManager.Self().gold);
        Assert.Equal("57", UIManager.Self().golds.text);
        Assert.Equal("0", UIManager.Self().fishNb.text);
        Assert.Equal("You earned 7 gold by selling 3 fishes.", UpgradeScript.Self().soldFishsText.text);
        Assert.True(game.upgradeMenu.activeSelf);
        Assert.False(UIManager.Self().hud.activeSelf);
        Assert.True(Cursor.visible);

        game.Type("click leave", "leave dock");
        Assert.False(Docking.Self().isDocked);
        Assert.True(UIManager.Self().hud.activeSelf);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.All(game.sharks, shark => Assert.False(shark.IsDocked));
    }

    [Fact]
    public void EngineLevelsAreBoughtOnceAndInOrder()
    {
        var game = new Game();
        // Gold is set before Play so that both engine levels can be paid for.
        PlayerManager.Self().gold = 100;
        game.Type("click play", "frames 1");
        Docked(game);
        game.Type("hover engine 0");
        Assert.Equal("engine 0 description", UpgradeScript.Self().description.sprite.name);
        game.Type("unhover engine 0");
        Assert.Equal("No selection", UpgradeScript.Self().description.sprite.name);

        game.Type("click engine 0");
        Assert.Equal(1, PlayerManager.Self().engineLvl);
        Assert.False(UpgradeScript.Self().engineButtons[0].activeSelf);
        // Do returns the refusal text, because a bought level's button is hidden.
        Assert.Equal("engine 0 is not shown\n", game.Do("click engine 0"));
        // After this direct repeat of level 0 and the engine 1 purchase, the level is 2 and gold
        // is 100 − 20 − 40 = 40, so the repeat counts for nothing.
        UpgradeScript.Self().UpgradeEngine(0, 20);
        game.Type("click engine 1");
        Assert.Equal(2, PlayerManager.Self().engineLvl);
        Assert.Equal(100 - 20 - 40, PlayerManager.Self().gold);
        // Each engine level multiplies forward speed by 1.08: 500 × 1.08 × 1.08 = 583.2.
        Assert.Equal(500 * 1.08f * 1.08f, BoatController.Self().forwardSpeed, 2);
    }

    [Fact]
    public void HullAndNetsArePaidAndRefusedWhenGoldIsShort()
    {
        Game game = Docked(Start.Playing());
        game.Type("click hull 0");
        Assert.Equal(1, PlayerManager.Self().hullLvl);
        Assert.Equal(200, PlayerManager.Self().hpMax);
        Assert.Equal(200, PlayerManager.Self().currentHp);
        Assert.Equal(1, UIManager.Self().lifeBar.fillAmount);
        game.Type("click net 2");
        Assert.Equal(0, PlayerManager.Self().netCount[2]);
        game.Type("click hull 1");
        Assert.Equal(1, PlayerManager.Self().hullLvl);
        // Hull 0 cost 50 − 20 = 30; net 2 and hull 1 were refused with 20 gold left.
        Assert.Equal(20, PlayerManager.Self().gold);

        game.Type("click net 1");
        Assert.Equal(1, PlayerManager.Self().netCount[1]);
        Assert.Equal("1", UpgradeScript.Self().netCountText[0].text);
        Assert.Equal("0", UIManager.Self().goldHud.text);
    }
}
