using Xunit;

public class Level1Tests
{
    [Fact]
    public void GoldRaisesTheScore()
    {
        string output = Play.Run(@"load 3
spawn coin tag=Gold trigger
touch Player coin
step
show Player
show GoldText
show coin");
        Assert.Contains("PlayerMain.Skor = 1", output);
        Assert.Contains("GoldText: Text \"1\"", output);
        Assert.Contains("no object named coin", output);
    }
}
