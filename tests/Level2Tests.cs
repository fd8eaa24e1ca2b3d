/*
 * Runs scene 5 through Play.Run. A bare show lists each tracked object as shown or hidden, which
 * most tests use to check visibility, while single-object shows check fields such as ArrowLeft,
 * Skor and CurrentHealth. The end of the level is checked by the scene-6 load line.
 */
using Xunit;

/// <summary>The jobs of level 2.</summary>
public class Level2Tests
{
    [Fact]
    public void OpeningHidesTheMinesWorkAndTheBoss()
    {
        string output = Play.Run("load 5\nstep\nshow\nshow Player");
        Assert.Contains("orthographicSize 5,", output);
        Assert.Contains("PlayerMain.ArrowLeft = 10", output);
        foreach (string hidden in new[] { "EnemySpawner", "TNTButton", "BossEnemy", "text1", "text6", "Level2TryAgain" })
        {
            Assert.Contains(hidden + ": hidden", output);
        }
    }

    [Fact]
    public void MinesAndTheTntBlast()
    {
        // Touching both mines shows EnemySpawner and TNTButton and hides AttackButton. BombTNT
        // shows blastanim, deletes Mine2ForDestroy and the LowEnemy, and reveals rocks and
        // treasure; blastanim is gone within 35 steps, and the Treasure touch brings Skor to 50.
        string output = Play.Run(@"load 5
step
spawn m1 tag=Mine1 trigger
spawn m2 tag=Mine2 trigger
spawn low tag=LowEnemy
touch Player m1
touch Player m2
step
show
press BombTNT
step 2
show
step 35
show blastanim
spawn chest tag=Treasure trigger
touch Player chest
step
show Player");
        Assert.Contains("EnemySpawner: shown", output);
        Assert.Contains("TNTButton: shown", output);
        Assert.Contains("AttackButton: hidden", output);
        Assert.Contains("blastanim: shown", output);
        Assert.Contains("PlayerMain_Level2.Mine2ForDestroy = Mine2ForDestroy (gone)", output);
        Assert.DoesNotContain("low:", output.Substring(output.LastIndexOf("scene 5, time")));
        Assert.Contains("RockPartsForDestroyedMines: shown", output);
        Assert.Contains("TreasureAfterTNT: shown", output);
        Assert.Contains("no object named blastanim", output);
        Assert.Contains("PlayerMain.Skor = 50", output);
    }

    [Fact]
    public void TextsSetTheCameraAndGo()
    {
        // text1 sets orthographicSize 10 and is gone 500 steps later; Text2 sets it to 8.
        string output = Play.Run(@"load 5
step
spawn t1 tag=Text1 trigger
touch Player t1
step
show text1
show MainCamera
step 500
show text1
spawn t2 tag=Text2 trigger
touch Player t2
step
show MainCamera");
        Assert.Contains("text1: active true", output);
        Assert.Contains("orthographicSize 10,", output);
        Assert.Contains("no object named text1", output);
        Assert.Contains("orthographicSize 8,", output);
    }

    [Fact]
    public void TheBossWakesAndHurts()
    {
        // Touching the awakened BossEnemy takes health from 100 to 50 and sets BossAttack, which
        // clears on leaving; a LowEnemy then costs 25 more.
        string output = Play.Run(@"load 5
step
spawn wake tag=BossWake trigger
touch Player wake
step
show BossEnemy
touch Player BossEnemy
step
show Player
show BossEnemy
leave Player BossEnemy
step
show BossEnemy
spawn low tag=LowEnemy
touch Player low
step
show Player");
        Assert.Contains("BossEnemy: active true", output);
        Assert.Contains("PlayerMain.CurrentHealth = 50", output);
        Assert.Contains("BossEnemy: Animator BossAttack = true", output);
        Assert.Contains("BossEnemy: Animator BossAttack = false", output);
        Assert.Contains("PlayerMain.CurrentHealth = 25", output);
    }

    [Fact]
    public void DeathBeforeAndAfterTheBossWakes()
    {
        // Before the boss wakes, death shows Level2TryAgain within 20 steps and removes
        // AttackButton, and RestartLevel2 5 reloads with the player at full health. With BossEnemy
        // active, death instead fires BossDie and stops its audio.
        string asleep = Play.Run("load 5\nstep\nset Player.CurrentHealth 0\nstep 20\nshow Level2TryAgain\nshow AttackButton\nsend Player RestartLevel2 5\nstep 2\nshow Player");
        Assert.Contains("Level2TryAgain: active true", asleep);
        Assert.Contains("no object named AttackButton", asleep);
        Assert.Contains("scene 5 loaded\nPlayer: active true", asleep);
        Assert.Contains("PlayerMain.CurrentHealth = 100", asleep);
        string awake = Play.Run("load 5\nstep\nset BossEnemy.active true\nstep\nset Player.CurrentHealth 0\nstep\nshow BossEnemy");
        Assert.Contains("BossEnemy: Animator BossDie = trigger set", awake);
        Assert.Contains("BossEnemy: AudioSource playing false", awake);
    }

    [Fact]
    public void TheChainRopeLiftsThePlayer()
    {
        // Three steps on ChainRope lift the player to y 0.4.
        string output = Play.Run("load 5\nstep\nspawn rope tag=ChainRope trigger\ntouch Player rope\nstep 3\nshow Player");
        Assert.Contains("Player: position (0, 0.4, 0)", output);
    }

    [Fact]
    public void TheEndingLoadsScene6()
    {
        // With Skor 7 the finish resets GoldText to 0, sets orthographicSize 20 and scales
        // Level2Back to 4; after 374 more steps the camera still reads 20, and the next step loads
        // scene 6.
        string output = Play.Run(@"load 5
step
set Player.Skor 7
spawn fin tag=Level3FinishText trigger
touch Player fin
step
show MainCamera
show Level2Back
show GoldText
step 374
show MainCamera
step");
        Assert.Contains("Camera orthographicSize 20", output);
        Assert.Contains("Level2Back: position (0, 0, 0), scale (4, 4, 4)", output);
        Assert.Contains("GoldText: Text \"0\"", output);
        Assert.EndsWith("MainCamera: Camera orthographicSize 20, fieldOfView 60\nscene 6 loaded: no script of this project is in it, the scene stays empty\n", output);
    }
}
