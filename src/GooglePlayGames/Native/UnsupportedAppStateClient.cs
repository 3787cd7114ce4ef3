/*
 * Stands in for an app state client when that feature is not supported. It keeps a message, and
 * both operations throw with it.
 */
namespace GooglePlayGames.Native
{
    using GooglePlayGames.BasicApi;
    using System;
    using GooglePlayGames.OurUtils;

    internal class UnsupportedAppStateClient : AppStateClient
    {
        private readonly string mMessage;

        internal UnsupportedAppStateClient(string message)
        {
            mMessage = Misc.CheckNotNull(message);
        }

        public void LoadState(int slot, OnStateLoadedListener listener)
        {
            // UpdateState throws in the same way, so neither call reaches its listener.
            throw new NotImplementedException(mMessage);
        }

        public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener)
        {
            throw new NotImplementedException(mMessage);
        }
    }
}
