/*
 * Drives scene 3 through Play.Run scripts. Each test loads the level, spawns tagged or layered
 * objects, touches the player against them, steps frames and presses inputs, then checks the lines
 * printed by show, set and send. Every Play.Run call starts from its own load, so tests share no
 * state. Timings are asserted by counting steps, and an object's removal is detected by its "no
 * object named" message.
 */
using Xunit;

/// <summary>The jobs of level 1, each run through play's commands.</summary>
public class Level1Tests
{
    [Fact]
    public void OpeningPlaysTheMusicWithFullHealth()
    {
        // One step after loading must start the music, give 100 health with Health[4] on and
        // Health[3] off, and keep TryAgainLevel1, BOSS and text1 inactive; show Player prints both
        // its Text and the PlayerMain fields.
        string output = Play.Run("load 3\nstep\nshow MainBackMusic\nshow Health[4]\nshow Health[3]\nshow Player\nshow TryAgainLevel1\nshow BOSS\nshow text1");
        Assert.Contains("MainBackMusic: AudioSource playing true", output);
        Assert.Contains("Health[4]: Image enabled true", output);
        Assert.Contains("Health[3]: Image enabled false", output);
        Assert.Contains("Player: Text \"0\"", output);
        Assert.Contains("PlayerMain.CurrentHealth = 100", output);
        Assert.Contains("TryAgainLevel1: active false", output);
        Assert.Contains("BOSS: active false, tag Untagged, layer BOSS", output);
        Assert.Contains("text1: active false", output);
        // No assertion follows: the test only needs this run to finish without throwing.
        Play.Run("load 3\nspawn p PlayerMain\nstep 2"); // a player with no Text keeps its ArrowText
    }

    [Fact]
    public void RunsAtHizAndFacesItsWay()
    {
        // One step with the axis at 1 must give velocity (10, 0) and move the player to x 0.2;
        // turning the axis to -1 must mirror the scale's x to -1.
        string output = Play.Run("load 3\naxis Horizontal 1\nstep\nshow Player\naxis Horizontal -1\nstep\nshow Player");
        Assert.Contains("Player: position (0.2, 0, 0), scale (1, 1, 1)", output);
        Assert.Contains("Player: Rigidbody2D velocity (10, 0)", output);
        Assert.Contains("Player: Animator KarakterHizi = 1", output);
        Assert.Contains("scale (-1, 1, 1)", output);
    }

