namespace Blood_Omen_2_Extractor
{
#if WINDOWS || XBOX
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            using (hex2array.Game1 game = new hex2array.Game1())
            {
                game.Run();
            }
        }
    }
#endif
}
