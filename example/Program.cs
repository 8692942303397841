using System;

/// <summary>
/// Starts the game at scene 0 and plays it from typed commands, one a line.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host host = new Host();
		host.Start();
		string line;
		while (!host.Quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				host.Run(line);
			}
			catch (FormatException)
			{
				Console.WriteLine("? " + line.Trim());
			}
		}
	}
}
