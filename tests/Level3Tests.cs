/*
 * Runs scene 7 through Play.Run, checking trolls, the opal and elixir, the bomb button at the TNT,
 * chains, death and the ending. Visibility comes from a bare show and timing from step counts. The
 * ending test shows that scene 8 loads only once OPAL and Elixir are both active.
 */
using Xunit;

/// <summary>The jobs of level 3.</summary>
public class Level3Tests
{
    [Fact]
    public void OpeningHidesTheTrollsAndTheTreasures()
    {
        // At opening the camera is at orthographicSize 8 and the player holds 40 arrows.
        string output = Play.Run("load 7\nstep\nshow\nshow Player");
        Assert.Contains("orthographicSize 8,", output);
        Assert.Contains("PlayerMain.ArrowLeft = 40", output);
        foreach (string hidden in new[] { "TrollWarlords[0]", "TrollWarlords[10]", "OPAL", "Elixir", "BombButton", "TryAgainLevel3" })
        {
            Assert.Contains(hidden + ": hidden", output);
        }
    }

    [Fact]
    public void TrollsComeAndHurt()
    {
        // Troll1 and Troll5 set TrollWarlords[0] and [4] moving, each at x -0.3 after three steps.
        // A TrollWarlord takes 25 health and the TrollKing 50 more, so health goes from 75 down to
        // 25.
        string output = Play.Run(@"load 7
step
spawn tr1 tag=Troll1 trigger
spawn tr5 tag=Troll5 trigger
touch Player tr1
touch Player tr5
step 3
show TrollWarlords[0]
show TrollWarlords[4]
spawn troll tag=TrollWarlord
touch Player troll
step
show Player
spawn king tag=TrollKing
touch Player king
step
show Player");
        Assert.Contains("TrollWarlords[0]: position (-0.3, 0, 0)", output);
        Assert.Contains("TrollWarlords[4]: position (-0.3, 0, 0)", output);
        Assert.Contains("PlayerMain.CurrentHealth = 75", output);
        Assert.Contains("PlayerMain.CurrentHealth = 25", output);
    }

    [Fact]
    public void TheOpalAndTheElixirAreTaken()
    {
        // Touching the Level3Opal and Elixir objects removes them and activates OPAL and Elixir.
        string output = Play.Run("load 7\nstep\nspawn op tag=Level3Opal\nspawn el tag=Elixir\ntouch Player op\ntouch Player el\nstep\nshow OPAL\nshow Elixir\nshow op\nshow el");
        Assert.Contains("OPAL: active true", output);
        Assert.Contains("Elixir: active true", output);
        Assert.Contains("no object named op", output);
        Assert.Contains("no object named el", output);
    }

    [Fact]
    public void TheBombButtonStandsInForAttackAtTheTnt()
    {
        // On the TNT, BombButton replaces AttackButton and the camera widens to 15; leaving swaps
        // them back. PressTNT starts BlastAnim, removes TNT and BoneOnBlast, and drops
        // BlastAfterRocks with gravity 2, which the final step must remove.
        string output = Play.Run(@"load 7
step
spawn tnt tag=TNT trigger
touch Player tnt
step 2
show BombButton
show AttackButton
show MainCamera
leave Player tnt
step
show BombButton
show AttackButton
touch Player tnt
step 2
press PressTNT
step
show BlastAnim
show TNT
show BoneOnBlast
show BlastAfterRocks
step 249
show BlastAfterRocks
step
show BlastAfterRocks");
        Assert.Contains("BombButton: active true", output);
        Assert.Contains("AttackButton: active false", output);
        Assert.Contains("Camera orthographicSize 15", output);
        Assert.Contains("BombButton: active false", output);
        Assert.Contains("AttackButton: active true", output);
        Assert.Contains("BlastAnim: active true", output);
        Assert.Contains("no object named TNT", output);
        Assert.Contains("no object named BoneOnBlast", output);
        Assert.Contains("BlastAfterRocks: Rigidbody2D velocity (0, 0), gravityScale 2", output);
        Assert.EndsWith("no object named BlastAfterRocks\n", output);
    }

    [Fact]
    public void ChainsPushAndChainDownPulls()
    {
        // Chain1 on the ground gives velocity (1, 2) at gravityScale 1.5 and one step later (1,
        // 4); ChainDown sets gravityScale 10.
        string output = Play.Run(@"load 7
step
spawn ground layer=GROUND
spawn chain tag=Chain1 trigger
touch Player ground
touch Player chain
step 3
show Player
step
show Player
leave Player chain
spawn down tag=ChainDown trigger
touch Player down
step 2
show Player");
        Assert.Contains("Player: Rigidbody2D velocity (1, 2), gravityScale 1.5", output);
        Assert.Contains("Player: Rigidbody2D velocity (1, 4)", output);
        Assert.Contains("gravityScale 10", output);
    }

    [Fact]
    public void TheEndingNeedsTheOpalAndTheElixir()
    {
        // Without OPAL and Elixir, TextFinish stays inactive and 600 steps load nothing. With
        // both, TextFinish is still active 500 steps after the touch and the next step loads scene
        // 8.
        string without = Play.Run("load 7\nstep\nspawn fin tag=TextFinish trigger\ntouch Player fin\nstep 600\nshow TextFinish");
        Assert.Contains("TextFinish: active false", without);
        Assert.DoesNotContain("scene 8", without);
        string with = Play.Run(@"load 7
step
set OPAL.active true
set Elixir.active true
spawn fin tag=TextFinish trigger
touch Player fin
step
show TextFinish
step 499
show TextFinish
step");
        Assert.Contains("TextFinish: active true", with);
        Assert.EndsWith("scene 8 loaded: no script of this project is in it, the scene stays empty\n", with);
    }

    [Fact]
    public void DeathShowsTryAgain()
    {
        // Death must show TryAgainLevel3 within 30 steps.
        string output = Play.Run("load 7\nstep\nset Player.CurrentHealth 0\nstep 30\nshow TryAgainLevel3");
        Assert.Contains("TryAgainLevel3: active true", output);
    }
}
