/*
 * Runs each scenario as one newline-separated command script through Play.Run and checks the
 * returned text with substring assertions, occurrence counts and output endings. Every script
 * begins with load 3 and a step before anything is spawned. Arrows builds the repeated hit blocks,
 * and its prefix gives a second volley in the same run fresh names.
 */
using System.Linq;
using Xunit;

/// <summary>The enemies and props, spawned into level 1.</summary>
public class EnemyTests
{
    /// <summary>Commands that shoot the target with arrows named prefix0, prefix1, ..., one a step.</summary>
    private static string Arrows(string target, int count, string prefix = "a")
    {
        // For Arrows("t", 2) this yields spawn a0 tag=Arrow trigger, touch t a0, step, then the
        // same for a1, so each arrow gets its own step; a count of 0 gives an empty string.
        return string.Concat(Enumerable.Range(0, count).Select(i => $"spawn {prefix}{i} tag=Arrow trigger\ntouch {target} {prefix}{i}\nstep\n"));
    }

    [Fact]
    public void TrollWarlordWalksIdlesAndDies()
    {
        string output = Play.Run("load 3\nstep\nspawn t TrollWarlord tag=TrollWarlord\nstep\nshow t\n" + Arrows("t", 4)
            + "show t\nshow a3\nstep\nshow t\n" + Arrows("t", 1, "b") + "step\nshow t");
        Assert.Contains("t: position (-0.15, 0, 0)", output);
        Assert.Contains("TrollWarlord.TrollHealth = 20", output);
        Assert.Contains("t: Animator TrollIdle = trigger set", output);
        Assert.Contains("no object named a3", output);
        // Splitting on the text and taking Length - 1 counts its occurrences: two matches would
        // give three pieces and so 2, and 3 here means three of the four shows find the troll at
        // -0.75.
        Assert.Equal(3, output.Split("t: position (-0.75, 0, 0)").Length - 1);
        Assert.Contains("t: Animator TrollDead = trigger set", output);
        Assert.Contains("TrollWarlord.TrollDead = true", output);
        Assert.Contains("t: components Transform, Rigidbody2D, Animator, TrollWarlord", output);
    }

    [Fact]
    public void TrollKingRunsFromArrowsAndLeavesTheOpal()
    {
        // The player touches the king for two steps before leaving; then one arrow and nine more
        // named b0 to b8, ten in all, come before the Opal is shown.
        string output = Play.Run("load 3\nstep\nspawn k TrollKing\ntouch Player k\nstep 2\nshow k\nleave Player k\n" + Arrows("k", 1)
            + "step\nshow k\n" + Arrows("k", 9, "b") + "step\nshow k\nshow Opal");
        Assert.Contains("TrollKing.Speed = 5", output);
        Assert.Contains("k: position (0.1, 0, 0)", output);
        Assert.Contains("k: Animator BossDead = trigger set", output);
        Assert.Contains("Opal: active true", output);
        Assert.Contains("k: Animator BossAttack = trigger set", output);
    }

    [Fact]
    public void TrollKingTwoRunsLeftTakesTheArrowsAndLeavesTheElixir()
    {
        string output = Play.Run("load 3\nstep\nspawn k TrollKingTwo\nstep\n" + Arrows("k", 10) + "step\nshow k\nshow a9\nshow Elixir");
        Assert.Contains("k: position (-1, 0, 0)", output);
        Assert.Contains("k: Animator BossDead = trigger set", output);
        Assert.Contains("no object named a9", output);
        Assert.Contains("Elixir: active true", output);
    }