    [Fact]
    public void JumpsFromTheGroundOnly()
    {
        // The ground is recognised by its GROUND layer. JUMP is pressed in the same step the
        // ground is left and must still lift to (0, 20); W pressed a step later, while not
        // grounded, must not double it to (0, 40).
        string output = Play.Run(@"load 3
spawn ground layer=GROUND
touch Player ground
step
show Player
press JUMP
leave Player ground
step
show Player
press W
step
show Player");
        Assert.Contains("PlayerMain.Grounded = true", output);
        Assert.Contains("Player: Animator GroundCheck = false", output);
        Assert.Contains("PlayerMain.Grounded = false", output);
        Assert.Contains("Player: Rigidbody2D velocity (0, 20)", output);
        Assert.DoesNotContain("velocity (0, 40)", output);
    }

    [Fact]
    public void ArrowsAreTakenShotAndCounted()
    {
        // Touching an ArrowTrig object sets ArrowLeft to 10 and shows AttackButton. A press and
        // release followed by two steps must spawn Bicak(Clone) moving at (20, 0), and the count
        // then reads 9, one below the 10 granted.
        string output = Play.Run(@"load 3
spawn quiver tag=ArrowTrig
touch Player quiver
step
show Player
show AttackButton
press Attack
release Attack
step 2
show Bicak(Clone)
send Player ArrowCount
show Player");
        Assert.Contains("PlayerMain.ArrowLeft = 10", output);
        Assert.Contains("AttackButton: active true", output);
        Assert.Contains("Bicak(Clone): Rigidbody2D velocity (20, 0)", output);
        Assert.Contains("PlayerMain.ArrowLeft = 9", output);
    }

    [Fact]
    public void ArrowsFlyLeftWhenThePlayerFacesLeft()
    {
        // Facing is kept after the axis returns to 0, so the arrow fired next must still fly at
        // -20.
        string output = Play.Run("load 3\naxis Horizontal -1\nstep\naxis Horizontal 0\npress Attack\nrelease Attack\nstep 2\nshow Bicak(Clone)");
        Assert.Contains("Bicak(Clone): Rigidbody2D velocity (-20, 0)", output);
    }

    [Fact]
    public void TheAttackButtonHidesWithNoArrowsLeft()
    {
        // ArrowLeft 1 still shows the button; only 0 hides it.
        string output = Play.Run("load 3\nstep\nset Player.ArrowLeft 1\nstep\nshow AttackButton\nset Player.ArrowLeft 0\nstep\nshow AttackButton");
        Assert.Contains("AttackButton: active true", output);
        Assert.Contains("AttackButton: active false", output);
    }

    [Fact]
    public void GoldRaisesTheScore()
    {
        // Each Gold trigger adds 1 to Skor and is removed once collected, so GoldText reads 1 and
        // then 2, and CoinSes plays.
        string output = Play.Run(@"load 3
spawn coin tag=Gold trigger
spawn coin2 tag=Gold trigger
touch Player coin
step
show Player
show GoldText
show CoinSes
show coin
touch Player coin2
step
show GoldText");
        Assert.Contains("PlayerMain.Skor = 1", output);
        Assert.Contains("GoldText: Text \"1\"", output);
        Assert.Contains("CoinSes: AudioSource playing true", output);
        Assert.Contains("no object named coin", output);
        Assert.Contains("GoldText: Text \"2\"", output);
    }

    [Fact]
    public void GoldBuysAnArrowForEveryTwo()
    {
        // With Skor 5 the shop must give ArrowLeft 2 and leave Skor 0, so the odd coin is not
        // kept, and GoldText follows Skor.
        string output = Play.Run("load 3\nstep\nset Player.Skor 5\nspawn shop tag=BuyArrow trigger\ntouch Player shop\nstep\nshow Player\nshow GoldText");
        Assert.Contains("PlayerMain.ArrowLeft = 2", output);
        Assert.Contains("PlayerMain.Skor = 0", output);
        Assert.Contains("GoldText: Text \"0\"", output);
    }

    [Fact]
    public void WineIsOfferedForTwentyGoldAndRestoresHealth()
    {
        // Two steps after the HealthWoman touch the offer is shown and JumpButton hidden. Buying
        // at Skor 25 and health 50 must give health 100 and Skor 5, a price of 20, and remove
        // Wine.
        string output = Play.Run(@"load 3
step
set Player.Skor 25
set Player.CurrentHealth 50
spawn woman tag=HealthWoman trigger
touch Player woman
step 2
show Text7
show BuyWineButton
show DontBuyWine
show JumpButton
press BuyWine
step
show Player
show Wine");
        Assert.Contains("Text7: active true", output);
        Assert.Contains("BuyWineButton: active true", output);
        Assert.Contains("DontBuyWine: active true", output);
        Assert.Contains("JumpButton: active false", output);
        Assert.Contains("PlayerMain.CurrentHealth = 100", output);
        Assert.Contains("PlayerMain.Skor = 5", output);
        Assert.Contains("no object named Wine", output);
    }

    [Fact]
    public void WineCanBeRefusedAndIsNotOfferedBelowItsPrice()
    {
        // Refusing removes both offer buttons; Skor 10, under the price, keeps them inactive;
        // touching WineServe with Skor 1 shows Text8 instead.
        string refused = Play.Run("load 3\nstep\nset Player.Skor 25\nspawn woman tag=HealthWoman trigger\ntouch Player woman\nstep 2\npress DontBuy\nstep\nshow BuyWineButton\nshow DontBuyWine");
        Assert.Contains("no object named BuyWineButton", refused);
        Assert.Contains("no object named DontBuyWine", refused);
        string poor = Play.Run("load 3\nstep\nset Player.Skor 10\nspawn woman tag=HealthWoman trigger\ntouch Player woman\nstep 2\nshow BuyWineButton\nshow DontBuyWine");
        Assert.Contains("BuyWineButton: active false", poor);
        Assert.Contains("DontBuyWine: active false", poor);
        string broke = Play.Run("load 3\nstep\nset Player.Skor 1\nspawn serve tag=WineServe trigger\ntouch Player serve\nstep\nshow Text8");
        Assert.Contains("Text8: active true", broke);
    }

    [Fact]
    public void DamageTakesHealthAndMovesTheHeart()
    {
        // From 100, a Ball costs 25 and turns Health[3] on; a GroundTrap then takes health to 50.
        // Health is reset to 100 before the CatapultArrow and FireShot touches, and neither may
        // drop it to 0.
        string output = Play.Run(@"load 3
spawn ball tag=Ball
touch Player ball
step
show Player
show Health[3]
spawn trap tag=GroundTrap
touch Player trap
step
show Player
set Player.CurrentHealth 100
spawn catapult tag=CatapultArrow trigger
touch Player catapult
step
show Player
set Player.CurrentHealth 100
spawn fire tag=FireShot
touch Player fire
step
show Player");
        Assert.Contains("PlayerMain.CurrentHealth = 75", output);
        Assert.Contains("Health[3]: Image enabled true", output);
        Assert.Contains("PlayerMain.CurrentHealth = 50", output);
        Assert.DoesNotContain("PlayerMain.CurrentHealth = 0", output);
    }

    [Fact]
    public void DeathShowsTryAgainAndRestartReloadsTheLevel()
    {
        // Health 0 must set Dead and Hiz 0, show TryAgainLevel1 and remove AttackButton; send
        // RestartLevel 3 reloads scene 3, where Hiz is back to 10.
        string output = Play.Run(@"load 3
step
set Player.CurrentHealth 0
step
show Player
show TryAgainLevel1
show AttackButton
send Player RestartLevel 3
step
show Player");
        Assert.Contains("PlayerMain.Dead = true", output);
        Assert.Contains("PlayerMain.Hiz = 0", output);
        Assert.Contains("TryAgainLevel1: active true", output);
        Assert.Contains("no object named AttackButton", output);
        Assert.Contains("scene 3 loaded", output);
        Assert.Contains("PlayerMain.Hiz = 10", output);
    }

    [Fact]
    public void TrapsAndTheBossKill()
    {
        // A TRAPS layer kills outright with health 0. BOSS starts inactive, so it is activated
        // before its touch, which must also kill.
        string trap = Play.Run("load 3\nspawn spikes layer=TRAPS\ntouch Player spikes\nstep 2\nshow Player");
        Assert.Contains("PlayerMain.Dead = true", trap);
        Assert.Contains("PlayerMain.CurrentHealth = 0", trap);
        string boss = Play.Run("load 3\nstep\nset BOSS.active true\ntouch Player BOSS\nstep 2\nshow Player\nshow TryAgainLevel1");
        Assert.Contains("PlayerMain.Dead = true", boss);
        Assert.Contains("TryAgainLevel1: active true", boss);
    }

    [Fact]
    public void TheTrollKingStopsWhenThePlayerDies()
    {
        // TNT followed by an Arrow hitting BOSS must give Speed 5, and the player's death must
        // drop it to 0.
        string output = Play.Run(@"load 3
spawn tnt tag=TNT trigger
touch Player tnt
step
spawn arrow tag=Arrow trigger
touch BOSS arrow
step
show BOSS
set Player.CurrentHealth 0
step
show BOSS");
        Assert.Contains("TrollKing.Speed = 5", output);
        Assert.Contains("TrollKing.Speed = 0", output);
    }

    [Fact]
    public void TheDeadCameraStopsFollowingAndKills()
    {
        // After the CameraDead touch the camera keeps only Transform and Camera. The player runs
        // right yet is alive after 150 steps counted from the touch, dead after 151, and the
        // camera stays at (0, 0, -10).
        string output = Play.Run(@"load 3
spawn edge tag=CameraDead trigger
touch Player edge
step
show MainCamera
axis Horizontal 1
step 149
show Player
step
show Player
show MainCamera");
        Assert.Contains("MainCamera: components Transform, Camera\n", output);
        Assert.Contains("PlayerMain.Dead = false", output);
        Assert.Contains("PlayerMain.Dead = true", output);
        Assert.Contains("MainCamera: position (0, 0, -10)", output);
    }

    [Fact]
    public void StoryTextsShowForTenSeconds()
    {
        // Counting from the touch step, text1 is still active after 500 steps and gone after 501;
        // the count of exactly two "active" lines pins that boundary.
        string output = Play.Run(@"load 3
spawn sign tag=Text1 trigger
touch Player sign
step
show text1
show OkumaSes
step 499
show text1
step
show text1");
        Assert.Contains("text1: active true", output);
        Assert.Contains("OkumaSes: AudioSource playing true", output);
        Assert.Contains("no object named text1", output);
        Assert.Equal(2, output.Split("text1: active").Length - 1);
    }

    [Fact]
    public void Text6NeedsTheOpal()
    {
        // Without an active OpalTaken the Text6 touch leaves text6 inactive.
        string without = Play.Run("load 3\nspawn sign tag=Text6 trigger\ntouch Player sign\nstep\nshow text6");
        Assert.Contains("text6: active false", without);
        string with = Play.Run("load 3\nstep\nset OpalTaken.active true\nspawn sign tag=Text6 trigger\ntouch Player sign\nstep\nshow text6");
        Assert.Contains("text6: active true", with);
    }

    [Fact]
    public void TheCameraZoomsInAndOut()
    {
        // Text4 and CameraAction each change fieldOfView: 80, 60 and 110 must each appear,
        // CameraAction is removed, and the final reading must be back at 80.
        string output = Play.Run(@"load 3
spawn sign tag=Text4 trigger
touch Player sign
step 6
show MainCamera
step 100
show MainCamera
spawn action tag=CameraAction trigger
touch Player action
step 156
show MainCamera
show action
step 150
show MainCamera");
        Assert.Contains("fieldOfView 80\n", output);
        Assert.Contains("fieldOfView 60\n", output);
        Assert.Contains("fieldOfView 110\n", output);
        Assert.Contains("no object named action", output);
        Assert.EndsWith("fieldOfView 80\n", output);
    }

    [Fact]
    public void TheOpalIsTakenAndTurnsIntoArrowsAtText6()
    {
        // The Opal touch activates OpalTaken and removes Opal; touching and then leaving Text6
        // activates ArrowItem and deactivates OpalTaken.
        string output = Play.Run(@"load 3
spawn gem tag=Opal trigger
touch Player gem
step
show OpalTaken
show Opal
spawn sign tag=Text6 trigger
touch Player sign
step
leave Player sign
step
show ArrowItem
show OpalTaken");
        Assert.Contains("OpalTaken: active true", output);
        Assert.Contains("no object named Opal", output);
        Assert.Contains("ArrowItem: active true", output);
        Assert.Contains("OpalTaken: active false", output);
    }

    [Fact]
    public void TheCannonIsBlownUp()
    {
        // The FABSTOP layer shows the three press-button objects. PressHERE removes fabdestroy,
        // DestroyKanon and Bone22, starts blastanim and sets shake_intensity to 0.29; blastanim is
        // gone 25 steps later, and PressButton is gone by the last show.
        string output = Play.Run(@"load 3
spawn fab layer=FABSTOP
touch Player fab
step
show PressButton
show PressButtonAnim
show PressButtonBack
press PressHERE
step
show fabdestroy
show DestroyKanon
show Bone22
show blastanim
show Player
step 25
show blastanim
show PressButton
step 75
show PressButton");
        Assert.Contains("PressButton: active true", output);
        Assert.Contains("PressButtonAnim: active true", output);
        Assert.Contains("PressButtonBack: active true", output);
        Assert.Contains("no object named fabdestroy", output);
        Assert.Contains("no object named DestroyKanon", output);
        Assert.Contains("no object named Bone22", output);
        Assert.Contains("blastanim: active true", output);
        Assert.Contains("PlayerMain.shake_intensity = 0.29", output);
        Assert.Contains("no object named blastanim", output);
        Assert.Contains("no object named PressButton", output);
    }

    [Fact]
    public void TheScarecrowOpensTheWay()
    {
        // The SCARECROW layer makes ScareCrowTrig a trigger, removes DestroyStoneRopes, activates
        // StoneForEnemy, deactivates FireballSpawner, disables FireballStop's Animator and starts
        // a 0.29 shake; five steps later fieldOfView reads 80.
        string output = Play.Run(@"load 3
spawn crow layer=SCARECROW
touch Player crow
step
show ScareCrowTrig
show DestroyStoneRopes
show StoneForEnemy
show FireballSpawner
show FireballStop
show Player
step 5
show MainCamera");
        Assert.Contains("ScareCrowTrig: Collider2D isTrigger true", output);
        Assert.Contains("no object named DestroyStoneRopes", output);
        Assert.Contains("StoneForEnemy: active true", output);
        Assert.Contains("FireballSpawner: active false", output);
        Assert.Contains("FireballStop: Animator enabled false", output);
        Assert.Contains("PlayerMain.shake_intensity = 0.29", output);
        Assert.Contains("fieldOfView 80", output);
    }

    [Fact]
    public void TheKeyOpensTheWayToLevel2()
    {
        // Deactivating Enemy reveals AnahtarEnemy and StonePiece, and the KEY layer activates
        // AnahtarAktif. With the key, the finish and exit touches show KeySuccessText and set Hiz
        // to 0. Scene 3 must still be running after the 374 steps that follow, and scene 4 must
        // load on the next step, which the regex anchors to the end.
        string output = Play.Run(@"load 3
step
set Enemy.active false
step
show AnahtarEnemy
show StonePiece
spawn key layer=KEY
touch Player key
step
show AnahtarAktif
spawn finish tag=Level2FinishText trigger
touch Player finish
spawn exit tag=Level2Text trigger
touch Player exit
step
show KeySuccessText
show Player
step 374
show
step
show");
        Assert.Contains("AnahtarEnemy: active true", output);
        Assert.Contains("StonePiece: active true", output);
        Assert.Contains("AnahtarAktif: active true", output);
        Assert.Contains("KeySuccessText: active true", output);
        Assert.Contains("PlayerMain.Hiz = 0", output);
        Assert.Contains("scene 3, time", output);
        Assert.Matches("(?s)scene 3, time .*\nscene 4 loaded: no script of this project is in it, the scene stays empty\nscene 4, time [0-9.]+, no camera\n$", output);
    }

    [Fact]
    public void WithoutTheKeyTheExitDoesNothing()
    {
        // Without the KEY touch, 400 steps pass with KeySuccessText inactive, Hiz still 10 and no
        // scene 4.
        string output = Play.Run(@"load 3
spawn finish tag=Level2FinishText trigger
touch Player finish
spawn exit tag=Level2Text trigger
touch Player exit
step 400
show KeySuccessText
show Player");
        Assert.Contains("KeySuccessText: active false", output);
        Assert.Contains("PlayerMain.Hiz = 10", output);
        Assert.DoesNotContain("scene 4", output);
    }

    [Fact]
    public void TntWakesTheBossAndPressBossDropsTheStone()
    {
        // TNT activates BOSS and PressButtonForBOSS. Two separate presses of PressBOSS, with a
        // release between, drop the stone: BossStone and RockRigid appear, BossRopes go inactive,
        // TNTObject's Animator is enabled, and TntWarn gains a Rigidbody2D with gravity 2 and mass
        // 2 and is removed within 150 steps.
        string output = Play.Run(@"load 3
spawn tnt tag=TNT trigger
touch Player tnt
step
show BOSS
show PressButtonForBOSS
press PressBOSS
step
release PressBOSS
step
press PressBOSS
step
show BossStone
show BossRopes
show TNTObject
show RockRigid
show TntWarn
step 150
show TntWarn");
        Assert.Contains("BOSS: active true", output);
        Assert.Contains("PressButtonForBOSS: active true", output);
        Assert.Contains("BossStone: active true", output);
        Assert.Contains("BossRopes: active false", output);
        Assert.Contains("TNTObject: Animator enabled true", output);
        Assert.Contains("RockRigid: active true", output);
        Assert.Contains("TntWarn: components Transform, Animator, Collider2D, Rigidbody2D\n", output);
        Assert.Contains("TntWarn: Rigidbody2D velocity (0, 0), gravityScale 2, mass 2", output);
        Assert.Contains("no object named TntWarn", output);
    }

    [Fact]
    public void OnPressDropsTheStoneButLeavesTntWarn()
    {
        // Sending OnPress directly gives the same stone drop, but TntWarn never gains a
        // Rigidbody2D, even after 200 steps.
        string output = Play.Run("load 3\nstep\nsend Player OnPress\nstep 200\nshow BossStone\nshow BossRopes\nshow TNTObject\nshow RockRigid\nshow TntWarn");
        Assert.Contains("BossStone: active true", output);
        Assert.Contains("BossRopes: active false", output);
        Assert.Contains("TNTObject: Animator enabled true", output);
        Assert.Contains("RockRigid: active true", output);
        Assert.Contains("TntWarn: components Transform, Animator, Collider2D\n", output);
    }

    [Fact]
    public void BoneSticksCarryThePlayer()
    {
        // BoneStick1 is put on a layer of its own name before the touch; the player is then
        // parented to it and grounded, FollowPath.speed reads 6 and BoneStick2 sits at x 0.12.
        // Leaving unparents and ungrounds the player, and the last run checks the same for a
        // BoneStickNew2 tag.
        string output = Play.Run(@"load 3
step
set BoneStick1.layer BoneStick1
touch Player BoneStick1
step 2
show Player
show BoneStick2
leave Player BoneStick1
step
show Player");
        Assert.Contains("parent BoneStick1", output);
        Assert.Contains("PlayerMain.Grounded = true", output);
        Assert.Contains("FollowPath.speed = 6", output);
        Assert.Contains("BoneStick2: position (0.12, 0, 0)", output);
        Assert.Contains("parent none", output);
        Assert.Contains("PlayerMain.Grounded = false", output);
        Assert.Contains("parent none", Play.Run("load 3\nstep\nspawn n tag=BoneStickNew2\ntouch Player n\nstep 2\nleave Player n\nstep\nshow Player"));
    }

    [Fact]
    public void ChainsPushAndRopesLift()
    {
        // Chain1 sets velocity (2, 24), fires the Chain1 trigger and weights Animator layer 1 to
        // 1; RopeUP sets gravityScale -1, which returns to 5 after leaving.
        string output = Play.Run(@"load 3
spawn chain tag=Chain1 trigger
touch Player chain
step 2
show Player
leave Player chain
spawn rope tag=RopeUP trigger
touch Player rope
step 2
show Player
leave Player rope
step
show Player");
        Assert.Contains("Player: Rigidbody2D velocity (2, 24)", output);
        Assert.Contains("Player: Animator Chain1 = trigger set", output);
        Assert.Contains("Player: Animator layer 1 weight 1", output);
        Assert.Contains("gravityScale -1", output);
        Assert.Contains("gravityScale 5", output);
    }

    [Fact]
    public void BirdsFlyInTwoSections()
    {
        // While ForOkTrue is touched only the first bird section is active; the second activates
        // once ForOkTrue is left.
        string output = Play.Run(@"load 3
spawn size tag=CameraSize1 trigger
touch Player size
spawn ok tag=ForOkTrue trigger
touch Player ok
step
show BirdsFirstSection
show BirdsSecondsSection
leave Player ok
step
show BirdsSecondsSection");
        Assert.Contains("BirdsFirstSection: active true", output);
        Assert.Contains("BirdsSecondsSection: active false", output);
        Assert.Contains("BirdsSecondsSection: active true", output);
    }

    [Fact]
    public void EscapeAndOnClickLeaveForTheMenus()
    {
        // Escape must load scene 0 and OnClick scene 1, each within one step.
        Assert.Contains("scene 0 loaded", Play.Run("load 3\npress Escape\nstep"));
        Assert.Contains("scene 1 loaded", Play.Run("load 3\nsend Player OnClick\nstep"));
    }

    [Fact]
    public void WarningsGoOnceHeeded()
    {
        // The WarningTree touch removes JoystickWarn and shows TapToJumpWarn, which goes once JUMP
        // is pressed.
        string output = Play.Run("load 3\nspawn tree tag=WarningTree trigger\ntouch Player tree\nstep\nshow JoystickWarn\nshow TapToJumpWarn\npress JUMP\nstep\nshow TapToJumpWarn");
        Assert.Contains("no object named JoystickWarn", output);
        Assert.Contains("TapToJumpWarn: active", output);
        Assert.Contains("no object named TapToJumpWarn", output);
    }

    [Fact]
    public void TheEndingWidensTheCameraAndPutsOutTheFireballs()
    {
        // Six steps after TextFinish and Finish, orthographicSize reads 20 and both fireballs are
        // removed.
        string output = Play.Run(@"load 3
spawn end tag=TextFinish trigger
touch Player end
spawn finish tag=Finish trigger
touch Player finish
step 6
show
show Fireball1
show Fireball2");
        Assert.Contains("orthographicSize 20", output);
        Assert.Contains("no object named Fireball1", output);
        Assert.Contains("no object named Fireball2", output);
    }

    [Fact]
    public void ShakeJittersThePlayerUntilItFades()
    {
        // The show before the first shake_intensity line must have the player off the origin;
        // intensity starts at 0.298 and reads 0 or -0 after 150 more steps.
        string output = Play.Run("load 3\nstep\nsend Player Shake\nstep\nshow Player\nstep 150\nshow Player");
        Assert.DoesNotContain("Player: position (0, 0, 0)", output.Substring(0, output.IndexOf("shake_intensity")));
        Assert.Contains("PlayerMain.shake_intensity = 0.298", output);
        Assert.Matches("PlayerMain.shake_intensity = -?0\n", output);
    }
}
