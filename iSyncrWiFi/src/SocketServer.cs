/*
 * Serves one connected client on its own thread. A polling loop reads a one-byte command and an
 * 8-byte length, then dispatches to handlers. The handlers send playlist and track listings,
 * stream song files and album art, apply play counts, ratings, playlists and bookmarks, and
 * receive uploads into a temporary file that is MD5-checked before being moved into place.
 * ReceivePassword and IdentifyHost run without the per-connection authenticated flag; every other
 * handled command first requires it, and only ReceivePassword sets it. Listings come from a
 * TuneParser over the library XML when ParseXML is on and loading succeeds, otherwise from
 * TuneHelper. Upload resume state is static, so all connections share it under one lock.
 */
using iTunesLib;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Linq;

namespace iSyncrWiFi
{
    /// <summary>
    /// Each instance owns one socket and one worker thread for the life of the connection. Running
    /// and Authenticated let outside code read flags that only the worker thread and Close change.
    /// </summary>
    class SocketServer
    {
        /// <summary>
        /// Upper bounds on the length the client declares after a command byte, checked in
        /// readCommand before any payload is read; a larger value raises InvalidDataException,
        /// which ends the session. MaxPlayCountLength also caps playlists and bookmarks,
        /// MaxSongInfoLength caps the JSON for SendSongsInPlaylist2/3, and MaxAmazonMp3Length
        /// (16777216 bytes, 16 MiB) also caps the photo and video path lists and upload paths.
        /// </summary>
        private const int MaxPlaylistLength = 1024;
        private const int MaxPasswordLength = 256;
        private const int MaxPlayCountLength = 1048576;
        private const int MaxSongRatingLength = 1048576;
        private const int MaxAmazonMp3Length = 16777216;
        private const int MaxSongInfoLength = 1024;
        /// <summary>
        /// Size of the length field read after each command byte and again inside ReceivePassword;
        /// it is decoded with SafeBitConverter.ToInt64 into a long.
        /// </summary>
        private const int LengthSize = 8;
        /// <summary>
        /// SendSongsInPlaylist compares the client's playlist name to these literal strings. A
        /// match sends the matching podcast set through SendUnplayedPodcasts instead of looking up
        /// an ordinary playlist.
        /// </summary>
        public const string UnplayedAudioPodcasts = "Unplayed Audio Podcasts";
        public const string UnplayedVideoPodcasts = "Unplayed Video Podcasts";
        /// <summary>
        /// Orders podcast tracks as keys of the SortedList in SendUnplayedPodcasts: by album
        /// (case-insensitive, current culture), then by release date, then by name, then by a final
        /// numeric tiebreak. SortedList treats keys that compare as 0 as the same key, so that last
        /// tiebreak decides whether two tracks with the same album, date and name can both be kept.
        /// </summary>
        public class PodcastSorter : IComparer<iTunesLib.IITFileOrCDTrack>, IComparer<SongInfo>
        {
            int IComparer<iTunesLib.IITFileOrCDTrack>.Compare(iTunesLib.IITFileOrCDTrack x, iTunesLib.IITFileOrCDTrack y)
            {
                int compare = StringComparer.CurrentCultureIgnoreCase.Compare(x.Album, y.Album);
                if (compare != 0)
                {
                    return compare;
                }

                // The difference is truncated to whole seconds, so releases less than a second
                // apart count as the same date and fall through to the name comparison. Example: x
                // released at 10:00:05 and y at 10:00:00 gives 5, which returns 1, so within an
                // album older episodes come first.
                long released = (long)(x.ReleaseDate - y.ReleaseDate).TotalSeconds;
                if (released > 0)
                {
                    return 1;
                }
                else if (released < 0)
                {
                    return -1;
                }
                else
                {
                    /// Same album or no album set.
                    int compare2 = StringComparer.CurrentCultureIgnoreCase.Compare(x.Name, y.Name);
                    if (compare2 != 0)
                    {
                        return compare2;
                    }
                    // Subtraction gives the sign directly. Example: indexes 3 and 7 give -4, so x
                    // sorts before y.
                    return x.PlayOrderIndex - y.PlayOrderIndex;
                }
            }
            /// <summary>
            /// Same ordering for SongInfo values. ReleaseDate is already a number here and is
            /// subtracted directly, and TrackNum replaces PlayOrderIndex as the last tiebreak.
            /// </summary>
            int IComparer<SongInfo>.Compare(SongInfo x, SongInfo y)
            {
                int compare = StringComparer.CurrentCultureIgnoreCase.Compare(x.Album, y.Album);
                if (compare != 0)
                {
                    return compare;
                }

                // Only the sign of this long difference is used. It is mapped to ±1 below, so a
                // large gap between dates cannot overflow the int result.
                long released = x.ReleaseDate - y.ReleaseDate;
                if (released > 0)
                {
                    return 1;
                }
                else if (released < 0)
                {
                    return -1;
                }
                else
                {
                    /// Same album or no album set.
                    int compare2 = StringComparer.CurrentCultureIgnoreCase.Compare(x.Name, y.Name);
                    if (compare2 != 0)
                    {
                        return compare2;
                    }
                    // Both track numbers are cast to int before subtracting. Example: tracks 2 and
                    // 5 give -3, so track 2 sorts first.
                    return (int)x.TrackNum - (int)y.TrackNum;
                }
            }
        }
        public bool Running
        {
            get { return _run; }
        }
        public bool Authenticated
        {
            get { return _authenticated; }
        }



        /// <summary>
        /// Passed to every TuneParser this connection builds. It starts at DateTime.MinValue and is
        /// set to DateTime.Now after each successful play-count, playlist, bookmark or rating
        /// update on this connection.
        /// </summary>
        private DateTime _last_iTunesUpdateTime = DateTime.MinValue;
        private SafeSocket _sock;
        private DRAVONOSettings _settings;
        private int _threadNumber;
        private bool _run;
        private bool _authenticated;
        /// <summary>
        /// Receive buffers reused for every command: one byte for the command code and LengthSize
        /// bytes for its length. Only the worker thread's call chain reads into them.
        /// </summary>
        private byte[] _cmdBinary = new byte[1];
        private byte[] _lenBinary = new byte[LengthSize];
        /// <summary>
        /// Shared by every connection: the SongInfo of the upload whose temp file ReceiveAmazonMp3
        /// may resume, and the client path of the temp file ReceiveFile may resume. Both methods
        /// hold _amazonTmpFileLock while using these fields and their temp files, so uploads from
        /// different connections run one at a time.
        /// </summary>
        static private SongInfo _amazonTmpFileSongInfo = null;
        static private string _partialFilePath = null;
        static private Object _amazonTmpFileLock = new Object();
        /// <summary>
        /// Stores the socket and settings, marks the session as running and unauthenticated, and
        /// then starts ThreadProc on a new thread right away. Callers only construct the object;
        /// they never start the thread themselves.
        /// </summary>
        public SocketServer(SafeSocket sock, DRAVONOSettings settings, int index)
        {
            _sock = sock;
            _settings = settings;
            _threadNumber = index;
            _run = true;
            _authenticated = false;

            Thread t = new Thread(new ThreadStart(ThreadProc));
            t.Start();
        }

        /// <summary>
        /// Can be called from another thread or from ThreadProc's finally block. Clearing _run
        /// makes the loop stop at its next check. Nulling _sock after closing it makes a repeat
        /// call only log.
        /// </summary>
        public void Close()
        {
            Logger.Log(_threadNumber, string.Format("Closing #{0}", _threadNumber));
            _run = false;
            if (_sock != null)
            {
                _sock.Close();
                _sock = null;
            }
        }

        /// <summary>
        /// Runs one command at a time until _run is cleared. Every exception a handler lets escape
        /// is caught here, clears _run and (with one exception) is logged, so a failed command ends
        /// the whole session rather than just that command. The finally block releases TuneHelper
        /// if it was opened and closes the socket.
        /// </summary>
        private void ThreadProc()
        {
            bool iTunesIsOpen = false;
            int commandCount = 0;
            try
            {
                while (_run)
                {
                    try
                    {
                        
                        // Poll waits up to 1000 microseconds. When it reports the socket readable
                        // and isAvailable also returns true, the session ends here with nothing
                        // read. Otherwise a positive byte count leads to readCommand, and an idle
                        // socket sleeps 100 ms before polling again.
                        if (_sock.Poll(1000, SelectMode.SelectRead) && _sock.isAvailable())
                        {
                            _run = false;
                            return;
                        }
                        if (_sock.getAvailableToRead() > 0)
                        {
                            commandCount++;
                            readCommand(ref iTunesIsOpen);
                        }
                        else
                        {
                            Thread.Sleep(100);
                        }
                    }
                    catch (System.Net.Sockets.SocketException e)
                    {
                        _run = false;
                        Logger.Log(_threadNumber, e.ToString());
                    }
                    catch (ObjectDisposedException e)
                    {
                        _run = false;
                        Logger.Log(_threadNumber, e.ToString());
                    }
                    catch (System.Runtime.InteropServices.COMException e)
                    {
                        _run = false;
                        Logger.Log(_threadNumber, e.ToString());
                        // A COM failure from the library both ends the session and shows the user
                        // a localized notification containing the COM error code.
                        MainForm.Notify(string.Format(MyStrings.genString(tLocString.ErrorOpeningiTunesNotification), e.ErrorCode));
                    }
                    catch (InvalidDataException e)
                    {
                        _run = false;
                        Logger.Log(_threadNumber, e.ToString());
                    }
                    catch (Exception e)
                    {
                        _run = false;
                        // An exception whose message is exactly "Socket closed" ends the session
                        // without being logged; any other exception is logged in full.
                        if (!e.Message.Equals("Socket closed"))
                        {
                            Logger.Log(_threadNumber, e.ToString());
                        }
                    }
                }
            }
            finally
            {
                // readCommand sets this flag before the first non-IdentifyHost command is
                // dispatched, even when opening failed. Release therefore runs for every session
                // that got that far, and for no other.
                if (iTunesIsOpen)
                {
                    TuneHelper.Release();
                }
                Close();
            }
        }

