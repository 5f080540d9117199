/*
 * Drives the game through Program.Main with scripted console input and checks fragments of the
 * printed screens. Each case gets its own temporary save folder, optionally seeded with a save
 * file, and may restart the program several times against one shared output writer. The screens
 * from a chosen one onward must contain every expected text.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A case a job, typed into the running program; one class, since the game's singletons are static.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each case, so every case starts with its own empty folder.
    /// </summary>
    private readonly string _dir = Directory.CreateTempSubdirectory().FullName;

    public GameTests()
    {
        // Set before Main runs, so every save and load goes to this case's folder.
        Application.persistentDataPath = _dir;
    }
    public void Dispose()
    {
        Directory.Delete(_dir, true);
    }

    // Commands with a restart at each '|'; the texts are looked for from screen _from on, where
    // screen 0 is the start and screen i follows command i.
    [Theory]
    [InlineData(true, "", 0, "hud: Ana | Adept | 7 | 12\n")]
    [InlineData(false, "profile\nname Bo|", 2, "name: Bo\n", "hud: Bo |")]
    [InlineData(true, "bag\nbag", 2, "bag 0: skin2\nbag 1: nose1\nbag 2: \nbag 3: aces0\nbag 4: hair1, hair0\n")]
    [InlineData(false, "go Shop\nbuy 2\nclose\nbag\nequip 0 0", 5, "bag 0: skin2\n", "avatar: skin2 - - -")]
    [InlineData(true, "go Shop", 1, "coins: 5 |  | trigger: \nshop: skin0 10, skin1 20, nose0 15, aces1 50\n")]
    [InlineData(false, "go Shop\nbuy 1\nclose\nbag", 2, "coins: 80 | -20 | trigger: NoCoins\nshop: skin0 10, skin2 30,", "bag 0: skin1\n")]
    [InlineData(true, "go Shop\nbuy 0", 2, "coins: 5 | Não tem moedas suficente. | trigger: NoCoins\nshop: skin0 10, skin1 20,")]
    [InlineData(false, "go Shop\nbuy 0\nbuy 0\nbuy 0\nclose", 5, "hud: Player | Novice | 0 | 50\n")]
    [InlineData(false, "go Shop\nbuy 0\nclose|go Shop", 4, "coins: 90 |  | trigger: \nshop: skin1 20,")]
    [InlineData(false, "go Shop\nbuy 0\nbuy 0\nclose\nnew\nbag\ngo Shop\nbuy 0\nbuy 0\nclose", 6, "hud: Player | Novice | 0 | 0\n",
        "bag 0: \n", "coins: 100 |  | trigger: \nshop: skin0 10, skin1 20,", "hud: Player | Novice | 0 | 50\n")]
    [InlineData(false, "go Questions\nspin 0.5", 2, "tip: -22.5 |")]
    [InlineData(false, "go Questions\nvideo 1", 2, "video: lesson\n")]
    public void Job(bool _saved, string _commands, int _from, params string[] _shown)
    {
        // The seeded save has level 1, which the Boot level names show as Adept, and 5 coins,
        // fewer than any catalog item costs.
        if (_saved)
        {
            File.WriteAllText(Path.Combine(_dir, "save.json"), "{\"_nick\":\"Ana\",\"_lvl\":1,\"_pts\":7,\"_xp\":12,\"_money\":5,"
                + "\"_hadSkins\":[2],\"_hadNoses\":[1],\"_hadAces\":[0],\"_hadHairs\":[1,0],\"_count\":0}");
        }
        // One writer for all runs, so the screens of every restart follow one another.
        StringWriter output = new StringWriter();
        foreach (string run in _commands.Split('|'))
        {
            // Each run reads only its own lines, and Main returns when they run out.
            Console.SetIn(new StringReader(run));
            Console.SetOut(output);
            Program.Main();
        }
        // Splitting on the header leaves an empty piece before screen 0, hence _from + 1;
        // "profile\nname Bo|" with _from 2 keeps screen 2 and the restart's screen 3.
        string shown = string.Join("# ", output.ToString().Split("# ").Skip(_from + 1));
        // Order is not checked: each text only has to appear somewhere in the kept screens.
        Assert.All(_shown, s => Assert.Contains(s, shown));
    }
}
