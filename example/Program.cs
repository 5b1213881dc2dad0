using System;

/// <summary>
/// Builds the `first` scene and reads commands, one a line, from standard input.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Host.Run(Console.In, Console.Out, Console.IsInputRedirected);
	}
}
