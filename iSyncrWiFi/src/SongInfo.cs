namespace iSyncrWiFi
{
    using iTunesLib;
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// File size and last-modified time of a file already on the device, keyed by device path in
    /// the map passed to needsToBeCopied. lastModified is compared there against DateModified in
    /// Unix seconds.
    /// </summary>
    internal class JFileInfo
    {
        public long size;
        public long lastModified;
        public JFileInfo(long size, long lastModified)
        {
            this.size = size;
            this.lastModified = lastModified;
        }
    }

    /// <summary>
    /// One library track, built from the media library's COM track, from a packed byte record, or
    /// blank. The cached device paths and copy decision depend on the sync settings and are reset
    /// by _ensureSettings when those settings change.
    /// </summary>
    internal class SongInfo
    {
        public int HighID = 0;
        public int LowID = 0;
        public long ID = 0;
        public string Name = "", Artist = "", Album = "", AlbumArtist = "";
        public string Genre = "", Year = "";
        public long TrackNum = 0, PlayCount = 0, SkipCount = 0;
        public long LastPlayed = 0, LastSkipped = 0;
        public long DateAdded = 0, DateModified = 0, ReleaseDate = 0, Rating = 0;

        public String FilePath = "";
        public String FileType = "";
        public String FileName = "";
        public long FileSize = 0;

        public TrackType Type;

        public bool IsAudio = false;
        public bool IsChecked = false;
        public bool IsProtected = false;
        public bool IsPodcast = false;
        public bool HasArt = false;
        public bool IsCompilation = false;

        public long xmlTrackNumber = -1;

        public bool FullyFormedCOM = true;
        public bool FullyFormedXML = true;

        /// <summary>
        /// Lower-cased substrings matched against the lower-cased kind string to flag protected
        /// tracks in the library's display languages. "Suoj", "zabezp" and "prot." are stems, so
        /// any kind text containing them counts.
        /// </summary>
        private static readonly String[] PROTECTED_LOCALIZED = {
            "Protected", "protegido", "Geschützte", "protégé", "protetto", "Beskyttet", "Beveiligd", "Suoj", "zabezp", "prot.", "защищенный", "Skyddad", "保护", "保護", "보호"
        };

        /// <summary>
        /// Same substring matching for audio kinds; a track matching none of these is placed under
        /// "Movies" unless it is a podcast.
        /// </summary>
        private static readonly String[] AUDIO_LOCALIZED = {
            "audio", "áudio", "lyd", "ljud", "ääni", "аудио", "音訊", "音频", "오디오", "オーディオ"
        };

        private static readonly String UNKNOWN = "Unknown";

        public long bookmarkTime = 0;
        public long startTime = 0;
        public long stopTime = 0;
        public long albumRating = 0;
        public long volumeAdjustment = 0;
        public bool isGapless = false;

        public static bool ENCODE_ITLP = false;
        public static bool ENCODE_DATEMODIFIED = false;
        public static bool ENCODE_AMP_V1 = false;
        public static bool ENCODE_TRACK_TYPE = false;

        /// <summary>
        /// The version strings here are constants, so every flag is decided the same way on each
        /// run. The first value is compared with each threshold by its version code.
        /// </summary>
        static SongInfo() {
            int _androidV = MainForm.GetVersionCodeFromString("5.0.1");
            int _v134 = MainForm.GetVersionCodeFromString("1.3.4");
            int _v142 = MainForm.GetVersionCodeFromString("1.4.2");
            int _v299 = MainForm.GetVersionCodeFromString("2.9.9");
            int _iOSTrackTypes = MainForm.GetVersionCodeFromString("5.0.0");
            if (_androidV > _v134) {
                ENCODE_ITLP = true;
            }
            if (_androidV > _v142) {
                ENCODE_DATEMODIFIED = true;
            }
            if (_androidV > _v299) {
                ENCODE_AMP_V1 = true;
            }
            if (_androidV > _iOSTrackTypes) {
                ENCODE_TRACK_TYPE = true;
            }
        }

        /// <summary>
        /// Marker instance told apart by FileSize of -1, which no real file reports.
        /// </summary>
        public static SongInfo BlankSong()
        {
            return new SongInfo()
            {
                FileSize = -1
            };
        }

        /// <summary>
        /// Marker instance told apart by PlayCount of -1.
        /// </summary>
        public static SongInfo TerminateSong()
        {
            return new SongInfo()
            {
                PlayCount = -1
            };
        }

        /// <summary>
        /// Tri-state cache: -1 not yet decided, 0 no copy, 1 copy. needsToBeCopied overwrites it on
        /// every call and resetNeedsToBeCopied returns it to -1.
        /// </summary>
        int _needsToBeCopied = -1;

        /// <summary>
        /// A default instance is marked as not fully formed, so both EnsureFullyFormedCOM and
        /// ensureFullyFormedXML will fill it in later.
        /// </summary>
        public SongInfo()
        {
            FullyFormedXML = false;
            FullyFormedCOM = false;
        }

        /// <summary>
        /// Sets IsProtected, IsAudio and possibly Type from the kind text. Later checks override
        /// earlier ones, so a kind containing both "iphone" and "itunes lp" ends up as ITLP. Type
        /// is left unchanged when no marker matches.
        /// </summary>
        public static void processKindString(SongInfo si, String kind)
        {
            kind = kind.ToLower();

            si.IsProtected = false;
            if (kind.Contains("audible"))
            {
                si.Type = TrackType.Audible;
                si.IsProtected = true;
            } else
            {
                foreach (var p in PROTECTED_LOCALIZED)
                {
                    var pS = p.ToLower();
                    if (kind.Contains(pS))
                    {
                        si.IsProtected = true;
                        break;
                    }
                }
            }

            if (kind.Contains("iphone"))
            {
                si.Type = TrackType.iOSApp;
            }

            // Extras and LP packages count as protected unless ENCODE_ITLP is set, which keeps
            // them out of the copy decision.
            if (kind.Contains("itunes lp") || kind.Contains("itunes extras"))
            {
                si.Type = TrackType.ITLP;
                if (!ENCODE_ITLP)
                {
                    si.IsProtected = true;
                }
            }

            si.IsAudio = false;
            foreach (var a in AUDIO_LOCALIZED)
            {
                var aS = a.ToLower();
                if (kind.Contains(aS))
                {
                    si.IsAudio = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Reads a track over COM. Protected or non-file tracks keep only their names, kind and ID,
        /// and their play, date and bookmark fields stay zero.
        /// </summary>
        public SongInfo(iTunesAppClass iTunes, IITFileOrCDTrack track)
        {
            Name = "";
            Artist = "";
            Album = "";
            AlbumArtist = "";
            Genre = "";
            Year = "";
            FilePath = "";
            FileType = "";
            FileName = "";
            xmlTrackNumber = -1;
            FullyFormedCOM = true;
            FullyFormedXML = true;
            _needsToBeCopied = -1;

            object _object = track;
            HighID = iTunes.get_ITObjectPersistentIDHigh(ref _object);
            LowID = iTunes.get_ITObjectPersistentIDLow(ref _object);

            long High = HighID;
            long Low = LowID;

            // Builds a 64-bit ID from the two 32-bit halves. The low half is masked because
            // widening a negative int would fill the upper bits with ones; for example, Low = -1
            // gives 0x00000000FFFFFFFF and not -1.
            ID = ((Low & 0x00000000FFFFFFFF) | (High << 32));

            // Tracks seen through the "iTunes DJ" playlist are looked up again in the main library
            // by persistent ID, and the library copy is used from here on.
            if (track.Playlist.Name == "iTunes DJ")
            {
                var _t = iTunes.LibraryPlaylist.Tracks.get_ItemByPersistentID(HighID, LowID);
                track = _t as iTunesLib.IITFileOrCDTrack;
            }
            Name = track.Name; Name = Name != null ? Name.Trim() : "";
            Artist = track.Artist; Artist = Artist != null ? Artist.Trim() : "";
            AlbumArtist = track.AlbumArtist; AlbumArtist = AlbumArtist != null ? AlbumArtist.Trim() : "";
            Album = track.Album; Album = Album != null ? Album.Trim() : "";

            if (Artist.Length == 0)
            {
                Artist = UNKNOWN;
            }

            // An empty album artist becomes "Compilations" for compilation tracks and the track
            // artist otherwise, so each track always has a folder name on the device.
            if (AlbumArtist == String.Empty)
            {
                if (track.Compilation)
                {
                    AlbumArtist = "Compilations";
                }
                else
                {
                    AlbumArtist = Artist;
                }
            }

            if (Album == String.Empty)
            {
                Album = UNKNOWN;
            }

            Genre = track.Genre;
            Year = track.Year.ToString();
            // Library ratings run in steps of 20, so 100 becomes 5 stars and 60 becomes 3.
            Rating = track.Rating / 20;

            FilePath = Utilities.getFilePath(track);

            IsChecked = track.Enabled;

            String kind = track.KindAsString;

            SongInfo.processKindString(this, kind);

            if (FilePath != null)
            {
                if (Type == TrackType.Unknown || Type == TrackType.File)
                {
                    Type = TrackType.File;
                    // The extension is taken without its dot, for example "mp3".
                    // ensureFullyFormedXML uses Path.GetExtension, which keeps the dot.
                    FileType = FilePath.Substring(FilePath.LastIndexOf('.') + 1);
                    // FileInfo.Length throws if the file is gone, and that propagates out of this
                    // constructor.
                    FileSize = new FileInfo(FilePath).Length;
                }
                else
                {
                    FileType = "";
                    FilePath = "";
                    FileSize = 0;
                }
            }
            else
            {
                if (Type == TrackType.Unknown || Type == TrackType.File)
                {
                    Type = TrackType.FileMissing;
                }
                FileType = "";
                FilePath = "";
                FileSize = 0;
            }

            if (!IsProtected && Type == TrackType.File)
            {
                FileName = Path.GetFileName(FilePath);
                if (FileName.ToLower().EndsWith(".m4v"))
                {
                    // Device copies of .m4v files are named .mp4, so "clip.m4v" becomes
                    // "clip.mp4". getToPath builds its paths from this name.
                    FileName = FileName.Remove(FileName.Length - 4, 4) + ".mp4";
                }

                HasArt = (track.Artwork != null && track.Artwork.Count > 0);

                TrackNum = track.TrackNumber;
                PlayCount = track.PlayedCount;
                SkipCount = track.SkippedCount;

                DateTime dateAdded = track.DateAdded;
                // The Unix epoch is kept as the fallback, so a failed lookup gives DateModified 0.
                DateTime dateModified = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

                try
                {
                    dateModified = (new FileInfo(FilePath)).LastWriteTime;
                }
                catch (Exception)
                {
                    Logger.Log("Failed to get last modified date");
                }

                DateTime releaseDate = track.ReleaseDate;
                DateTime playedDate = track.PlayedDate;
                DateTime skipedDate = track.SkippedDate;

                IsPodcast = track.Podcast;

                System.DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                // All dates are stored as whole seconds since the Unix epoch in UTC. Dates before
                // 1970 give negative values.
                TimeSpan span = dateAdded.ToUniversalTime().Subtract(dtDateTime);
                DateAdded = (long)span.TotalSeconds;
                span = dateModified.ToUniversalTime().Subtract(dtDateTime);
                DateModified = (long)span.TotalSeconds;
                span = releaseDate.ToUniversalTime().Subtract(dtDateTime);
                ReleaseDate = (long)span.TotalSeconds;
                span = playedDate.ToUniversalTime().Subtract(dtDateTime);
                LastPlayed = (long)span.TotalSeconds;
                span = skipedDate.ToUniversalTime().Subtract(dtDateTime);
                LastSkipped = (long)span.TotalSeconds;

                bookmarkTime = 0;
                if (track.RememberBookmark)
                {
                    // Bookmark, start and stop times are multiplied by 1000, so they are stored in
                    // milliseconds.
                    bookmarkTime = track.BookmarkTime * 1000;
                }
                startTime = track.Start * 1000;
                stopTime = 0;
                // A stop time is recorded only when the track is trimmed before its end; otherwise
                // it stays 0.
                if (track.Finish != track.Duration)
                {
                    stopTime = track.Finish * 1000;
                }
                albumRating = track.AlbumRating / 20;
                volumeAdjustment = track.VolumeAdjustment;
                isGapless = track.PartOfGaplessAlbum;
            }
        }

        /// <summary>
        /// Unpacks a record whose field order must match the encoder exactly; each call advances
        /// offset. The record carries no real file location, so FilePath is a readable label, and
        /// FileName and the Type value File are not set here.
        /// </summary>
        public SongInfo(byte[] data)
        {
            long offset = 0;
            long pid = BitHelper.DecodeInt64(data, ref offset);
            Name = BitHelper.DecodeString(data, ref offset);
            Artist = BitHelper.DecodeString(data, ref offset);
            AlbumArtist = BitHelper.DecodeString(data, ref offset);
            Album = BitHelper.DecodeString(data, ref offset);
            Genre = BitHelper.DecodeString(data, ref offset);
            Year = BitHelper.DecodeString(data, ref offset);
            TrackNum = BitHelper.DecodeInt64(data, ref offset);
            PlayCount = BitHelper.DecodeInt64(data, ref offset);
            Rating = BitHelper.DecodeInt64(data, ref offset);
            FileType = BitHelper.DecodeString(data, ref offset);
            FileSize = BitHelper.DecodeInt64(data, ref offset);

            // The record carries only an Audible flag for the track type; when it is false, Type
            // stays at its default.
            if (BitHelper.DecodeBool(data, ref offset))
            {
                Type = TrackType.Audible;
            }

            IsAudio = BitHelper.DecodeBool(data, ref offset);
            IsChecked = BitHelper.DecodeBool(data, ref offset);
            IsProtected = BitHelper.DecodeBool(data, ref offset);
            HasArt = BitHelper.DecodeBool(data, ref offset);
            IsPodcast = BitHelper.DecodeBool(data, ref offset);
            SkipCount = BitHelper.DecodeInt64(data, ref offset);
            LastPlayed = BitHelper.DecodeInt64(data, ref offset);
            LastSkipped = BitHelper.DecodeInt64(data, ref offset);
            DateAdded = BitHelper.DecodeInt64(data, ref offset);

            // Splits the 64-bit persistent ID back into the two signed 32-bit halves that the COM
            // lookups take.
            HighID = (int)((pid >> 32) & 0x00000000FFFFFFFF);
            LowID = (int)(pid & 0x00000000FFFFFFFF);
            ID = pid;

            FilePath = String.Format("{0} - {1} - {2}.{3}", Artist, Album, Name, FileType);
        }

        /// <summary>
        /// A track is valid only if it is an unprotected local file with a positive size, and, when
        /// syncOnlyChecked is set, also checked.
        /// </summary>
        public bool isValidFile(bool syncOnlyChecked)
        {
            bool valid = true;

            if (IsProtected || Type != TrackType.File || FileSize <= 0)
            {
                valid = false;
            }
            else if (syncOnlyChecked && !IsChecked)
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Decides whether the device copy is missing or stale. When fileMap has entries it is used
        /// alone; only an empty map makes the code query the device. Any exception is logged and
        /// the result stays true, so a failure leads to a copy.
        /// </summary>
        public bool needsToBeCopied(iDeviceStorage deviceStorage, Dictionary<String, JFileInfo> fileMap, USBSettings settings)
        {
            _needsToBeCopied = 1;

            try
            {
                if (IsProtected || (Type != TrackType.Unknown && Type != TrackType.File) || FileSize <= 0)
                {
                    _needsToBeCopied = 0;
                }
                else
                {
                    String toPath = getToPath(settings);

                    if (fileMap.Count > 0)
                    {
                        if (fileMap.ContainsKey(toPath))
                        {
                            JFileInfo fInfo = fileMap[toPath];
                            if (fInfo.size != FileSize)
                            {
                                _needsToBeCopied = 1;
                            }
                            else if (DateModified - 86400 > fInfo.lastModified)
                            {
                                // Sometimes date modified can be greater by a little
                                // This could be to the way Android and this code
                                // handle these dates, I put in a fudge of a day to factor
                                // for this
                                _needsToBeCopied = 1;
                            }
                            else
                            {
                                _needsToBeCopied = 0;
                            }
                        }
                        else {
                            if (!settings.SyncOnlyChecked)
                            {
                                _needsToBeCopied = 1;
                            }
                            else if (settings.SyncOnlyChecked && IsChecked)
                            {
                                _needsToBeCopied = 1;
                            }
                            else
                            {
                                _needsToBeCopied = 0;
                            }
                        }
                    }
                    else
                    {
                        if (!deviceStorage.exists(toPath))
                        {
                            if (!settings.SyncOnlyChecked)
                            {
                                _needsToBeCopied = 1;
                            }
                            else if (settings.SyncOnlyChecked && IsChecked)
                            {
                                _needsToBeCopied = 1;
                            }
                            else
                            {
                                _needsToBeCopied = 0;
                            }
                        }
                        else
                        {
                            if ((long)deviceStorage.size(toPath) != FileSize)
                            {
                                _needsToBeCopied = 1;
                            }
                            else
                            {
                                // This epoch has no Kind set, unlike the UTC epochs above. The
                                // device time is converted to UTC first, so the result is still in
                                // Unix seconds.
                                DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                                DateTime dt = deviceStorage.lastModified(toPath);
                                TimeSpan span = dt.ToUniversalTime() - dtDateTime;
                                if (DateModified - 86400 > span.TotalSeconds)
                                {
                                    // Sometimes date modified can be greater by a little
                                    // This could be to the way Android and this code
                                    // handle these dates, I put in a fudge of a day to factor
                                    // for this
                                    _needsToBeCopied = 1;
                                }
                                else
                                {
                                    _needsToBeCopied = 0;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return (_needsToBeCopied == 1);
        }

        public void resetNeedsToBeCopied()
        {
            _needsToBeCopied = -1;
        }

        String _folderPath, _toPath, _m3uPath;
        String _settingsFolderStyle, _settingsFolderName;

        /// <summary>
        /// Computes the device path once and caches it until the folder settings change. Returns ""
        /// for tracks that are not copyable or have no FilePath.
        /// </summary>
        public String getToPath(USBSettings settings)
        {
            _ensureSettings(settings);

            if (_toPath == null)
            {
                if (!IsProtected && (Type == TrackType.Unknown || Type == TrackType.File) && FilePath != "")
                {
                    if (IsPodcast)
                    {
                        _buildPath("Podcasts", settings);
                    }
                    else if (IsAudio)
                    {
                        _buildPath("Music", settings);
                    }
                    else
                    {
                        _buildPath("Movies", settings);
                    }
                }
                else
                {
                    _toPath = "";
                }
            }

            return _toPath;
        }

        /// <summary>
        /// Produces /folder/albumArtist/album/file, dropping the album folder and then the artist
        /// folder while the path is longer than 240 characters. _m3uPath is the same path without
        /// the top folder, and _folderPath is the folder that holds the file.
        /// </summary>
        private void _buildPath(String folderNameIn, USBSettings settings)
        {
            String folderName = null;
            // In Android style the top folder depends on content (Podcasts, Music or Movies);
            // otherwise every kind goes into the single configured music folder.
            if (settings.SyncFolderStyle == USBSettings.ANDROID_STYLE)
            {
                folderName = folderNameIn;
            } else
            {
                folderName = settings.MusicFolderName;
            }

            String sAl = Utilities.CleanseForFileSystem(Album);
            String sAA = Utilities.CleanseForFileSystem(AlbumArtist);

            if (sAl.Length == 0)
            {
                sAl = UNKNOWN;
            }

            if (sAA.Length == 0)
            {
                sAA = UNKNOWN;
            }

            String idealPath = String.Format("/{0}/{1}/{2}/{3}", folderName, sAA, sAl, FileName);

            if (idealPath.Length > 240)
            {
                idealPath = String.Format("/{0}/{1}/{2}", folderName, sAA, FileName);

                if (idealPath.Length > 240)
                {
                    idealPath = String.Format("/{0}/{1}", folderName, FileName);

                    if (idealPath.Length > 240)
                    {
                        // Last resort: the name is cut to its first 200 characters and the
                        // original extension is added again, for example "<200 chars>.mp3".
                        // Substring throws if the name is shorter than 200 characters.
                        String[] splitFN = FileName.Split('.');
                        String shortFN = FileName.Substring(0, 200);

                        shortFN += "." + splitFN[splitFN.Length - 1];

                        idealPath = String.Format("/{0}/{1}", folderName, shortFN);

                        _m3uPath = String.Format("/{0}", shortFN);
                    }
                    else
                    {
                        _m3uPath = String.Format("/{0}", FileName);
                    }

                    _folderPath = String.Format("/{0}", folderName);
                }
                else
                {
                    _folderPath = String.Format("/{0}/{1}", folderName, sAA);
                    _m3uPath = String.Format("/{0}/{1}", sAA, FileName);
                }
            }
            else
            {
                _folderPath = String.Format("/{0}/{1}/{2}", folderName, sAA, sAl);
                _m3uPath = String.Format("/{0}/{1}/{2}", sAA, sAl, FileName);
            }

            _toPath = idealPath;
            return;
        }

        /// <summary>
        /// Album art sits beside the track in its device folder; the path is "" for tracks that are
        /// not copyable.
        /// </summary>
        public String getArtPath(USBSettings settings)
        {
            _ensureSettings(settings);

            if (!IsProtected && (Type == TrackType.Unknown || Type == TrackType.File) && FilePath != "")
            {
                // Called for its side effect of filling _folderPath.
                getToPath(settings);
                return String.Format("{0}/AlbumArt.jpg", _folderPath);
            }
            else
            {
                return "";
            }
        }

        public String getM3UPath(USBSettings settings)
        {
            _ensureSettings(settings);

            if (!IsProtected && (Type == TrackType.Unknown || Type == TrackType.File) && FilePath != "")
            {
                // Called for its side effect of filling _m3uPath.
                getToPath(settings);
                return _m3uPath;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Turns a FilePath taken from the library XML, which is URL-escaped and may use '/', into
        /// a local Windows path and fills in the file fields. If that fails, it falls back to
        /// asking COM for the path. Runs at most once per instance.
        /// </summary>
        private void ensureFullyFormedXML(IITFileOrCDTrack t)
        {
            if (!FullyFormedXML)
            {
                if (!IsProtected && (Type == TrackType.Unknown || Type == TrackType.File))
                {
                    try
                    {
                        FilePath = System.Uri.UnescapeDataString(FilePath);
                        // A path starting with '/' gets backslashes and one extra leading
                        // backslash, so "/server/share/a.mp3" becomes "\\server\share\a.mp3", a
                        // network share path.
                        if (FilePath.StartsWith("/"))
                        {
                            FilePath = FilePath.Replace("/", "\\");
                            FilePath = FilePath.Insert(0, "\\");
                        }

                        FilePath = System.IO.Path.GetFullPath(FilePath);
                    } catch (Exception) {
                        FilePath = "";
                    }


                    if (FilePath != "" && System.IO.File.Exists(FilePath))
                    {
                        Type = TrackType.File;
                        FileInfo fInfo = new System.IO.FileInfo(FilePath);
                        FileSize = fInfo.Length;
                        FileType = System.IO.Path.GetExtension(FilePath);
                        FileName = System.IO.Path.GetFileName(FilePath);
                        if (FileName.ToLower().EndsWith(".m4v"))
                        {
                            FileName = FileName.Remove(FileName.Length - 4, 4) + ".mp4";
                        }

                        try
                        {
                            DateTime dateModified = fInfo.LastWriteTime;
                            System.DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                            TimeSpan span = dateModified.ToUniversalTime().Subtract(dtDateTime);
                            DateModified = (long)span.TotalSeconds;
                        }
                        catch (Exception)
                        {
                            Logger.Log("Failed to get last modified date from system");
                        }

                    } else
                    {
                        if (FilePath != "")
                        {
                            Logger.Log(String.Format("File {0} does not exist, or we cannot access it", FilePath));
                        }

                        // This should help in cases when USB and WiFi are used. This method does not seem to work
                        // using USB sometimes. So EnsureFullyFormedCOM() as a backup.
                        FullyFormedCOM = false;
                        // Marked done before the COM call, because EnsureFullyFormedCOM calls back
                        // into this method and would otherwise loop.
                        FullyFormedXML = true;

                        // Cleared so EnsureFullyFormedCOM fetches the path again instead of
                        // keeping the unusable XML one.
                        FilePath = "";
                        EnsureFullyFormedCOM(t);

                        if (FilePath != null && FilePath.Length > 0 && System.IO.File.Exists(FilePath))
                        {
                            Type = TrackType.File;
                            FileInfo fInfo = new System.IO.FileInfo(FilePath);
                            FileSize = fInfo.Length;
                            FileType = System.IO.Path.GetExtension(FilePath);
                            FileName = System.IO.Path.GetFileName(FilePath);
                            if (FileName.ToLower().EndsWith(".m4v"))
                            {
                                FileName = FileName.Remove(FileName.Length - 4, 4) + ".mp4";
                            }

                            try
                            {
                                DateTime dateModified = fInfo.LastWriteTime;
                                System.DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                                TimeSpan span = dateModified.ToUniversalTime().Subtract(dtDateTime);
                                DateModified = (long)span.TotalSeconds;
                            }
                            catch (Exception)
                            {
                                Logger.Log("Failed to get last modified date from system");
                            }
                        }
                        else
                        {
                            Type = TrackType.FileMissing;

                            if (FilePath != "")
                            {
                                Logger.Log(String.Format("File {0} does not exist, or we cannot access it", FilePath));
                            }

                            FileType = "";
                            FileSize = 0;
                            FileName = "";
                        }
                    }

                    // Name fallbacks are applied only when a real file was found.
                    if (FileSize > 0)
                    {
                        Name = Name != null ? Name.Trim() : ""; Artist = Artist != null ? Artist.Trim() : "";
                        AlbumArtist = AlbumArtist != null ? AlbumArtist.Trim() : ""; Album = Album != null ? Album.Trim() : "";

                        if (Artist == String.Empty)
                        {
                            Artist = UNKNOWN;
                        }

                        if (Album == String.Empty)
                        {
                            Album = UNKNOWN;
                        }

                        if (AlbumArtist == String.Empty)
                        {
                            if (IsCompilation)
                            {
                                AlbumArtist = "Compilations";
                            }
                            else
                            {
                                AlbumArtist = Artist;
                            }
                        }
                    }
                }

                FullyFormedXML = true;
            }
        }

        /// <summary>
        /// Fills in the fields that only COM provides, once per instance, then always runs the XML
        /// step. The bookmark is read only for podcasts.
        /// </summary>
        public void EnsureFullyFormedCOM(IITFileOrCDTrack t)
        {
            if (!FullyFormedCOM)
            {
                if (Type == TrackType.Unknown || Type == TrackType.File)
                {
                    if (FilePath.Length == 0)
                    {
                        FilePath = Utilities.getFilePath(t);
                    }
                }

                if (IsPodcast)
                {
                    bookmarkTime = 0;
                    if (t.RememberBookmark)
                    {
                        bookmarkTime = t.BookmarkTime * 1000;
                    }
                }
                HasArt = (t.Artwork != null && t.Artwork.Count > 0);

                FullyFormedCOM = true;
            }

            ensureFullyFormedXML(t);
        }

        /// <summary>
        /// Remembers the settings used for the cached paths. When the folder style or name changes,
        /// the cached paths are dropped so they get rebuilt, and the new values are remembered.
        /// </summary>
        private void _ensureSettings(USBSettings settings)
        {
            if (_settingsFolderStyle == null)
            {
                _settingsFolderStyle = settings.SyncFolderStyle;
                _settingsFolderName = settings.MusicFolderName;
            } else if (_settingsFolderStyle != settings.SyncFolderStyle || _settingsFolderName != settings.MusicFolderName)
            {
                _settingsFolderStyle = settings.SyncFolderStyle;
                _settingsFolderName = settings.MusicFolderName;
                _folderPath = null;
                _toPath = null;
                _m3uPath = null;
            }
        }
    }

    /// <summary>
    /// Tracks are equal when their 64-bit IDs match. The hash keeps only the low 32 bits.
    /// </summary>
    class SongInfoComparar : System.Collections.Generic.EqualityComparer<SongInfo>
    {
        public override int GetHashCode(SongInfo bx)
        {
            return (int)(bx.ID);
        }
        public override bool Equals(SongInfo b1, SongInfo b2)
        {
            if (b1.ID == b2.ID)
            {
                return true;
            }
            return false;
        }
    }
}
