using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs play's commands as a user types them and hands back what play printed.</summary>
public static class Play
{
    public static string Run(string commands)
    {
        StringWriter output = new StringWriter();
        Interpreter interpreter = new Interpreter(output);
        foreach (string line in commands.Split('\n'))
        {
            interpreter.Run(line);
        }
        Assert.DoesNotContain("Exception", output.ToString());
        return output.ToString();
    }
}
