/*
 * Checks level 5, scene 11, by passing typed command scripts to Play.Run and searching the printed
 * text for expected state lines. Each test loads scene 11 and steps once, then spawns tagged
 * triggers, touches the player against them, advances time and shows objects. Tests that take
 * several reports split the output at the last "scene 11, time" marker, so each assertion reads
 * only one report.
 */
using Xunit;

/// <summary>The jobs of level 5.</summary>
public class Level5Tests
{
    [Fact]
    public void OpeningHidesTheChargeAndShowsTheCastle()
    {
        string output = Play.Run("load 11\nstep\nshow");
        Assert.Contains("orthographicSize 5.5,", output);
        // The full report writes each object as "name: hidden" or "name: shown", so a plain
        // substring check is enough here.
        foreach (string hidden in new[] { "Dynamite1", "Dynamite3", "TrollKing2", "TrollKing8", "DynamiteReady", "TNTButton", "Yeti", "Blast", "Mage3", "MageLight", "Text1", "Text5" })
        {
            Assert.Contains(hidden + ": hidden", output);
        }
        foreach (string shown in new[] { "TNT", "TotalCastle", "PutDynamitesHere", "Mage1", "Mage2" })
        {
            Assert.Contains(shown + ": shown", output);
        }
    }

    /// <summary>
    /// Shared prefix: the player touches the first two sticks together, then enters and leaves the
    /// DynamiteReady trigger with a step after each, placing only two of the three.
    /// </summary>
    private const string TwoSticks = @"load 11
step
spawn d1 tag=Dynamite1 trigger
spawn d2 tag=Dynamite2 trigger
touch Player d1
touch Player d2
step
spawn ready tag=DynamiteReady trigger
touch Player ready
step
leave Player ready
step
";

    [Fact]
    public void TheChargeNeedsAllThreeSticks()
    {
        string output = Play.Run(TwoSticks + @"show
spawn d3 tag=Dynamite3 trigger
touch Player d3
step
touch Player ready
step
show
spawn tnt tag=TNT trigger
touch Player tnt
step 2
show TNTButton
show AttackButton
leave Player tnt
step
show AttackButton");
        // Text before the last marker holds the report taken after two sticks, and text after it
        // holds the report taken after the third stick.
        string two = output.Substring(0, output.LastIndexOf("scene 11, time"));
        Assert.Contains("Dynamite1: shown", two);
        Assert.Contains("Dynamite2: shown", two);
        Assert.Contains("DynamiteReady: hidden", two);
        Assert.Contains("PutDynamitesHere: shown", two);
        string three = output.Substring(output.LastIndexOf("scene 11, time"));
        Assert.Contains("Dynamite3: shown", three);
        Assert.Contains("DynamiteReady: shown", three);
        // Once all three sticks are placed, PutDynamitesHere is absent from the report rather than
        // listed as hidden.
        Assert.DoesNotContain("PutDynamitesHere", three);
        Assert.Contains("TNTButton: active true", three);
        Assert.Contains("AttackButton: active false", three);
        // Searches only after the last "active false" line, so AttackButton must turn active again
        // after the player leaves the TNT trigger.
        Assert.Contains("AttackButton: active true", output.Substring(output.LastIndexOf("AttackButton: active false")));
    }

    [Fact]
    public void WithoutTheChargeTheTntDoesNothing()
    {
        // The same TNT touch as in the full test, but with only two sticks the button stays
        // inactive.
        string output = Play.Run(TwoSticks + "spawn tnt tag=TNT trigger\ntouch Player tnt\nstep 2\nshow TNTButton");
        Assert.Contains("TNTButton: active false", output);
    }

    [Fact]
    public void TheKingsAndTheYetiCome()
    {
        string output = Play.Run(@"load 11
step
spawn k2 tag=TrollKing2 trigger
spawn k8 tag=TrollKing8 trigger
spawn yeti tag=LastYeti trigger
touch Player k2
touch Player k8
touch Player yeti
step
show");
        Assert.Contains("TrollKing2: shown", output);
        Assert.Contains("TrollKing8: shown", output);
        Assert.Contains("TrollKing5: hidden", output);
        Assert.Contains("Yeti: shown", output);
    }

    [Fact]
    public void Level5TntBringsDownTheCastleAndTheEnd()
    {
        string output = Play.Run(@"load 11
step
press Level5TNT
step
show
show MainBackMusic
show EndMusic
show Level5Back
show TotalCastle
step 374
show TotalCastle
step
show TotalCastle
step 1874
show MainCamera
step");
        Assert.Contains("orthographicSize 20,", output);
        Assert.Contains("Text5: shown", output);
        Assert.Contains("Mage3: shown", output);
        Assert.Contains("MageLight: shown", output);
        Assert.Contains("MainBackMusic: AudioSource playing false", output);
        Assert.Contains("EndMusic: AudioSource playing true", output);
        Assert.Contains("Level5Back: position (0, 0, 0), scale (5, 5, 5)", output);
        Assert.Contains("TotalCastle: Rigidbody2D velocity (0, 0), gravityScale 1, mass 0.5", output);
        Assert.Contains("no object named TotalCastle", output);
        // The very last step loads scene 0, so its line must follow the camera report that the
        // show just before it printed.
        Assert.EndsWith("Camera orthographicSize 20, fieldOfView 60\nscene 0 loaded: no script of this project is in it, the scene stays empty\n", output);
    }

    [Fact]
    public void TheMagesGoInTheirTime()
    {
        string output = Play.Run(@"load 11
step
spawn m1 tag=Mage1Level5 trigger
spawn m2 tag=Mage2Level5 trigger
touch Player m1
touch Player m2
step 500
show
step
show");
        // Mage1 is still shown after 500 steps but gone one step later, while Mage2 is still there
        // at that point.
        string before = output.Substring(0, output.LastIndexOf("scene 11, time"));
        Assert.Contains("Mage1: shown", before);
        string after = output.Substring(output.LastIndexOf("scene 11, time"));
        Assert.DoesNotContain("Mage1", after);
        Assert.Contains("Mage2: shown", after);
        // In a separate run, Mage2 is gone from the report after 751 steps.
        Assert.DoesNotContain("Mage2:", Play.Run("load 11\nstep\nspawn m2 tag=Mage2Level5 trigger\ntouch Player m2\nstep 751\nshow"));
    }

    [Fact]
    public void DeathShowsTryAgain()
    {
        // Health set to zero and a single step are enough to activate the try-again button.
        Assert.Contains("TryAgainLevel5: active true", Play.Run("load 11\nstep\nset Player.CurrentHealth 0\nstep\nshow TryAgainLevel5"));
    }
}
