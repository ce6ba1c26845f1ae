/*
 * Creates the game, runs its loop, and disposes it on exit.
 */
namespace JimmyVsZombies
{
    public static class Program
    {
        static void Main()
        {
            using (JimmyVsZombies game = new JimmyVsZombies())
            {
                game.Run();
            }
        }
    }
}
