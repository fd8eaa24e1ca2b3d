// The game's start: `dotnet run --project play -- [N]` loads build index N (3, level 1, by default), then reads
// play's commands from standard input, one a line, until the input ends.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Interpreter interpreter = new Interpreter(Console.Out);
        int index;
        interpreter.Load(args.Length > 0 && int.TryParse(args[0], out index) ? index : 3);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            interpreter.Run(line);
        }
    }
}