        /// <summary>
        /// Reads one command byte, then (except for IdentifyHost) the 8-byte length, opens
        /// TuneHelper once per session, and dispatches. The ref flag lives in ThreadProc, so it
        /// persists across calls and the open is attempted only once.
        /// </summary>
        private void readCommand(ref bool iTunesIsOpen)
        {
            Commands command;
            long inputLen;

            bool success = false;
            do
            {
                try
                {
                    
                    // The receive is retried for as long as it fails with SocketError.NoData. Any
                    // other socket error is rethrown to ThreadProc, which ends the session.
                    _sock.Receive(_cmdBinary);
                    success = true;
                }
                catch (System.Net.Sockets.SocketException e)
                {
                    if (e.SocketErrorCode != System.Net.Sockets.SocketError.NoData)
                    {
                       throw e;
                    }
                }
            } while (!success);
            // The byte is cast to Commands without validation. A value with no matching case
            // reaches the default branch, which sends nothing back.
            command = (Commands)_cmdBinary[0];

            // Every command but IdentifyHost is accompanied by an encoded length.
            if (command == Commands.IdentifyHost)
            {
                Logger.Log(_threadNumber, "Identifing Host");
                IdentifyHost();
                return;
            }

            // The length is read before authentication is checked, so even a command rejected for
            // lack of a password has its 8-byte length consumed.
            _sock.Receive(_lenBinary);
            inputLen = SafeBitConverter.ToInt64(_lenBinary, 0);
            Logger.Log(_threadNumber, string.Format("Command = {0}, Len = {1}", (int)command, inputLen));

            try
            {
                // Every exception from Open is swallowed. Handlers then run against whatever state
                // TuneHelper was left in, and a COM error from a later call ends the session
                // through ThreadProc.
                if (!iTunesIsOpen)
                {
                    TuneHelper.Open();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Even if the open failed we don't want to try any later.
                iTunesIsOpen = true;
            }

            switch (command)
            {
                case Commands.SendPlaylistNames:
                    {
                        // An unauthenticated client gets a ReceivePassword frame with an empty
                        // payload. The command itself is skipped, but the session stays open.
                        if (!Authenticated)
                        {
                            RequirePassword();
                            break;
                        }
                        if (inputLen != 0)
                        {
                            throw new InvalidDataException("SendPlaylistNames requires a zero length.");
                        }
                        Logger.Log(_threadNumber, "Sending playlist names.");
                        SendPlaylistNames();
                        break;
                    }
                case Commands.SendPlaylistNames2:
                    {
                        if (!Authenticated)
                        {
                            RequirePassword();
                            break;
                        }
                        if (inputLen != 0)
                        {
                            throw new InvalidDataException("SendPlaylistNames2 requires a zero length.");
                        }
                        Logger.Log(_threadNumber, "Sending playlist names (2).");
                        SendPlaylistNames2();
                        break;
                    }
                case Commands.SendSongsInPlaylist:
                    {
                        if (!Authenticated)
                        {
                            RequirePassword();
                            break;
                        }
                        // The playlist name must be 1 to 1024 bytes long; zero, negative or larger
                        // values end the session.
                        if (inputLen <= 0 || inputLen > MaxPlaylistLength)
                        {
                            throw new InvalidDataException("SendSongsInPlaylist requires a playlist name.");
                        }
                        Logger.Log(_threadNumber, "Sending songs in playlist.");
                        SendSongsInPlaylist(inputLen);
                        break;
                    }
                case Commands.SendSongsInPlaylist2:
                    {
                        if (!Authenticated)
                        {
                            RequirePassword();
                            break;
                        }
                        if (inputLen <= 0 || inputLen > MaxSongInfoLength)
                        {
                            throw new InvalidDataException("SendSongsInPlaylist2 requires a playlist name.");
                        }
                        Logger.Log(_threadNumber, "Sending songs in playlist (2).");
                        SendSongsInPlaylist2(inputLen);
                        break;
                    }
                case Commands.SendSongsInPlaylist3:
                    {
                        if (!Authenticated)
                        {
                            RequirePassword();
                            break;
                        }
                        if (inputLen <= 0 || inputLen > MaxSongInfoLength)
                        {
                            throw new InvalidDataException("SendSongsInPlaylist2 requires a playlist name.");
                        }
                        Logger.Log(_threadNumber, "Sending songs in playlist (2).");
                        SendSongsInPlaylist3(inputLen);
                        break;
                    }
                // This command is allowed before authentication. Only the upper bound is checked;
                // ReceivePassword then reads a second length of its own after sending the stored
                // hash.
                case Commands.ReceivePassword:
                    {
                        if (inputLen > MaxPasswordLength)
                        {
                            throw new InvalidDataException("ReceivePassword requires a password.");
                        }
                        Logger.Log(_threadNumber, "Receiving password.");
                        ReceivePassword(inputLen);
                        break;
                    }
                case Commands.ReceivePlayCounts:
                    {
                        if (!Authenticated)
                        {
                            RequirePassword();
                            break;
                        }
                        if (inputLen <= 0 || inputLen > MaxPlayCountLength)
                        {
                            throw new InvalidDataException("ReceivePlayCounts requires data.");
                        }
                        Logger.Log(_threadNumber, "Receiving play counts.");
                        ReceivePlayCounts(inputLen);
                        break;
                    }
                case Commands.ReceiveSongRatings:
                    {
                        if (!Authenticated)
                        {
                            RequirePassword();
                            break;
                        }
                        if (inputLen <= 0 || inputLen > MaxSongRatingLength)
                        {
                            throw new InvalidDataException("ReceiveSongRatings requires data.");
                        }
                        Logger.Log(_threadNumber, "Receiving song ratings.");
                        ReceiveRatings(inputLen);
                        break;
                    }
                case Commands.SendFile:
                    {
                        if (!Authenticated)
                        {
                            RequirePassword();
                            break;
                        }
                        // SendFile and SendAlbumArt reject only a negative length. The length
                        // sizes the encoded SongInfo they read, and the 8-byte offset that follows
                        // is read outside it.
                        if (inputLen < 0)
                        {
                            throw new InvalidDataException("SendFile requires a high ID and a low ID and offset");
                        }
                        Logger.Log(_threadNumber, "Sending file.");
                        SendFile(inputLen);
                        break;
                    }
                case Commands.SendAlbumArt:
                    {
                        if (!Authenticated)
                        {
                            RequirePassword();
                            break;
                        }
                        if (inputLen < 0)
                        {
                            throw new InvalidDataException("SendAlbumArt requires a high ID and a low ID and offset");
                        }
                        Logger.Log(_threadNumber, "Sending album art.");
                        SendAlbumArt(inputLen);
                        break;
                    }
                case Commands.ReceiveAmazonMp3:
                    {
                        if (!Authenticated)
                        {
                            RequirePassword();
                            break;
                        }
                        if (inputLen <= 0 || inputLen > MaxAmazonMp3Length)
                        {
                            throw new InvalidDataException("ReceiveAmazonMp3 requires data.");
                        }
                        Logger.Log(_threadNumber, "Receiving Amazon MP3.");
                        ReceiveAmazonMp3(inputLen);
                        break;
                    }
                case Commands.DoesTrackExist:
                    {
                        if (!Authenticated)
                        {
                            RequirePassword();
                            break;
                        }
                        if (inputLen <= 0 || inputLen > MaxSongInfoLength)
                        {
                            throw new InvalidDataException("DoesTrackExist requires a SongInfo.");
                        }
                        Logger.Log(_threadNumber, "Does Track Exist?");
                        DoesTrackExist(inputLen);
                        break;
                    }
                case Commands.GetPhotosToUpload:
                    {
                        if (!Authenticated)
                        {
                            RequirePassword();
                            break;
                        }
                        if (inputLen <= 0 || inputLen > MaxAmazonMp3Length)
                        {
                            throw new InvalidDataException("ReceiveAmazonMp3 requires data.");
                        }
                        // The two path queries differ only in the base folder: GetPhotosToUpload
                        // checks PhotoPath and GetVideosToUpload checks VideoPath.
                        // GetPathsWithNoFile answers both.
                        string photoPath = _settings.PhotoPath;
                        GetPathsWithNoFile(inputLen, photoPath);
                        break;
                    }
                case Commands.UploadPhoto:
                    {
                        if (!Authenticated)
                        {
                            RequirePassword();
                            break;
                        }
                        if (inputLen <= 0 || inputLen > MaxAmazonMp3Length)
                        {
                            throw new InvalidDataException("ReceivePhoto requires data.");
                        }
                        Logger.Log(_threadNumber, "Receiving Photo.");
                        ReceivePhoto(inputLen);
                        break;
                    }
                case Commands.GetVideosToUpload:
                    {
                        if (!Authenticated)
                        {
                            RequirePassword();
                            break;
                        }
                        if (inputLen <= 0 || inputLen > MaxAmazonMp3Length)
                        {
                            throw new InvalidDataException("ReceiveAmazonMp3 requires data.");
                        }
                        string photoPath = _settings.VideoPath;
                        Logger.Log(_threadNumber, "Video Upload Path = " + photoPath);
                        GetPathsWithNoFile(inputLen, photoPath);
                        break;
                    }
                case Commands.UploadVideo:
                    {
                        if (!Authenticated)
                        {
                            RequirePassword();
                            break;
                        }
                        if (inputLen <= 0 || inputLen > MaxAmazonMp3Length)
                        {
                            throw new InvalidDataException("ReceiveVideo requires data.");
                        }
                        Logger.Log(_threadNumber, "Receiving Video.");
                        ReceiveVideo(inputLen);
                        break;
                    }
                case Commands.ReceivePlaylists:
                    {
                        if (!Authenticated)
                        {
                            RequirePassword();
                            break;
                        }
                        if (inputLen <= 0 || inputLen > MaxPlayCountLength)
                        {
                            throw new InvalidDataException("ReceivePlaylists requires data.");
                        }
                        Logger.Log(_threadNumber, "Receiving playlists.");
                        ReceivePlaylists(inputLen);
                        break;
                    }
                case Commands.ReceiveBookmarks:
                    {
                        if (!Authenticated)
                        {
                            RequirePassword();
                            break;
                        }
                        if (inputLen <= 0 || inputLen > MaxPlayCountLength)
                        {
                            throw new InvalidDataException("ReceiveBookmarks requires data.");
                        }
                        Logger.Log(_threadNumber, "Receiving bookmarks.");
                        ReceiveBookmarks(inputLen);
                        break;
                    }
                // Unknown command codes are ignored; no reply is written.
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Picks the playlist source, copies the names in enumeration order into an array, and
        /// sends it as one BitHelper-encoded frame under SendPlaylistNames. A COM failure sends an
        /// empty ITunesException frame and rethrows, which ends the session.
        /// </summary>
        private void SendPlaylistNames()
        {
            try
            {
                TuneParser tunes = null;
                ICollection<iTunesPlaylist> playlists = null;

                // TuneParser is tried only when ParseXML is set and GetXMLPathg returns a
                // non-empty path. Any exception while building it is logged and the method falls
                // back to TuneHelper.GetPlaylistsg.
                if (DRAVONOSettings.Singleton.ParseXML)
                {
                    try
                    {
                        string xmlPath = TuneHelper.GetXMLPathg();
                        if (xmlPath.Length > 0)
                        {
                            tunes = new TuneParser(xmlPath, _last_iTunesUpdateTime);
                        }
                    }
                    catch (Exception)
                    {
                        Logger.Log(_threadNumber, "Error loading TuneParser.");
                        tunes = null;
                    }
                }

                if (tunes != null)
                {
                    Logger.Log(_threadNumber, "Using TuneParser.");
                    playlists = tunes.getPlaylists();
                }
                else
                {
                    Logger.Log(_threadNumber, "Using TuneHelper.");
                    playlists = TuneHelper.GetPlaylistsg(true);
                }

                string[] names = new string[playlists.Count];
                int i = 0;
                foreach (iTunesPlaylist playlist in playlists)
                {
                    names[i] = playlist.name;
                    i++;
                }

                Logger.Log(_threadNumber, string.Format("Playlist Count: {0}", playlists.Count));
                Logger.Log(_threadNumber, "Sending PlaylistNames.");
                byte[] data = BitHelper.Encode(names);
                WriteToSocket(Commands.SendPlaylistNames, data);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                WriteToSocket(Commands.ITunesException, new byte[0]);
                throw;
            }
        }

        /// <summary>
        /// Same playlist source as SendPlaylistNames, but the reply is indented JSON text: an
        /// object with Count and a Playlists array of objects with Name, Type, ID and, when known,
        /// TrackCount. The text is BitHelper-encoded and sent under SendPlaylistNames2.
        /// </summary>
        private void SendPlaylistNames2()
        {
            try
            {
                TuneParser tunes = null;
                ICollection<iTunesPlaylist> playlists = null;

                if (DRAVONOSettings.Singleton.ParseXML)
                {

                    try
                    {
                        string xmlPath = TuneHelper.GetXMLPathg();
                        if (xmlPath.Length > 0)
                        {
                            tunes = new TuneParser(xmlPath, _last_iTunesUpdateTime);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log(_threadNumber, "Error loading TuneParser2." + e.Message + e.StackTrace);
                        tunes = null;
                    }
                }

                if (tunes != null)
                {
                    Logger.Log(_threadNumber, "Using TuneParser2.");
                    playlists = tunes.getPlaylists();
                }
                else
                {
                    Logger.Log(_threadNumber, "Using TuneHelper2.");

                    playlists = TuneHelper.GetPlaylistsg(true);
                }

                Logger.Log(_threadNumber, string.Format("Playlist Count2: {0}", playlists.Count));

                StringWriter stringWriter = new StringWriter();
                using (JsonWriter jsonWriter = new JsonTextWriter(stringWriter))
                {
                    jsonWriter.Formatting = Formatting.Indented;

                    jsonWriter.WriteStartObject();
                    jsonWriter.WritePropertyName("Count");
                    jsonWriter.WriteValue(playlists.Count);
                    jsonWriter.WritePropertyName("Playlists");
                    jsonWriter.WriteStartArray();

                    foreach (iTunesPlaylist playlist in playlists)
                    {
                        jsonWriter.WriteStartObject();
                        jsonWriter.WritePropertyName("Name");
                        jsonWriter.WriteValue(playlist.name);
                        jsonWriter.WritePropertyName("Type");
                        jsonWriter.WriteValue(playlist.type);
                        jsonWriter.WritePropertyName("ID");
                        // ID is always written as -1. A client that echoes this object back to
                        // SendSongsInPlaylist2 or 3 therefore sends -1 as the ID.
                        jsonWriter.WriteValue(-1);

                        // A trackCount of -1 means the count is unknown, and the property is left
                        // out. Example: a playlist with 120 tracks gets "TrackCount": 120, while
                        // one with -1 has no TrackCount entry.
                        if (playlist.trackCount != -1)
                        {
                            jsonWriter.WritePropertyName("TrackCount");
                            jsonWriter.WriteValue(playlist.trackCount);
                        }

                        jsonWriter.WriteEndObject();
                    }
                    jsonWriter.WriteEndArray();
                    jsonWriter.WriteEndObject();
                }
                if (DRAVONOSettings.Singleton.Verbose)
                {
                    Logger.Log(_threadNumber, stringWriter.ToString());
                }
                byte[] data = BitHelper.Encode(stringWriter.ToString());
                Logger.Log(_threadNumber, "Sending PlaylistNames2.");
                WriteToSocket(Commands.SendPlaylistNames2, data);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                Logger.Log(e);
                WriteToSocket(Commands.ITunesException, new byte[0]);
                throw;
            }
        }

        /// <summary>
        /// Reads the playlist name as UTF-8 and streams its tracks. The reply is the byte 1, the
        /// track count twice, one encoded SongInfo per track, and a terminator from
        /// SongInfo.TerminateSong. Any non-COM failure sends an empty SendSongsInPlaylist frame and
        /// rethrows, ending the session.
        /// </summary>
        private void SendSongsInPlaylist(long inputLen)
        {
            try
            {
                byte[] buffer = _sock.ReceiveLazy(inputLen);
                string clientPlaylistName = Encoding.UTF8.GetString(buffer);
                Logger.Log(_threadNumber, string.Format("Playlist name = {0}", clientPlaylistName));

                int numTracks = 0;

                TuneParser tunes = null;
                iTunesPlaylist playlist = null;

                if (DRAVONOSettings.Singleton.ParseXML)
                {
                    try
                    {
                        string xmlPath = TuneHelper.GetXMLPathg();
                        if (xmlPath.Length > 0)
                        {
                            tunes = new TuneParser(xmlPath, _last_iTunesUpdateTime);
                        }
                    }
                    catch (Exception)
                    {
                        Logger.Log(_threadNumber, "Error loading TuneParser.");
                        tunes = null;
                    }
                }
                // Attempt to use TuneParser
                if (tunes != null)
                {
                    Logger.Log(_threadNumber, "Using TuneParser.");
                    ICollection<iTunesPlaylist> playlists = tunes.getPlaylists();
                    // Names are compared with exact, case-sensitive string equality, and the first
                    // match wins, so duplicate names always resolve to the earliest playlist in
                    // the list.
                    foreach (iTunesPlaylist p in playlists)
                    {
                        if (p.name == clientPlaylistName)
                        {
                            playlist = p;

                            if (DRAVONOSettings.Singleton.Verbose)
                            {
                                Logger.Log(_threadNumber, string.Format("Found Playlist = {0}", p.name));
                            }
                            break;
                        }
                    }
                    // If the XML has no playlist with that name, the method falls through to the
                    // TuneHelper path. That path is also the only place the two unplayed-podcast
                    // names are recognised, so they are checked only after the XML lookup misses.
                    if (playlist != null)
                    {
                        List<SongInfo> songs = tunes.getSongsInPlaylist(playlist);

                        numTracks = songs.Count;
                        if (numTracks < 0)
                        {
                            throw new Exception("Invalid playlist.");
                        }
                        Logger.Log(_threadNumber, string.Format("Track Count = {0}", numTracks));
                        _sock.Send(new byte[] { 1 }); // Success!
                        _sock.Send(BitHelper.Encode(numTracks)); // Unfiltered count
                        _sock.Send(BitHelper.Encode(numTracks)); // Count of tracks that actually need to be sent
                        foreach (SongInfo song in songs)
                        {
                            // EnsureSongInfo is called on each parsed song before it is encoded.
                            // Verbose mode also logs each encoded SongInfo as hex.
                            TuneHelper.EnsureSongInfo(song);
                            if (DRAVONOSettings.Singleton.Verbose)
                            {
                                Logger.Log(_threadNumber, string.Format("Sending file data for {0} - {1}", song.Album, song.Name));
                                Logger.Log(_threadNumber, string.Format("File data: {0}", DataToHex(BitHelper.Encode(song))));
                            }
                            _sock.Send(BitHelper.Encode(song));
                        }
                        _sock.Send(BitHelper.Encode(SongInfo.TerminateSong()));
                        
                        return;
                    }
                }

                // TuneParser failed... Use TuneHelper.
                Logger.Log(_threadNumber, "Using TuneHelper.");
                if (clientPlaylistName == UnplayedAudioPodcasts)
                {
                    SendUnplayedPodcasts(true, Commands.SendSongsInPlaylist, 0);
                    return;

                }
                else if (clientPlaylistName == UnplayedVideoPodcasts)
                {
                    SendUnplayedPodcasts(false, Commands.SendSongsInPlaylist, 0);
                    return;

                }
                // The TuneHelper lookup also matches on the exact name. The success byte and
                // counts are sent from inside the loop, only when a playlist matches.
                iTunesPlaylist[] playlists2 = TuneHelper.GetPlaylistsg(true);
                playlist = null;
                foreach (iTunesPlaylist p in playlists2)
                {
                    if (p.name == clientPlaylistName)
                    {
                        playlist = p;

                        if (DRAVONOSettings.Singleton.Verbose)
                        {
                            Logger.Log(_threadNumber, string.Format("Found Playlist = {0}", p.name));
                        }
                        numTracks = TuneHelper.CountTracksInPlaylistg(p);
                        if (numTracks < 0)
                        {
                            throw new Exception("Invalid playlist.");
                        }
                        Logger.Log(_threadNumber, string.Format("Track Count = {0}", numTracks));
                        _sock.Send(new byte[] { 1 }); // Success!
                        _sock.Send(BitHelper.Encode(numTracks)); // Unfiltered count
                        _sock.Send(BitHelper.Encode(numTracks)); // Filtered count
                        break;
                    }
                }
                TuneHelper.GetTracksFromPlaylistg(playlist, 0, numTracks, _sock, _threadNumber, null);
                _sock.Send(BitHelper.Encode(SongInfo.TerminateSong()));
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                Logger.Log(e);
                WriteToSocket(Commands.ITunesException, new byte[0]);
                throw e;
            }
            catch (Exception e)
            {
                Logger.Log(e);
                WriteToSocket(Commands.SendSongsInPlaylist, new byte[0]);
                throw e;
            }
        }

        /// <summary>
        /// Parses a JSON object with Name, Type and ID, ignores any other property, and keeps the
        /// defaults "", Unknown and -1 for missing ones. Example: {"Name":"Road Trip","ID":-1}
        /// gives a playlist named Road Trip of Unknown type. A non-integer Type or ID makes
        /// int.Parse throw, which sends an empty SendSongsInPlaylist2 frame and ends the session.
        /// </summary>
        private void SendSongsInPlaylist2(long inputLen)
        {
            iTunesPlaylist playlist = null;
            try
            {
                string name = "";
                iTunesPlaylistType type = iTunesPlaylistType.Unknown;
                int id = -1;

                Logger.Log("json length " + inputLen);
                byte[] buffer = _sock.ReceiveLazy(inputLen);
                string jsonPlaylist = Encoding.UTF8.GetString(buffer);
                Logger.Log("Playlist to get " + jsonPlaylist);

                JsonTextReader jsonPlaylistReader = new JsonTextReader(new StringReader(jsonPlaylist));
                while (jsonPlaylistReader.Read())
                {
                    if (jsonPlaylistReader.TokenType == JsonToken.PropertyName)
                    {
                        switch ((string)jsonPlaylistReader.Value)
                        {
                            case "Name":
                                jsonPlaylistReader.Read();
                                name = (string)jsonPlaylistReader.Value;
                                break;
                            case "Type":
                                jsonPlaylistReader.Read();
                                // The value is read back as text and parsed, so the JSON may carry
                                // the number either bare or as a string.
                                type = (iTunesPlaylistType)int.Parse(jsonPlaylistReader.Value.ToString());
                                break;
                            case "ID":
                                jsonPlaylistReader.Read();
                                id = int.Parse(jsonPlaylistReader.Value.ToString());
                                break;
                        }
                    }
                }
                playlist = new iTunesPlaylist(name,type,id,-1);
            }
            catch (Exception e)
            {
                Logger.Log(e);
                WriteToSocket(Commands.SendSongsInPlaylist2, new byte[0]);
                throw e;
            }

            if (playlist != null)
            {
                _sendSongsInPlaylist(Commands.SendSongsInPlaylist2, playlist,0);
            }
        }


        /// <summary>
        /// Same as SendSongsInPlaylist2, except that an 8-byte song offset follows the JSON. That
        /// offset is not counted in inputLen and is passed on as the index of the first song to
        /// send.
        /// </summary>
        private void SendSongsInPlaylist3(long inputLen)
        {
            iTunesPlaylist playlist = null;
            long songOffset = 0;
            try
            {
                string name = "";
                iTunesPlaylistType type = iTunesPlaylistType.Unknown;
                int id = -1;

                Logger.Log("json length " + inputLen);
                byte[] buffer = _sock.ReceiveLazy(inputLen);
                string jsonPlaylist = Encoding.UTF8.GetString(buffer);
                // The offset is read right after the JSON bytes and decoded with
                // BitHelper.DecodeInt64 starting at position 0.
                byte[] songOffsetData = _sock.ReceiveLazy(sizeof(long));
                long offset = 0;
                songOffset = BitHelper.DecodeInt64(songOffsetData, ref offset);

                Logger.Log("Playlist to get " + jsonPlaylist);

                JsonTextReader jsonPlaylistReader = new JsonTextReader(new StringReader(jsonPlaylist));
                while (jsonPlaylistReader.Read())
                {
                    if (jsonPlaylistReader.TokenType == JsonToken.PropertyName)
                    {
                        switch ((string)jsonPlaylistReader.Value)
                        {
                            case "Name":
                                jsonPlaylistReader.Read();
                                name = (string)jsonPlaylistReader.Value;
                                break;
                            case "Type":
                                jsonPlaylistReader.Read();
                                type = (iTunesPlaylistType)int.Parse(jsonPlaylistReader.Value.ToString());
                                break;
                            case "ID":
                                jsonPlaylistReader.Read();
                                id = int.Parse(jsonPlaylistReader.Value.ToString());
                                break;
                        }
                    }
                }
                playlist = new iTunesPlaylist(name, type, id, -1);
            }
            catch (Exception e)
            {
                Logger.Log(e);
                WriteToSocket(Commands.SendSongsInPlaylist3, new byte[0]);
                throw e;
            }

            if (playlist != null)
            {
                // The offset is cast to int. Example: a value of 50 makes _sendSongsInPlaylist
                // skip the first 50 songs.
                _sendSongsInPlaylist(Commands.SendSongsInPlaylist3, playlist, (int)songOffset);
            }
        }

        /// <summary>
        /// Matches the client's playlist with iTunesPlaylist.Equals, first against the XML
        /// playlists and then against TuneHelper. It sends the command byte, the full track count
        /// twice, the songs from songOffset on, and a terminator. The counts do not subtract the
        /// offset. Example: 120 songs with offset 50 sends 120 twice and then 70 SongInfos.
        /// </summary>
        public void _sendSongsInPlaylist(Commands cmd, iTunesPlaylist itp, int songOffset)
        {
            try
            {
                Logger.Log(_threadNumber, string.Format("Playlist name = {0}",itp.name));

                TuneParser tunes = null;
                iTunesPlaylist playlist = null;

                if (DRAVONOSettings.Singleton.ParseXML)
                {
                    try
                    {
                        string xmlPath = TuneHelper.GetXMLPathg();
                        if (xmlPath.Length > 0)
                        {
                            tunes = new TuneParser(xmlPath, _last_iTunesUpdateTime);
                        }
                    }
                    catch (Exception)
                    {
                        Logger.Log(_threadNumber, "Error loading TuneParser.");
                        tunes = null;
                    }
                }

                if (tunes != null)
                {
                    Logger.Log(_threadNumber, "Using TuneParser.");
                    ICollection<iTunesPlaylist> playlists = tunes.getPlaylists();
                    foreach (iTunesPlaylist p in playlists)
                    {
                        if (p.Equals(itp))
                        {
                            playlist = p;

                            if (DRAVONOSettings.Singleton.Verbose)
                            {
                                Logger.Log(_threadNumber, string.Format("Found Playlist = {0}", p.name));
                            }
                            break;
                        }
                    }
                    if (playlist != null)
                    {
                        // On the XML path the command byte and both counts go out before the song
                        // list is checked, so the client has the header before any song data.
                        _sock.Send(new byte[] { (byte)cmd });
                        List<SongInfo> songs = tunes.getSongsInPlaylist(playlist);
                        int numSongs = songs.Count;
                        _sock.Send(BitHelper.Encode(numSongs)); // Success!
                        _sock.Send(BitHelper.Encode(numSongs));
                        
                        if (numSongs < 0)
                        {
                            throw new Exception("Invalid playlist.");
                        }
                        Logger.Log(_threadNumber, string.Format("Track Count = {0}", numSongs));
                        // An offset at or past the song count sends no songs, only the terminator.
                        for (int i = songOffset; i < numSongs; i++)
                        {
                            SongInfo song = songs[i];
                            TuneHelper.EnsureSongInfo(song);
                            if (DRAVONOSettings.Singleton.Verbose)
                            {
                                Logger.Log(_threadNumber, string.Format("Sending file data for {0} - {1}", song.Album, song.Name));
                                Logger.Log(_threadNumber, string.Format("Filename: {0}", song.FilePath));
                                Logger.Log(_threadNumber, string.Format("File data: {0}", DataToHex(BitHelper.Encode(song))));
                            }
                            _sock.Send(BitHelper.Encode(song));
                        }
                        _sock.Send(BitHelper.Encode(SongInfo.TerminateSong()));
                        return;
                    }
                }
                Logger.Log(_threadNumber, "Using TuneHelper.");
                // Podcast playlist types go to SendUnplayedPodcasts with the same command and
                // offset, which writes its own header.
                if (itp.type == iTunesPlaylistType.UnplayedAudioPodcasts)
                {
                    SendUnplayedPodcasts(true, cmd, songOffset);
                    return;

                }
                else if (itp.type == iTunesPlaylistType.UnplayedVideoPodcasts)
                {
                    SendUnplayedPodcasts(false, cmd, songOffset);
                    return;

                }
                // On this path the count comes from the client's own itp object, while the tracks
                // are fetched from the matching playlist found in GetPlaylistsg.
                _sock.Send(new byte[] { (byte)cmd });
                int numTracks = TuneHelper.CountTracksInPlaylistg(itp);

                if (numTracks < 0)
                {
                    throw new Exception("Invalid playlist.");
                }
                _sock.Send(BitHelper.Encode(numTracks)); 
                _sock.Send(BitHelper.Encode(numTracks)); 
                Logger.Log(_threadNumber, string.Format("Track Count = {0}", numTracks));

                iTunesPlaylist[] playlists2 = TuneHelper.GetPlaylistsg(true);
                playlist = null;
                foreach (iTunesPlaylist p in playlists2)
                {
                    if (p.Equals(itp))
                    {
                        playlist = p;

                        if (DRAVONOSettings.Singleton.Verbose)
                        {
                            Logger.Log(_threadNumber, string.Format("Found Playlist = {0}", p.name));
                        }
                        break;
                    }
                }
                // The offset goes to TuneHelper as the start position, together with the full
                // count.
                TuneHelper.GetTracksFromPlaylistg(playlist, songOffset, numTracks, _sock, _threadNumber, null);
                _sock.Send(BitHelper.Encode(SongInfo.TerminateSong()));
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                Logger.Log(e);
                WriteToSocket(Commands.ITunesException, new byte[0]);
                throw e;
            }
            catch (Exception e)
            {
                Logger.Log(e);
                WriteToSocket(cmd, new byte[0]);
                throw e;
            }
        }

        /// <summary>
        /// Sends the podcast tracks sorted by PodcastSorter. The header is the command byte, then
        /// twice the sum of the local podcast playlist's track count and the unplayed count.
        /// Example: 40 podcast tracks and 5 unplayed send 45 twice. Then come the sorted songs from
        /// songOffset on and a terminator. A non-COM error sends an empty frame under the given
        /// command and rethrows.
        /// </summary>
        private void SendUnplayedPodcasts(bool audio, Commands command, int songOffset)
        {
            try
            {
                List<SongInfo> songs = new List<SongInfo>();
                _sock.Send(new byte[] { (byte)command}); // Success!

                int numPodcastTracks = TuneHelper.CountTracksInPlaylistg(TuneHelper.LocalPodcastsPlaylist());
                int numTracks = TuneHelper.CountTracksInUnplayedPodcastsPlaylistg(audio);
                Logger.Log(_threadNumber, string.Format("Track Count = {0}", numTracks));
                if (numTracks < 0)
                {
                    throw new Exception("Invalid playlist.");
                }
                int totaltracks = numPodcastTracks + numTracks;
                _sock.Send(BitHelper.Encode(totaltracks)); // Unfiltered count
                _sock.Send(BitHelper.Encode(totaltracks)); // Filtered count
                // AddPodcastTracksg fills the list through ref. Values then come out in key order,
                // which makes the send order follow PodcastSorter rather than library order.
                SortedList<IITFileOrCDTrack, SongInfo> podcastList = new SortedList<IITFileOrCDTrack, SongInfo>(new PodcastSorter());
                TuneHelper.AddPodcastTracksg(audio, ref podcastList, 0, numPodcastTracks, _sock, _threadNumber, null);

                songs.AddRange(podcastList.Values);
                
                for (int i = songOffset; i < songs.Count; i++)
                {
                    SongInfo track = songs[i];
                    if (DRAVONOSettings.Singleton.Verbose)
                    {
                        Logger.Log(_threadNumber, string.Format("Sending file data for {0} - {1}", track.Album, track.Name));
                        Logger.Log(_threadNumber, string.Format("File data: {0}", DataToHex(BitHelper.Encode(track))));
                    }
                    _sock.Send(BitHelper.Encode(track));
                }

                _sock.Send(BitHelper.Encode(SongInfo.TerminateSong()));
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                WriteToSocket(Commands.ITunesException, new byte[0]);
                throw;
            }
            catch (Exception e)
            {
                WriteToSocket(command, new byte[0]);
                throw e;
            }
        }

        /// <summary>
        /// A two-step handshake. First it sends the BitHelper-encoded hash string of the stored
        /// password, using the SHA-512 setting when it is set and the MD5 setting otherwise. Then
        /// it reads a fresh 8-byte length and that many bytes, decodes them as UTF-8 and compares
        /// them to the same active setting. A match sets the flag and replies true. A mismatch
        /// throws, so the catch replies false and the session ends.
        /// </summary>
        private void ReceivePassword(long inputLen)
        {
            try
            {
                // Send hash.
                if (_settings.SHA512Password != null)
                {
                    string sHashstring = DRAVONOSettings.sha512HashString(_settings.SHA512Password);
                    _sock.Send(BitHelper.Encode(sHashstring));
                }
                else
                {
                    string sHashstring = DRAVONOSettings.md5HashString(_settings.MD5Password);
                    _sock.Send(BitHelper.Encode(sHashstring));
                }

                // Receive password.
                _sock.Receive(_lenBinary);
                // The inputLen parameter is overwritten here; the length that came with the
                // command is not used to read the password.
                inputLen = SafeBitConverter.ToInt64(_lenBinary, 0);
                Logger.Log(string.Format("Recieve Password 8 Length {0}", inputLen));
                // Lengths over 256 bytes throw and get a false reply; no lower bound is checked.
                if (inputLen > MaxPasswordLength)
                {
                    throw new InvalidDataException("ReceivePassword requires a password.");
                }
                byte[] passData = _sock.ReceiveLazy(inputLen);
                String pass = new String(Encoding.UTF8.GetChars(passData));
                Logger.Log(_threadNumber, "User Password = '*****'");

                // Check it.
                
                if (_settings.SHA512Password != null && pass == _settings.SHA512Password)
                {
                    _authenticated = true;
                    WriteToSocket(Commands.ReceivePassword, BitHelper.Encode(true));
                }
                else if (_settings.SHA512Password == null && pass == _settings.MD5Password)
                {
                    _authenticated = true;
                    WriteToSocket(Commands.ReceivePassword, BitHelper.Encode(true));
                }
                else
                {
                    throw new Exception("Password '*****' doesn't match '*****'");
                }
            }
            catch (Exception e)
            {
                WriteToSocket(Commands.ReceivePassword, BitHelper.Encode(false));
                throw e;
            }
        }


        /// <summary>
        /// Reads the payload as UTF-8 XML, acknowledges with the SendReceivePlayCountsData1 byte,
        /// and lets UpdatePlayCountsg apply it with access to the socket. The result is a success
        /// or failure pulse. An InvalidDataException gets a success pulse and is swallowed, so the
        /// session continues. Any other error sends a failure pulse and ends the session.
        /// </summary>
        private void ReceivePlayCounts(long inputLen)
        {
            try
            {
                byte[] data = _sock.ReceiveLazy(inputLen);
                string incomingXml = System.Text.Encoding.UTF8.GetString(data);
                _sock.Send(new byte[] { (byte)Commands.SendReceivePlayCountsData1});
                if(TuneHelper.UpdatePlayCountsg(incomingXml, _sock, null))
                {
                    // Only a successful update moves the timestamp that later TuneParser instances
                    // on this connection receive.
                    _last_iTunesUpdateTime = DateTime.Now;
                    _sock.SendPulse(SafeSocket.SUCCESS_PULSE);
                }
                else
                {
                    _sock.SendPulse(SafeSocket.FAILURE_PULSE);
                }
            }
            catch (InvalidDataException)
            {
                _sock.SendPulse(SafeSocket.SUCCESS_PULSE);
            }
            catch (Exception e)
            {
                _sock.SendPulse(SafeSocket.FAILURE_PULSE);
                throw e;
            }
        }


        /// <summary>
        /// Same flow as ReceivePlayCounts, with the SendReceivePlaylistsData1 acknowledgement and
        /// UpdatePlaylistsg.
        /// </summary>
        private void ReceivePlaylists(long inputLen)
        {
            try
            {
                byte[] data = _sock.ReceiveLazy(inputLen);
                string incomingXml = System.Text.Encoding.UTF8.GetString(data);
                _sock.Send(new byte[] { (byte)Commands.SendReceivePlaylistsData1 });

                if (TuneHelper.UpdatePlaylistsg(incomingXml, _sock, null))
                {
                    _last_iTunesUpdateTime = DateTime.Now;
                    _sock.SendPulse(SafeSocket.SUCCESS_PULSE);
                }
                else
                {
                    _sock.SendPulse(SafeSocket.FAILURE_PULSE);
                }
            }
            catch (InvalidDataException)
            {
                _sock.SendPulse(SafeSocket.SUCCESS_PULSE);
            }
            catch (Exception e)
            {
                _sock.SendPulse(SafeSocket.FAILURE_PULSE);
                throw e;
            }
        }

        /// <summary>
        /// Same flow as ReceivePlayCounts, with the SendReceiveBookmarksData1 acknowledgement and
        /// UpdateBookmarksg.
        /// </summary>
        private void ReceiveBookmarks(long inputLen)
        {
            try
            {
                byte[] data = _sock.ReceiveLazy(inputLen);
                string incomingXml = System.Text.Encoding.UTF8.GetString(data);
                _sock.Send(new byte[] { (byte)Commands.SendReceiveBookmarksData1 });
                if (TuneHelper.UpdateBookmarksg(incomingXml, _sock, null))
                {
                    _last_iTunesUpdateTime = DateTime.Now;
                    _sock.SendPulse(SafeSocket.SUCCESS_PULSE);
                }
                else
                {
                    _sock.SendPulse(SafeSocket.FAILURE_PULSE);
                }
            }
            catch (InvalidDataException)
            {
                _sock.SendPulse(SafeSocket.SUCCESS_PULSE);
            }
            catch (Exception e)
            {
                _sock.SendPulse(SafeSocket.FAILURE_PULSE);
                throw e;
            }
        }

        /// <summary>
        /// Same flow as ReceivePlayCounts, with the SendReceiveSongRatingsData1 acknowledgement and
        /// UpdateRatingsg.
        /// </summary>
        private void ReceiveRatings(long inputLen)
        {
            try
            {
                byte[] data = _sock.ReceiveLazy(inputLen);
                string incomingXml = System.Text.Encoding.UTF8.GetString(data);
                _sock.Send(new byte[] { (byte)Commands.SendReceiveSongRatingsData1 });
                if (TuneHelper.UpdateRatingsg(incomingXml, _sock, null))
                {
                    _last_iTunesUpdateTime = DateTime.Now;
                    _sock.SendPulse(SafeSocket.SUCCESS_PULSE);
                }
                else
                {
                    _sock.SendPulse(SafeSocket.FAILURE_PULSE);
                }
            }
            catch (InvalidDataException)
            {
                _sock.SendPulse(SafeSocket.SUCCESS_PULSE);
            }
            catch (Exception e)
            {
                _sock.SendPulse(SafeSocket.FAILURE_PULSE);
                throw e;
            }
        }

        /// <summary>
        /// The payload is an encoded SongInfo that is used only for its HighID and LowID. The next
        /// 8 bytes give the byte offset to resume from. The song must resolve, its file must exist,
        /// and the file's size on disk must equal the library's FileSize before streaming begins.
        /// Any failure sends an empty SendFile frame (ITunesException for COM errors) and rethrows.
        /// </summary>
        private void SendFile(long inputLen)
        {
            try
            {
                SongInfo si = new SongInfo(_sock.ReceiveLazy(inputLen));
                
                SongInfo song = _GetSongInfoFromIDInSocket(si);
                byte[] offsetData = _sock.ReceiveLazy(8);
                long offsetBegin = 0;
                long offset = BitHelper.DecodeInt64(offsetData, ref offsetBegin);

                long fileSize = 0;

                if (song != null && File.Exists(song.FilePath))
                {
                    Logger.Log(_threadNumber, "Sending file " + song.FilePath);
                    fileSize = (new FileInfo(song.FilePath)).Length;
                    // Requiring equal sizes means the client's offset refers to the same length of
                    // file. Example: a library size of 5,000,000 against 4,999,000 on disk throws
                    // instead of sending.
                    if (fileSize == song.FileSize)
                    {
                        string message = string.Format(MyStrings.genString(tLocString.SendingText),
                            song.Artist, song.Name, song.Album);

                        Logger.Log(_threadNumber, message);
                        Logger.Log(_threadNumber, string.Format("Offset = {0}, Size = {1}", offset, fileSize));

                        MainForm.Notify(message);
                        
                        _ChunkSendAFile(song.FilePath, song.FileSize, offset);

                        Logger.Log(_threadNumber, "sentFile");
                    }
                    else
                    {
                        throw new Exception(string.Format("Client/Server disagree on file size. Disk = {0}, SongInfo = {1}", fileSize, song.FileSize));
                    }
                }
                else
                {
                    throw new Exception("Invalid song info.");
                }
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                WriteToSocket(Commands.ITunesException, new byte[0]);
                throw e;
            }
            catch (Exception e)
            {
                WriteToSocket(Commands.SendFile, new byte[0]);
                throw e;
            }
        }

        /// <summary>
        /// Sends the SocketSendFile1 byte and the number of bytes remaining, then streams in chunks
        /// of at most 1 MiB. Progress is reported against the whole file. Example: a 2,621,440-byte
        /// file at offset 524,288 announces 2,097,152 bytes and sends two 1,048,576-byte chunks,
        /// with progress going 0.2, 0.6, 1.0.
        /// </summary>
        private void _ChunkSendAFile(string filePath, long fileSize, long fileOffset)
        {
            _sock.Send(new byte[] { (byte)Commands.SocketSendFile1 });
            _sock.Send(BitHelper.Encode(fileSize - fileOffset));

            Logger.Log(_threadNumber, "Sending File");

            // An offset equal to the file size gives a zero-length buffer and the loop never runs.
            // An offset past the end makes the size negative, so allocating the buffer throws and
            // SendFile reports failure.
            int bufferSize = (int)Math.Min(fileSize - fileOffset, 1024 * 1024);
            byte[] buffer = new byte[bufferSize];

            // The file is opened with FileShare.ReadWrite, so it can be streamed while another
            // process has it open for writing.
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (BinaryReader reader = new BinaryReader(fs))
            {
                fs.Seek(fileOffset, SeekOrigin.Begin);
                if (fileSize > 0)
                {
                    MainForm.SetProgress((double)fileOffset / fileSize);
                }

                while (fileOffset < fileSize)
                {
                    int toRead = (int)Math.Min(fileSize - fileOffset, bufferSize);
                    reader.Read(buffer, 0, toRead);
                    _sock._Send(buffer, toRead);
                    fileOffset += toRead;
                    if (DRAVONOSettings.Singleton.Verbose)
                    {
                        Logger.Log(_threadNumber, string.Format("Sent {0} bytes. Offset = {1}", toRead, fileOffset));
                    }
                    if (fileSize > 0)
                    {
                        MainForm.SetProgress((double)fileOffset / fileSize);
                    }
                }
            }
        }

        /// <summary>
        /// Only HighID and LowID from the client's SongInfo are used for the lookup; every other
        /// field it sent is ignored.
        /// </summary>
        private SongInfo _GetSongInfoFromIDInSocket(SongInfo si)
        {
            Logger.Log(_threadNumber, string.Format("Song High ID = {0}", si.HighID));
            Logger.Log(_threadNumber, string.Format("Song Low ID = {0}", si.LowID));
            return TuneHelper.GetSongInfo(si.HighID, si.LowID);
        }

        /// <summary>
        /// Resolves the song the same way as SendFile, reads the 8-byte offset, fetches the artwork
        /// bytes from TuneHelper and sends them all in one SendAlbumArt frame. Unlike the other
        /// handlers, a COM error also replies under SendAlbumArt with an empty payload before
        /// rethrowing.
        /// </summary>
        private void SendAlbumArt(long inputLen)
        {
            try
            {
                SongInfo si = new SongInfo(_sock.ReceiveLazy(inputLen));

                SongInfo song = _GetSongInfoFromIDInSocket(si);
                byte[] offsetData = _sock.ReceiveLazy(8);
                long offsetBegin = 0;
                long offset = BitHelper.DecodeInt64(offsetData, ref offsetBegin);
                if (song != null)
                {
                    Logger.Log(_threadNumber, string.Format("Sending art for {0} - {1} ({2})", song.Artist, song.Name, song.Album));
                    byte[] data = TuneHelper.GetAlbumArtg(song, song.HighID, song.LowID);
                    Logger.Log(_threadNumber, string.Format("Offset = {0}, Size = {1}", offset, data.Length));
                    WriteToSocket(Commands.SendAlbumArt, data);
                    Logger.Log(_threadNumber, "sentArt");
                }
                else
                {
                    throw new Exception("Invalid song info.");
                }
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                WriteToSocket(Commands.SendAlbumArt, new byte[0]);
                throw;
            }
            catch (Exception e)
            {
                WriteToSocket(Commands.SendAlbumArt, new byte[0]);
                throw e;
            }
        }

        /// <summary>
        /// Receives a song upload into a fixed temp file and can resume an interrupted transfer of
        /// the same song. The MD5 covers the whole file, including the resumed part. On a match the
        /// file is moved to AmazonPath under artist and album folders and added to AmazonPlaylist.
        /// The shared lock covers the whole exchange, so a second connection's upload waits until
        /// this one finishes.
        /// </summary>
        private void ReceiveAmazonMp3(long inputLen)
        {
            lock (_amazonTmpFileLock)
            {
                try
                {

                    SongInfo si = new SongInfo(_sock.ReceiveLazy(inputLen));
                    if (si == null)
                    {
                        throw new InvalidDataException("SongInfo couldn't be created");
                    }
                    long fileStart = 0;
                    bool isResume = false;
                    // Both the temp folder under the application-data folder and the temp file
                    // name are fixed, so only one partial song upload can exist at a time.
                    string directory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\DRAVONO Studio";
                    Directory.CreateDirectory(directory);
                    string tmpFilePath = directory + "\\amazonTmp.mp3";
                    // Resume happens only when the new SongInfo equals the remembered one under
                    // SongInfoComparar and the temp file still exists, and it starts at the temp
                    // file's length. Example: 3,000,000 bytes kept of a 7,000,000-byte song give
                    // fileStart 3,000,000. A different song replaces the remembered info and
                    // deletes the old temp file.
                    if (_amazonTmpFileSongInfo != null && new SongInfoComparar().Equals(si, _amazonTmpFileSongInfo))
                    {
                        if (new FileInfo(tmpFilePath).Exists)
                        {
                            fileStart = (new FileInfo(tmpFilePath)).Length;
                            isResume = true;
                        }
                        else
                        {
                            _amazonTmpFileSongInfo = si;
                            File.Delete(tmpFilePath);
                            fileStart = 0;
                        }
                    }
                    else
                    {
                        _amazonTmpFileSongInfo = si;
                        File.Delete(tmpFilePath);
                        fileStart = 0;
                    }

                    // Tells the client the byte offset to continue from; 0 means send the whole
                    // file.
                    _sock.Send(BitHelper.Encode(fileStart));

                    int bufferSize = 1024 * 1024;
                    byte[] buffer = new byte[bufferSize];
                    MD5 md5 = new MD5CryptoServiceProvider();

                    // Open and hash current file if resuming from previous attempt.
                    if (isResume)
                    {

                        // The bytes already on disk are hashed first, so the final MD5 is that of
                        // the complete file, not just of this session's part.
                        using (FileStream fileStream = File.Open(tmpFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            using (BinaryReader reader = new BinaryReader(fileStream))
                            {
                                long pos = 0;
                                while (pos < fileStart)
                                {
                                    int toRead = (int)Math.Min(bufferSize, fileStart - pos);
                                    int amountRead = reader.Read(buffer, 0, toRead);
                                    pos += amountRead;
                                    md5.TransformBlock(buffer, 0, amountRead, buffer, 0);
                                }
                            }
                        }
                    }
                    // The client declares how many bytes follow, and the count must equal FileSize
                    // minus fileStart. Example: 7,000,000 - 3,000,000 = 4,000,000; any other value
                    // throws. The temp file and the remembered info are kept, so the next attempt
                    // can still resume.
                    long fileLen = SafeBitConverter.ToInt64(_sock.ReceiveLazyNoTimeout(sizeof(Int64)), 0);
                    Logger.Log(_threadNumber, string.Format("Receiving {0} - {1} ({2}). Offset = {3}, Length = {4}",
                        si.Artist, si.Name, si.Album, fileStart, fileLen));
                    if (fileStart == 0)
                    {
                        MainForm.Notify(string.Format(MyStrings.genString(tLocString.RecievingText),
                        si.Artist, si.Name, si.Album));
                    }
                    // Verify file length is as expected.
                    if (fileLen != (si.FileSize - fileStart))
                    {
                        throw new InvalidDataException("Input length didn't match FileSize.");
                    }

                    // FileMode.Append adds the new bytes after the kept ones, or creates the file
                    // when starting from 0.
                    using (FileStream fileStream = File.Open(tmpFilePath, FileMode.Append))
                    {
                        long pos = 0;
                        while (pos < fileLen)
                        {
                            int toRead = (int)Math.Min(buffer.Length, fileLen - pos);
                            _sock.Receive(buffer, toRead);
                            fileStream.Write(buffer, 0, toRead);
                            pos += toRead;
                            md5.TransformBlock(buffer, 0, toRead, buffer, 0);
                            if (DRAVONOSettings.Singleton.Verbose)
                            {
                                Logger.Log(_threadNumber, string.Format("Received {0} bytes. Offset = {1}", toRead, fileStart + pos));
                            }
                            if (fileLen != 0)
                            {
                                MainForm.SetProgress((double)pos / fileLen);
                            }
                        }
                    }
                    // The server hash is 32 lowercase hex characters. The client must send exactly
                    // 32 bytes, and string.Equals compares them case-sensitively, so uppercase hex
                    // does not match.
                    md5.TransformFinalBlock(buffer, 0, 0);
                    string serverMD5 = DataToHex(md5.Hash);
                    Logger.Log(_threadNumber, string.Format("Server MD5 = {0}", serverMD5));
                    // Verify MD5 is as expected.
                    long md5Len = SafeBitConverter.ToInt64(_sock.ReceiveLazyNoTimeout(sizeof(Int64)), 0);
                    if (md5Len != 32)
                    {
                        throw new Exception("Bad MD5");
                    }
                    byte[] dataFileMD5 = _sock.ReceiveLazy(md5Len);
                    string suliMD5 = Encoding.UTF8.GetString(dataFileMD5, 0, (int)md5Len);
                    Logger.Log(_threadNumber, string.Format("Client MD5 = {0}", suliMD5));
                    // On a mismatch the temp file and remembered info are discarded and a failure
                    // reply is sent without throwing. The session continues, and the next attempt
                    // starts from 0.
                    if (!serverMD5.Equals(suliMD5))
                    {
                        Logger.Log(_threadNumber, string.Format("MD5s don't match. Deleting {0}.", tmpFilePath));
                        _amazonTmpFileSongInfo = null;
                        File.Delete(tmpFilePath);
                        WriteCommandAndFailure(Commands.ReceiveAmazonMp3);
                    }
                    else
                    {
                        // MD5s match - move file to the right place.
                        // Find the right directory name.
                        string directoryName = string.Format("{0}\\{1}\\{2}",
                            _settings.AmazonPath, Utilities.CleanseForFileSystem(si.Artist), Utilities.CleanseForFileSystem(si.Album));
                        // Folder fallback keeps the path within 200 characters: first
                        // AmazonPath\Artist\Album, then without the album, then AmazonPath alone.
                        // Example: a 150-character AmazonPath with a 30-character artist and a
                        // 40-character album gives 222 characters, so the album is dropped, giving
                        // 181.
                        if (directoryName.Length > 200)
                        {
                            directoryName = string.Format("{0}\\{1}", _settings.AmazonPath, Utilities.CleanseForFileSystem(si.Artist));
                        }
                        if (directoryName.Length > 200)
                        {
                            directoryName = _settings.AmazonPath;
                        }
                        Directory.CreateDirectory(directoryName);

                        // The file name is the track number padded to two digits, the cleansed
                        // name and the FileType. Example: track 7 named Intro with type mp3
                        // becomes "07 - Intro.mp3".
                        string filePath = string.Format("{0}\\{1:00} - {2}.{3}",
                            directoryName, si.TrackNum, Utilities.CleanseForFileSystem(si.Name), si.FileType);

                        // An existing file at the target path is deleted first, because File.Move
                        // will not overwrite a destination.
                        if (File.Exists(filePath))
                        {
                            Logger.Log(_threadNumber, string.Format("Deleting existing file {0}", filePath));
                            File.Delete(filePath);
                        }

                        Logger.Log(_threadNumber, string.Format("Saving MP3 to {0}", filePath));
                        File.Move(tmpFilePath, filePath);
                        _amazonTmpFileSongInfo = null;

                        // The file has already been moved by this point. If adding it to the
                        // playlist fails, the client gets a failure reply, but the saved file
                        // stays where it is.
                        if (TuneHelper.AddAmazonMp3g(_settings.AmazonPlaylist, filePath))
                        {
                            WriteCommandAndSuccess(Commands.ReceiveAmazonMp3);
                            Logger.Log(_threadNumber, "Saved.");
                            return;
                        }

                        WriteCommandAndFailure(Commands.ReceiveAmazonMp3);
                        Logger.Log(_threadNumber, string.Format("Saved, but failed to add to {0} playlist", _settings.AmazonPlaylist));
                    }
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    WriteToSocket(Commands.ITunesException, new byte[0]);
                    throw;
                }
                catch (Exception e)
                {
                    WriteCommandAndFailure(Commands.ReceiveAmazonMp3);
                    throw e;
                }
            }
        }
        private void ReceivePhoto(long inputLen)
        {
            ReceiveFile(inputLen, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), _settings.PhotoPath, Commands.UploadPhoto);
        }

        private void ReceiveVideo(long inputLen)
        {
            ReceiveFile(inputLen, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), _settings.VideoPath, Commands.UploadVideo);
        }



        /// <summary>
        /// Same resumable, MD5-checked transfer as ReceiveAmazonMp3. Here the upload is identified
        /// by a client-supplied relative path, received as UTF-8, rather than by a SongInfo. The
        /// temp file sits in a fixed subfolder of tmpFileDir. Before moving, the destination folder
        /// and file are checked to resolve inside permanentFileDir. The success reply is sent
        /// before the move.
        /// </summary>
        private void ReceiveFile(long inputLen, string tmpFileDir, string permanentFileDir, Commands command)
        {
            lock (_amazonTmpFileLock)
            {
                try
                {

                    long fileStart = 0;
                    bool isResume = false;
                    byte[] tempFilePathdData = _sock.ReceiveLazy(inputLen);
                    string currentPartialPath = Encoding.UTF8.GetString(tempFilePathdData, 0, (int)inputLen);
                    // Colons are removed from the client path. Example: "/Trip/a:b.jpg" becomes
                    // "/Trip/ab.jpg".
                    currentPartialPath = currentPartialPath.Replace(":","");
                    Logger.Log("Final Directory = " + permanentFileDir);
                    Logger.Log("Partial Path = " + currentPartialPath);
                    if (currentPartialPath == null)
                    {
                        throw new InvalidDataException("Partial path couldn't be created");
                    }
                    tmpFileDir += "\\DRAVONO Studio";
                    tmpFileDir = Path.GetFullPath(tmpFileDir);
                    Logger.Log("Tmp Directory = " + tmpFileDir);
                    Directory.CreateDirectory(tmpFileDir);
                    string tmpFilePath = tmpFileDir + "\\file.tmp";
                    tmpFilePath = Path.GetFullPath(tmpFilePath);
                    Logger.Log("Tmp File Path = " + tmpFileDir);
                    // Same path with an existing temp file resumes at its length. Same path with
                    // no temp file starts at 0, and there is nothing to delete.
                    if (_partialFilePath != null && currentPartialPath.Equals(_partialFilePath))
                    {
                        if (new FileInfo(tmpFilePath).Exists)
                        {
                            fileStart = (new FileInfo(tmpFilePath)).Length;
                            isResume = true;
                        }
                        else
                        {
                            _partialFilePath = currentPartialPath;
                            fileStart = 0;
                        }
                    }
                    else
                    {
                        // A different path discards whatever partial upload the temp file held,
                        // including one started by another connection.
                        _partialFilePath = currentPartialPath;
                        File.Delete(tmpFilePath);
                        fileStart = 0;
                    }

                    _sock.Send(BitHelper.Encode(fileStart));

                    int bufferSize = 1024 * 1024;
                    byte[] buffer = new byte[bufferSize];
                    MD5 md5 = new MD5CryptoServiceProvider();

                    // Open and hash current file if resuming from previous attempt.
                    if (isResume)
                    {

                        using (FileStream fileStream = File.Open(tmpFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            using (BinaryReader reader = new BinaryReader(fileStream))
                            {
                                long pos = 0;
                                while (pos < fileStart)
                                {
                                    int toRead = (int)Math.Min(bufferSize, fileStart - pos);
                                    int amountRead = reader.Read(buffer, 0, toRead);
                                    pos += amountRead;
                                    md5.TransformBlock(buffer, 0, amountRead, buffer, 0);
                                }
                            }
                        }
                    }
                    long fileLen = SafeBitConverter.ToInt64(_sock.ReceiveLazyNoTimeout(sizeof(Int64)), 0);
                    Logger.Log(_threadNumber, string.Format("Receiving {0}. Offset = {1}, Length = {2}",
                        currentPartialPath, fileStart, fileLen));

                    if (fileStart == 0)
                    {
                        MainForm.Notify(string.Format(MyStrings.genString(tLocString.RecievingShortText),
                        currentPartialPath));
                    }
                    using (FileStream fileStream = File.Open(tmpFilePath, FileMode.Append))
                    {
                        long pos = 0;
                        while (pos < fileLen)
                        {
                            int toRead = (int)Math.Min(buffer.Length, fileLen - pos);
                            _sock.Receive(buffer, toRead);
                            fileStream.Write(buffer, 0, toRead);
                            pos += toRead;
                            md5.TransformBlock(buffer, 0, toRead, buffer, 0);
                            if (DRAVONOSettings.Singleton.Verbose)
                            {
                                Logger.Log(_threadNumber, string.Format("Received {0} bytes. Offset = {1}", toRead, fileStart + pos));
                            }
                            if (fileLen != 0)
                            {
                                MainForm.SetProgress((double)pos / fileLen);
                            }
                        }
                    }
                    md5.TransformFinalBlock(buffer, 0, 0);
                    string serverMD5 = DataToHex(md5.Hash);
                    Logger.Log(_threadNumber, string.Format("Server MD5 = {0}", serverMD5));
                    // Verify MD5 is as expected.
                    long md5Len = SafeBitConverter.ToInt64(_sock.ReceiveLazyNoTimeout(sizeof(Int64)), 0);
                    if (md5Len != 32)
                    {
                        throw new Exception("Bad MD5");
                    }
                    byte[] dataFileMD5 = _sock.ReceiveLazy(md5Len);
                    string suliMD5 = Encoding.UTF8.GetString(dataFileMD5, 0, (int)md5Len);
                    Logger.Log(_threadNumber, string.Format("Client MD5 = {0}", suliMD5));
                    if (!serverMD5.Equals(suliMD5))
                    {
                        Logger.Log(_threadNumber, string.Format("MD5s don't match. Deleting {0}.", tmpFilePath));
                        _partialFilePath = null;
                        File.Delete(tmpFilePath);
                        WriteCommandAndFailure(command);
                    }
                    else
                    {
                        // MD5s match - move file to the right place.
                        // Find the right directory name.

                        int index = currentPartialPath.LastIndexOf("/");
                        // The folder is everything before the last '/'. Example: "/Trip/img1.jpg"
                        // gives "/Trip". A path with no '/' makes LastIndexOf return -1, Substring
                        // throws, and the client gets a failure reply.
                        string folder = currentPartialPath.Substring(0, index);
                        Logger.Log(_threadNumber, string.Format("Folder = {0}", folder));

                        // The folder is appended to the base directly, with no separator added, so
                        // the client path has to begin with a separator to land inside the base.
                        // GetFullPath then resolves ".." and mixed separators. Example:
                        // "C:\Photos" plus "/Trip" gives "C:\Photos\Trip".
                        string folderPath = string.Format("{0}{1}", permanentFileDir, folder);
                        folderPath = Path.GetFullPath(folderPath);
                        Logger.Log(_threadNumber, string.Format("FolderPath = {0}", folderPath));
                        // The trailing separator is added so that a folder equal to the base
                        // itself passes IsInsideFolder, whose root always ends with a separator.
                        if (!IsInsideFolder(permanentFileDir, folderPath + Path.DirectorySeparatorChar))
                        {
                            throw new InvalidDataException("Partial path leaves the destination folder.");
                        }
                        Directory.CreateDirectory(folderPath);

                        string fullPath = string.Format("{0}{1}", permanentFileDir, currentPartialPath);
                        fullPath = Path.GetFullPath(fullPath);
                        Logger.Log(_threadNumber, string.Format("FullPath = {0}", fullPath));
                        if (!IsInsideFolder(permanentFileDir, fullPath))
                        {
                            throw new InvalidDataException("Partial path leaves the destination folder.");
                        }

                        if (File.Exists(fullPath))
                        {
                            Logger.Log(_threadNumber, string.Format("Deleting existing file {0}", fullPath));
                            File.Delete(fullPath);
                        }

                        // The success reply is written before the file is moved, so the client can
                        // move on while the move happens.
                        WriteCommandAndSuccess(command);

                        //sending response before the file is written to speed it up

                        Logger.Log(_threadNumber, string.Format("Saving file to {0}", fullPath));
                        File.Move(tmpFilePath, fullPath);
                        _partialFilePath = null;
                        Logger.Log(_threadNumber, "Saved.");
                    }
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    WriteToSocket(Commands.ITunesException, new byte[0]);
                    throw;
                }
                catch (Exception e)
                {
                    WriteCommandAndFailure(command);
                    throw e;
                }
            }
        }

        /// <summary>
        /// Normalizes the base directory with a trailing separator and checks the already-resolved
        /// path for a case-insensitive prefix match. Example with base "C:\Photos":
        /// "C:\Photos\Trip\a.jpg" passes, but "C:\PhotosOld\a.jpg" fails, because the root compared
        /// is "C:\Photos\". Callers pass paths already run through GetFullPath, so ".." has been
        /// resolved.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string fullPath)
        {
            string root = Path.GetFullPath(baseDir + Path.DirectorySeparatorChar);
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        // GetMD5HashFromFile: Return MD5 hash of a file as a string of hex digits.
        public static string GetMD5HashFromFile(string fileName)
        {
            // The file is opened with FileMode.Open and the default sharing. The hash comes back
            // in the same lowercase hex form as DataToHex produces.
            FileStream file = new FileStream(fileName, FileMode.Open);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(file);
            file.Close();

            return DataToHex(retVal);
        }

        /// <summary>
        /// Writes two lowercase hex digits per byte. Example: {0x0A, 0xFF} gives "0aff", and an
        /// empty array gives "".
        /// </summary>
        public static string DataToHex(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sb.Append(data[i].ToString("x2"));
            }

            return sb.ToString();
        }


        /// <summary>
        /// Decodes a SongInfo and replies true or false under DoesTrackExist. A non-COM error also
        /// replies false but then rethrows, so the session ends even though the client got an
        /// answer.
        /// </summary>
        private void DoesTrackExist(long inputLen)
        {
            try
            {
                SongInfo si = new SongInfo(_sock.ReceiveLazy(inputLen));

                Logger.Log(_threadNumber, string.Format("Checking for existence of {0} - {1} ({2})",
                    si.Artist, si.Name, si.Album));

                if (TuneHelper.DoesTrackExistg(si))
                {
                    Logger.Log(_threadNumber, "Track exists.");
                    WriteToSocket(Commands.DoesTrackExist, BitHelper.Encode(true));
                }
                else
                {
                    Logger.Log(_threadNumber, "Track does not exist.");
                    WriteToSocket(Commands.DoesTrackExist, BitHelper.Encode(false));
                }
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                WriteToSocket(Commands.ITunesException, new byte[0]);
                throw;
            }
            catch (Exception e)
            {
                WriteToSocket(Commands.DoesTrackExist, BitHelper.Encode(false));
                throw e;
            }
        }

        /// <summary>
        /// Works without a password or length field. It reads and discards 4 bytes, then sends the
        /// command byte, a 4-byte count from BitConverter in the machine's byte order, and the
        /// UTF-8 identifier. Example: "Den" sends the count 3 followed by three bytes. A null
        /// identifier sends count 0.
        /// </summary>
        private void IdentifyHost()
        {
            try
            {
                 _sock.ReceiveLazy(sizeof(Int32));
                byte[] data = { (byte)Commands.IdentifyHost };
                _sock.Send(data);
                string identifier = _settings.Identifier;
                if (identifier == null)
                {
                    identifier = "";
                }
                List<byte> dataToSend = new List<byte>();
                byte[] stringBytes = Encoding.UTF8.GetBytes(identifier.ToCharArray());
                dataToSend.AddRange(BitConverter.GetBytes(stringBytes.Length));
                dataToSend.AddRange(stringBytes);
                byte[] stringLengthAndBytes = dataToSend.ToArray();
                _sock.Send(stringLengthAndBytes);
            }
            catch (Exception)
            {
                // On failure the string overload sends the command byte and a BitHelper-encoded
                // empty string before the exception ends the session.
                WriteToSocket(Commands.IdentifyHost,"");
                throw;
            }
        }

        /// <summary>
        /// The payload is a run of BitHelper-encoded relative paths. For each one, the reply is a
        /// single WriteToSocket(bool) frame that is true when that file exists under folderPath.
        /// The do-while decodes at least one path and stops once the read position reaches the
        /// payload length. Paths that resolve outside the folder, or whose check throws, answer
        /// false.
        /// </summary>
        private void GetPathsWithNoFile(long payloadLength, String folderPath)
        {
            try
            {
                byte[] encodedPayload = _sock.ReceiveLazy(payloadLength);

                long filesToReadPosition = 0;
                do
                {
                    string pathName = BitHelper.DecodeString(encodedPayload, ref filesToReadPosition);
                    Logger.Log(_threadNumber, folderPath + pathName);


                    try
                    {
                        string candidatePath = Path.GetFullPath(folderPath + pathName);
                        if (!IsInsideFolder(folderPath, candidatePath))
                        {
                            WriteToSocket(false);
                            // Inside a do-while, continue jumps to the loop condition, so the
                            // remaining paths are still answered.
                            continue;
                        }
                        FileInfo tempFile = new FileInfo(candidatePath);
                        WriteToSocket(tempFile.Exists);
                        // send whether the file is there
                    }
                    catch (Exception e)
                    {
                        Logger.Log(e);
                        WriteToSocket(false);
                    }
               
                }
                while (filesToReadPosition < payloadLength);
            
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                WriteToSocket(Commands.ITunesException, new byte[0]);
                throw;
            }
            catch (Exception e)
            {
                // A failure outside the per-path checks replies under GetPhotosToUpload, even for
                // a video request.
                WriteToSocket(Commands.GetPhotosToUpload,BitHelper.Encode(false));
                throw e;
            }
        }



        /// <summary>
        /// An empty ReceivePassword frame tells the client it must authenticate before the command
        /// it just sent will be served.
        /// </summary>
        private void RequirePassword()
        {
            WriteToSocket(Commands.ReceivePassword, new byte[0]);
        }

        /// <summary>
        /// Used for upload results: the given command followed by a BitHelper-encoded true.
        /// </summary>
        private void WriteCommandAndSuccess(Commands c)
        {
            WriteToSocket(c, true);
        }

        private void WriteCommandAndFailure(Commands c)
        {
            WriteToSocket(c, false);
        }

        private void WriteToSocket(Commands c, bool value)
        {
            WriteToSocket(c, BitHelper.Encode(value));
        }

        /// <summary>
        /// The standard reply frame is the command byte, then the BitHelper-encoded payload length,
        /// then the payload. An empty array still sends the command and a length of zero.
        /// </summary>
        private void WriteToSocket(Commands c, byte[] data)
        {
            byte[] cmdData = { (byte)c };
            byte[] lengthData = BitHelper.Encode(data.Length);

            _sock.Send(cmdData);
            _sock.Send(lengthData);
            _sock.Send(data);
        }

        /// <summary>
        /// Unlike the byte-array overload, no separate length is sent; any framing comes from
        /// BitHelper.Encode(string) itself.
        /// </summary>
        private void WriteToSocket(Commands c, string data)
        {
            byte[] cmdData = { (byte)c };
            byte[] emptyString = BitHelper.Encode(data);

            _sock.Send(cmdData);
            _sock.Send(emptyString);
        }

        /// <summary>
        /// No command byte is sent, only the encoded length (always 1) and a byte of 1 or 0.
        /// GetPathsWithNoFile sends one such frame per path.
        /// </summary>
        private void WriteToSocket(bool b)
        {
            byte[] ByteData = new[] { (byte)(b ? 1 : 0) };
            byte[] lengthData = BitHelper.Encode(ByteData.Length);

            _sock.Send(lengthData);
            _sock.Send(ByteData);
        }

        // GetSHA512HashFromByteArray:Return SHA512 hash of byte array as a string of hex digits.
        public static string GetSHA512HashFromByteArray(byte[] data)
        {
            // Returns 128 lowercase hex characters, two per byte of the 64-byte SHA-512 digest.
            SHA512CryptoServiceProvider sha512 = new SHA512CryptoServiceProvider();
            byte[] retVal = sha512.ComputeHash(data);
      
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                sb.Append(retVal[i].ToString("x2"));
            }

            return sb.ToString();
        }
          // GetMD5HashFromByteArray:Return MD5 hash of byte array as a string of hex digits.
          public static string GetMD5HashFromByteArray(byte[] data)
          {
              // Returns 32 lowercase hex characters for the 16-byte digest, the same form as
              // DataToHex.
              MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
              byte[] retVal = md5.ComputeHash(data);

              StringBuilder sb = new StringBuilder();
              for (int i = 0; i < retVal.Length; i++)
              {
                  sb.Append(retVal[i].ToString("x2"));
              }

              return sb.ToString();
          }
    }
}
