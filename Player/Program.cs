using System;
using System.Text;

/// <summary>
/// Starts the game: reads the player's commands from standard input until it ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Host host = Host.Start(Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            host.Execute(line);
        }
    }
}
