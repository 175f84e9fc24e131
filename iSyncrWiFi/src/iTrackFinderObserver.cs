/*
 * Declares a callback that receives each found track as a SongInfo.
 */
using n_iSyncrLib;
using System.Security.Cryptography;

namespace iSyncrWiFi
{
    internal interface iTrackFinderObserver
    {
        void trackFound(SongInfo track);
    }
}
