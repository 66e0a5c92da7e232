namespace Rebound
{
#if WINDOWS || XBOX || LINUX
    static class Program
    {
        /// <summary>
        /// The main entry point for the game.
        /// </summary>
        static void Main(string[] args)
        {
            using (Rebound game = new Rebound())
            {
                game.Run();
            }
        }
    }
#endif
}
