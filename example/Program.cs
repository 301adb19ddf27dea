using UnityEngine;

// The host's part for one small train level (see README.md).
static class Program
{
	static void Main()
	{
		Engine.Frame();
	}
}
