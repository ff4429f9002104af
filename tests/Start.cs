using System.Linq;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Start
{
    // Types lines into the start as a player would; returns what it printed.
    public static string Type(this Game game, params string[] lines) => string.Concat(lines.Select(game.Do));

    public static Game Playing()
    {
        var game = new Game();
        game.Type("click play", "frames 60");
        return game;
    }

    // Lowers the net at rest, lets three fish in and brings them on board.
    public static Game WithCatch()
    {
        Game game = Playing();
        game.Type("press Fishing", "frames 180", "press Fishing", "frames 60");
        return game;
    }
}
