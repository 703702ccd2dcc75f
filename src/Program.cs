namespace FroggerLike
{
    /// <summary>
    /// The main class.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // Disposing the game when Run returns frees its graphics resources.
            using (MainGame game = new MainGame())
            {
                game.Run();
            }
        }
    }
}
