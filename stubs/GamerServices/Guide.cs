// A plain stand-in for XNA's Guide and GamerServicesComponent: sign-in and marketplace are
// Xbox services that are not rebuilt. The game is always in trial mode (unpaid); only a
// test's own call may change that. The storage device selector hands over the disk device.
using System;
using System.Threading.Tasks;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        /// <summary>
        /// True (trial) unless a test sets it; no game code may set it.
        /// </summary>
        public static bool IsTrialMode { get; set; } = true;

        /// <summary>
        /// The Guide is never shown.
        /// </summary>
        public static bool IsVisible
        {
            get { return false; }
        }

        /// <summary>
        /// Does nothing: there is no marketplace.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }

        /// <summary>
        /// Does nothing: there is no sign-in.
        /// </summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
        }

        /// <summary>
        /// Selects the disk at once and calls the callback before returning.
        /// </summary>
        public static IAsyncResult BeginShowStorageDeviceSelector(AsyncCallback callback, object state)
        {
            TaskCompletionSource<StorageDevice> selector = new TaskCompletionSource<StorageDevice>(state);
            selector.SetResult(new StorageDevice());
            if (callback != null)
                callback(selector.Task);
            return selector.Task;
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }
    }

    /// <summary>
    /// Does nothing beyond being a component.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }
}