    [Fact]
    public void Level4KingsDieOfArrowsOrOfTheMainEnemy()
    {
        string arrows = Play.Run("load 3\nstep\nspawn k TrollKing1Level4\nstep\nshow k\n" + Arrows("k", 10) + "step\nshow k");
        Assert.Contains("k: position (-0.1, 0, 0)", arrows);
        Assert.Contains("k: Animator BossDead = trigger set", arrows);
        // A second run with its own script, in which the level 4 king meets an object tagged
        // MainEnemy and no arrows are used.
        string enemy = Play.Run(@"load 3
step
spawn k TrollKing2Level4
step
show TrollKingSes
spawn boss tag=MainEnemy
touch k boss
step
show k
show TrollKingSes");
        Assert.Contains("TrollKingSes: AudioSource playing true", enemy);
        Assert.Contains("k: Animator BossDead = trigger set", enemy);
        // The trailing newline pins the whole list, so no component may follow Collider2D.
        Assert.Contains("TrollKingSes: components Transform, Animator, Collider2D\n", enemy);
    }

    [Fact]
    public void StraightEnemyRunsAndDiesOfAnArrow()
    {
        // The arrow's block holds its own step, so the enemy is shown after that step, after 149
        // more and after one further step, when it must be gone.
        string output = Play.Run("load 3\nstep\nspawn e StraightEnemyRunScript\nstep\nshow e\n" + Arrows("e", 1) + "show e\nshow a0\nstep 149\nshow e\nstep\nshow e");
        Assert.Contains("e: position (-0.1, 0, 0), scale (-1, 1, 0)", output);
        Assert.Contains("e: Animator EnemyDie = trigger set", output);
        Assert.Contains("no object named a0", output);
        // The three shows that still find the enemy must all give x = -0.1.
        Assert.Equal(3, output.Split("e: position (-0.1, 0, 0)").Length - 1);
        Assert.EndsWith("no object named e\n", output);
        // Without arrows, the enemy is still present at a negative x after 750 steps and is gone
        // after the 751st.
        string alone = Play.Run("load 3\nstep\nspawn e StraightEnemyRunScript\nstep 750\nshow e\nstep\nshow e");
        Assert.Contains("e: position (-", alone);
        Assert.EndsWith("no object named e\n", alone);
    }

    [Fact]
    public void PlainPlayerRunsJumpsAndTurns()
    {
        string output = Play.Run(@"load 3
step
spawn p Player
set p.Hiz 5
set p.ziplamaKuvveti 500
spawn ground layer=GROUND
touch p ground
axis Horizontal 1
step
show p
press Jump
step 2
show p
axis Horizontal -1
step
show p");
        // Hiz 5 with Horizontal 1 gives an x velocity of 5; after Jump, y reads 10 while x stays
        // 5, and Horizontal -1 flips the scale's x to -1.
        Assert.Contains("p: Rigidbody2D velocity (5, 0)", output);
        Assert.Contains("p: Rigidbody2D velocity (5, 10)", output);
        Assert.Contains("scale (-1, 1, 1)", output);
    }

    [Fact]
    public void RespawnManagerMovesThePlayerToTheCheckpoint()
    {
        string output = Play.Run("load 3\nstep\nspawn r RespawnManager\nspawn cp\nset cp.position 5,2\nset r.currentCheckpoint cp\nstep\nsend r RespawnPlayer\nshow Player");
        Assert.Contains("Player: position (5, 2, 0)", output);
    }

    [Fact]
    public void ShakeCamJittersAndFades()
    {
        string output = Play.Run("load 3\nstep\nspawn c ShakeCam\nstep\nsend c Shake\nstep\nshow c\nstep 150\nshow c");
        // Only the text before the first shake_intensity field is searched, so c must already be
        // away from the origin when it is first shown after Shake.
        Assert.DoesNotContain("c: position (0, 0, 0)", output.Substring(0, output.IndexOf("shake_intensity")));
        Assert.Contains("ShakeCam.shake_intensity = 0.298", output);
        Assert.Matches("ShakeCam.shake_intensity = -?0\n", output);
    }

    [Fact]
    public void SunKeepsItsOffsetToTheCamera()
    {
        string output = Play.Run("load 3\nstep\nspawn s SunScript\nset s.camera MainCamera\nset s.position 3,4\nstep\naxis Horizontal 1\nstep 2\nshow MainCamera\nshow s");
        // Two steps with Horizontal 1 move the camera 0.4 in x; the sun moves the same 0.4, from x
        // 3 to 3.4, and its y ends at 4.02.
        Assert.Contains("MainCamera: position (0.4, 0, -10)", output);
        Assert.Contains("s: position (3.4, 4.02, 0)", output);
    }

    [Fact]
    public void TimetotimeGoesAfterTenSeconds()
    {
        // The object must still be active after 500 steps and gone after the 501st.
        string output = Play.Run("load 3\nstep\nspawn x Timetotime\nstep 500\nshow x\nstep\nshow x");
        Assert.Contains("x: active true", output);
        Assert.EndsWith("no object named x\n", output);
    }

    [Fact]
    public void SpaceTogglesTheRainAndItsSounds()
    {
        string output = Play.Run("load 3\nstep\nspawn rain DemoScriptStartRainOnSpaceBar\nstep\npress Space\nstep\nshow RainScript\nstep 300\nshow RainScript\npress Space\nstep\nshow RainScript\nstep 4500\nshow RainScript");
        Assert.Contains("BaseRainScript.RainIntensity = 1", output);
        Assert.Contains("BaseRainScript.EnableWind = true", output);
        Assert.Contains("RainScript: AudioSource playing true, volume 0.02", output);
        Assert.Contains("BaseRainScript.RainIntensity = 0", output);
        Assert.Contains("BaseRainScript.EnableWind = false", output);
        // The output must end with two stopped, silent AudioSource lines for RainScript.
        Assert.EndsWith("RainScript: AudioSource playing false, volume 0\nRainScript: AudioSource playing false, volume 0\n", output);
        // With RainScript set to null, Space still turns wind on, while the rain intensity stays
        // 0.
        string none = Play.Run("load 3\nstep\nspawn rain DemoScriptStartRainOnSpaceBar\nset rain.RainScript null\nstep\npress Space\nstep\nshow RainScript");
        Assert.Contains("BaseRainScript.RainIntensity = 0", none);
        Assert.Contains("BaseRainScript.EnableWind = true", none);
    }

    [Fact]
    public void FollowersKeepUp()
    {
        string output = Play.Run(@"load 3
step
spawn img ImageFollowsCamera
set img.position 1,1
spawn f FollowPath
set f.speed 5
step
axis Horizontal 1
step 2
show MainCamera
show img
show f");
        // The camera moves 0.4 in x over two steps; the image keeps its (1, 1) offset and ends at
        // x 1.4, and the follower with speed 5 reaches 0.2.
        Assert.Contains("MainCamera: position (0.4, 0, -10)", output);
        Assert.Contains("img: position (1.4, 1, 0)", output);
        Assert.Contains("f: position (0.2, 0, 0)", output);
    }
}
