/*
 * Creates a Game1, runs its loop, and disposes it once the loop exits.
 */
using hex2array;

namespace Blood_Omen_2_Compiler{
static class Program {
	static void Main(string[] args) {
		using (Game1 game = new Game1()) {game.Run();}}
}}
