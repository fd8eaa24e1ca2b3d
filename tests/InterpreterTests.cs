/*
 * Feeds one script of bad commands to Play.Run and checks that each mistake gets its own message
 * while the later lines still run, ending with a valid set that must show.
 */
using Xunit;

public class InterpreterTests
{
    [Fact]
    public void MisreadLinesAreReportedAndPlayGoesOn()
    {
        string output = Play.Run("load 3\nstep\njump\nshow Nobody\nset Player.Nothing 1\nsend Player Fly\nspawn x NoScript\nstep two\nstep 99999999999\nset Player.Skor 99999999999\nsend Player RestartLevel 99999999999\nset Player.Skor 3 # a comment\nshow Player");
        Assert.Contains("unknown command: jump", output);
        Assert.Contains("no object named Nobody", output);
        Assert.Contains("no field Nothing on Player", output);
        Assert.Contains("no method Fly with 0 argument(s) on Player", output);
        Assert.Contains("no script named NoScript", output);
        Assert.Contains("not a number: two", output);
        Assert.Contains("not a number: 99999999999", output);
        // The eleven-digit value overflows Int32, so set and send must each report it as not a
        // Int32, while step reports it as not a number.
        Assert.Equal(2, output.Split("not a Int32: 99999999999").Length - 1);
        Assert.Contains("PlayerMain.Skor = 3", output);
    }
}
