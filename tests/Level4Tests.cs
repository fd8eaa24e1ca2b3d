/*
 * Runs scene 9 through Play.Run, checking the mage's rain, the ogre and yeti triggers, birds,
 * texts, death and the ending. A bare show reports each tracked object as shown or hidden, so
 * KeyChain's absence from that output marks its removal.
 */
using Xunit;

/// <summary>The jobs of level 4.</summary>
public class Level4Tests
{
    [Fact]
    public void OpeningHidesTheMagesWorkAndKeepsTheKeyChain()
    {
        // MageArm's Animator starts disabled while KeyChain is already shown.
        string output = Play.Run("load 9\nstep\nshow\nshow MageArm");
        Assert.Contains("orthographicSize 8,", output);
        Assert.Contains("MageArm: Animator enabled false", output);
        Assert.Contains("KeyChain: shown", output);
        foreach (string hidden in new[] { "Rain", "Dynamite", "GameObjects[0]", "GameObjects[9]", "Yeti", "Vortex", "TextOne", "TextTwo" })
        {
            Assert.Contains(hidden + ": hidden", output);
        }
    }

    [Fact]
    public void TheMageBringsTheRainAndTheBackgroundFalls()
    {
        // The MAGE touch enables MageArm, activates MageLightEffect and Rain, and gives BackImage
        // a Rigidbody2D with gravity 5 and mass 3. Opal and Elixir are gone 30 steps later, and
        // BackImage only on the final step, 151 after the touch.
        string output = Play.Run(@"load 9
step
spawn mage tag=MAGE trigger
touch Player mage
step
show BackImage
show MageArm
show MageLightEffect
show Rain
step 30
show Opal
show Elixir
step 119
show BackImage
step
show BackImage");
        Assert.Contains("BackImage: components Transform, Animator, Collider2D, Rigidbody2D\n", output);
        Assert.Contains("BackImage: Rigidbody2D velocity (0, 0), gravityScale 5, mass 3", output);
        Assert.Contains("MageArm: Animator enabled true", output);
        Assert.Contains("MageLightEffect: active true", output);
        Assert.Contains("Rain: active true", output);
        Assert.Contains("no object named Opal", output);
        Assert.Contains("no object named Elixir", output);
        Assert.EndsWith("no object named BackImage\n", output);
    }

    [Fact]
    public void TriggersBringTheOgres()
    {
        // One script loads scene 9 twice, so the output is split at the last load line. The first
        // part checks Mine1, OgreTrig1 and OgreTrig5, and the second checks TNT and
        // Troll1forLevel4, each against its own fresh scene.
        string output = Play.Run(@"load 9
step
spawn a tag=Mine1 trigger
spawn b tag=OgreTrig1 trigger
spawn c tag=OgreTrig5 trigger
touch Player a
touch Player b
touch Player c
step
show
load 9
step
spawn t tag=TNT trigger
spawn u tag=Troll1forLevel4 trigger
touch Player t
touch Player u
step
show");
        string first = output.Substring(0, output.LastIndexOf("scene 9 loaded"));
        string second = output.Substring(output.LastIndexOf("scene 9 loaded"));
        foreach (int i in new[] { 0, 1, 5 })
        {
            Assert.Contains("GameObjects[" + i + "]: shown", first);
        }
        Assert.Contains("GameObjects[2]: hidden", first);
        foreach (int i in new[] { 2, 3, 4, 5, 6 })
        {
            Assert.Contains("GameObjects[" + i + "]: shown", second);
        }
        Assert.Contains("GameObjects[1]: hidden", second);
    }

    [Fact]
    public void TheDynamiteWakesTheYeti()
    {
        // Without the Dynamite, OgresForYeti shows only Vortex and keeps KeyChain. With it, the
        // camera widens to 12, BlastAnim shows, KeyChain disappears from the output entirely and
        // Yeti appears as well.
        string without = Play.Run("load 9\nstep\nspawn ofy tag=OgresForYeti trigger\ntouch Player ofy\nstep\nshow");
        Assert.Contains("Vortex: shown", without);
        Assert.Contains("Yeti: hidden", without);
        Assert.Contains("KeyChain: shown", without);
        string with = Play.Run(@"load 9
step
spawn dyn tag=Dynamite trigger
touch Player dyn
step
show Dynamite
spawn ofy tag=OgresForYeti trigger
touch Player ofy
step
show");
        Assert.Contains("Dynamite: active true", with);
        Assert.Contains("orthographicSize 12,", with);
        Assert.Contains("BlastAnim: shown", with);
        Assert.DoesNotContain("KeyChain", with);
        Assert.Contains("Yeti: shown", with);
        Assert.Contains("Vortex: shown", with);
    }

    [Fact]
    public void BirdsAndTexts()
    {
        // TextOne is removed 500 steps after the touch, while TextTwo must still be active in the
        // output after that removal.
        string output = Play.Run(@"load 9
step
spawn birds tag=BirdsLevel4 trigger
spawn one tag=TextOne trigger
spawn two tag=TextTwo trigger
touch Player birds
touch Player one
touch Player two
step
show BirdsLevel4
show TextOne
show TextTwo
step 500
show TextOne
show TextTwo");
        Assert.Contains("BirdsLevel4: active true", output);
        Assert.Contains("TextOne: active true", output);
        Assert.Contains("no object named TextOne", output);
        Assert.Contains("TextTwo: active true", output.Substring(output.LastIndexOf("no object named TextOne")));
    }

    [Fact]
    public void TheEndingLoadsScene10()
    {
        // Level5Go scales Level4Back to 20; after 499 more steps the camera reads 20, and the next
        // step loads scene 10.
        string output = Play.Run("load 9\nstep\nspawn go tag=Level5Go trigger\ntouch Player go\nstep\nshow Level4Back\nstep 499\nshow MainCamera\nstep");
        Assert.Contains("Level4Back: position (0, 0, 0), scale (20, 20, 20)", output);
        Assert.EndsWith("Camera orthographicSize 20, fieldOfView 60\nscene 10 loaded: no script of this project is in it, the scene stays empty\n", output);
    }

    [Fact]
    public void DeathShowsTryAgain()
    {
        // Death must show TryAgainLevel4 within one step.
        Assert.Contains("TryAgainLevel4: active true", Play.Run("load 9\nstep\nset Player.CurrentHealth 0\nstep\nshow TryAgainLevel4"));
    }
}
