// A plain stand-in for XNA's gamer profiles: nobody is ever signed in, so
// Gamer.SignedInGamers[player] is always null.
namespace Microsoft.Xna.Framework.GamerServices
{
    public abstract class Gamer
    {
        private static readonly SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        /// <summary>
        /// The signed-in profiles by pad: always empty.
        /// </summary>
        public static SignedInGamerCollection SignedInGamers
        {
            get { return signedInGamers; }
        }

        public string Gamertag { get; private set; }
    }

    public sealed class SignedInGamer : Gamer
    {
        private SignedInGamer()
        {
        }

        public bool IsGuest { get; private set; }

        public bool IsSignedInToLive { get; private set; }

        public GamerPrivileges Privileges { get; private set; }
    }

    public sealed class SignedInGamerCollection
    {
        internal SignedInGamerCollection()
        {
        }

        /// <summary>
        /// Nobody is signed in on any pad.
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }

    public sealed class GamerPrivileges
    {
        private GamerPrivileges()
        {
        }

        public bool AllowPurchaseContent { get; private set; }
    }

    public sealed class GamerPresence
    {
        private GamerPresence()
        {
        }
    }
}
