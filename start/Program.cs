// The program's start: does Unity's part (builds the bootstrap scene and runs the frame loop).
// It grows with its own issue; until the game builds it only says so.
using System;

static class Program
{
	static int Main(string[] args)
	{
		Console.WriteLine("start: the game's root class ComNGCApp does not build yet (see README).");
		return 0;
	}
}
