// Stand-in for XNA 4's Microsoft.Xna.Framework.GamerServices (Xbox LIVE sign-in, Guide overlay,
// trial licence and marketplace), which MonoGame does not have. None of it is rebuilt: nobody is
// signed in, no overlay is shown, the game answers "trial" and the store does nothing.
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The gamer services pump; there is nothing to pump.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }

    public static class Guide
    {
        /// <summary>
        /// No Guide overlay is ever shown.
        /// </summary>
        public static bool IsVisible
        {
            get { return false; }
        }

        /// <summary>
        /// Starts true; only a test's own call changes it.
        /// </summary>
        public static bool SimulateTrialMode = true;

        /// <summary>
        /// Trial (unpaid) as long as SimulateTrialMode is true.
        /// </summary>
        public static bool IsTrialMode
        {
            get { return SimulateTrialMode; }
        }

        /// <summary>
        /// There is no store: nothing happens.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }
    }

    public static class Gamer
    {
        public static readonly SignedInGamerCollection SignedInGamers = new SignedInGamerCollection();
    }

    public class SignedInGamerCollection
    {
        /// <summary>
        /// Nobody is signed in, so every pad gives null.
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }

    public class SignedInGamer
    {
        public string Gamertag;
    }
}
