/*
 * Reads an iTunes library XML file into in-memory indexes of tracks and playlists, then answers
 * lookups and sorted listings from them. The constructors hand off to _init, which copies the file
 * to a temp path, streams it with an XmlReader, and passes control to _processTracks or
 * _processPlaylists when it meets a "Tracks" or "Playlists" key. Each track is stored by its XML
 * track number and by its persistent ID, and grouped by artist, album, genre and podcast.
 * Playlists keep bare track numbers, which getSongsInPlaylist resolves on first request and
 * caches. All indexes are filled during construction; afterwards the getters read them and sort
 * the grouped lists in place.
 */
namespace iSyncrWiFi
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using System.Xml;

    internal class TuneParser
    {
        /// <summary>
        /// Unix epoch in UTC; getSecondsFromXMLDate counts dates as whole seconds from this
        /// instant.
        /// </summary>
        private static DateTime _baseTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// Tracks keyed by the number before each track's dict, which is also what "Track ID"
        /// entries in playlist items refer to.
        /// </summary>
        private Dictionary<long, SongInfo> _tracks = new Dictionary<long, SongInfo>();
        /// <summary>
        /// The same SongInfo objects keyed by the hex persistent ID. It also drives de-duplication:
        /// a track whose persistent ID is already present is added to neither map.
        /// </summary>
        private Dictionary<long, SongInfo> _tracksPersistentID = new Dictionary<long, SongInfo>();

        /// <summary>
        /// Each playlist maps to its member track numbers in document order; a number may have no
        /// entry in _tracks.
        /// </summary>
        private Dictionary<iTunesPlaylist, List<long>> _playlists =
            new Dictionary<iTunesPlaylist, List<long>>();

        /// <summary>
        /// Cache of getSongsInPlaylist results, filled the first time each playlist is requested.
        /// </summary>
        private Dictionary<iTunesPlaylist, List<SongInfo>> _processedPlaylists =
            new Dictionary<iTunesPlaylist, List<SongInfo>>();

        /// <summary>
        /// Groupings keyed by tag value. SortedDictionary keeps keys ordered by the default string
        /// comparer, so the get* name lists come back in that order.
        /// </summary>
        private SortedDictionary<string, List<SongInfo>> _artists = new SortedDictionary<string, List<SongInfo>>();
        private SortedDictionary<string, List<SongInfo>> _albums = new SortedDictionary<string, List<SongInfo>>();
        private SortedDictionary<string, List<SongInfo>> _genres = new SortedDictionary<string, List<SongInfo>>();
        /// <summary>
        /// Podcast episodes grouped by their Album value, which _loadTrack uses as the podcast
        /// name.
        /// </summary>
        private SortedDictionary<string, List<SongInfo>> _podcasts = new SortedDictionary<string, List<SongInfo>>();

        /// <summary>
        /// Set to the track number of the most recent track whose number parsed.
        /// </summary>
        private long _lastID = -1;

        /// <summary>
        ///     Creates a new TuneParser using iTuneLibraryXML.xml
        /// </summary>
        public TuneParser(string xmlfileName, DateTime afterTime)
        {
            // Polls every 200 ms for about 30 seconds until the file's last-write time is no more
            // than 2 seconds before afterTime. For example, with afterTime 10:00:10 and a write at
            // 10:00:09, span is -1 s, which is at least -2, so waiting stops. After the sixth
            // check that finds no file, the loop gives up early.
            var startTime = DateTime.Now;
            var retryCount = 0;
            TimeSpan span;
            do
            {
                Thread.Sleep(200);
                if (!File.Exists(xmlfileName))
                {
                    Logger.Log("File does not exist");
                    retryCount++;
                    if (retryCount > 5)
                        break;
                }

                span = File.GetLastWriteTime(xmlfileName) - afterTime;
                if (span.TotalSeconds >= -2.0)
                    break;

                // span is reused here for elapsed time, which the loop condition compares against
                // 30 seconds.
                span = DateTime.Now - startTime;
            } while (span.TotalSeconds < 30.0);


            // Runs whether or not a fresh file appeared, so a timeout still parses whatever file
            // exists.
            _init(xmlfileName);
        }

        /// <summary>
        /// Parses at once, with no wait for a fresh write.
        /// </summary>
        public TuneParser(string xmlFileName)
        {
            _init(xmlFileName);
        }

        private void _init(string xmlFileName)
        {
            // Parsing works on a copy. If copying to lib.xml throws, lib2.xml and then lib3.xml
            // are tried, and an exception from the last copy escapes the constructor. Failures to
            // delete old copies are ignored.
            var tmpFile = DRAVONOSettings.TMP_FOLDER + "/lib.xml";

            if (File.Exists(tmpFile))
                try
                {
                    File.Delete(tmpFile);
                }
                catch (Exception e)
                {
                }

            try
            {
                File.Copy(xmlFileName, tmpFile, true);
            }
            catch
            {
                Logger.Log("Failed 1");
                tmpFile = DRAVONOSettings.TMP_FOLDER + "/lib2.xml";
                try
                {
                    File.Delete(tmpFile);
                }
                catch (Exception e)
                {
                }

                try
                {
                    File.Copy(xmlFileName, tmpFile, true);
                }
                catch
                {
                    Logger.Log("Failed 2");
                    tmpFile = DRAVONOSettings.TMP_FOLDER + "/lib3.xml";
                    try
                    {
                        File.Delete(tmpFile);
                    }
                    catch (Exception e)
                    {
                    }

                    File.Copy(xmlFileName, tmpFile, true);
                }
            }

            // Character checking is off so characters that are invalid in XML don't stop the read.
            // DTD processing is allowed, but with a null XmlResolver no external DTD or entity is
            // fetched.
            var xmlSettings = new XmlReaderSettings();

            xmlSettings.CheckCharacters = false;
            xmlSettings.ConformanceLevel = ConformanceLevel.Document;
            xmlSettings.IgnoreWhitespace = true;
            xmlSettings.IgnoreProcessingInstructions = true;
            xmlSettings.IgnoreComments = true;
            xmlSettings.ProhibitDtd = false;
            xmlSettings.XmlResolver = null;
            var xmlReader = XmlReader.Create(tmpFile, xmlSettings);
            try
            {
                Logger.Log(String.Format("Start Time = {0}", DateTime.Now));
                // Walks the nodes. For each <key> element it moves to the key text; the Tracks and
                // Playlists handlers then consume the whole dict or array that follows, so its
                // inner keys never reach this loop.
                while (xmlReader.Read())
                {
                    var nodeType = xmlReader.NodeType;
                    if (nodeType == XmlNodeType.Element && xmlReader.Name == "key")
                    {
                        _readToNextText(xmlReader);
                        if (xmlReader.Value == "Tracks")
                            _processTracks(xmlReader);

                        if (xmlReader.Value == "Playlists")
                            _processPlaylists(xmlReader);
                    }
                }

                Logger.Log(String.Format("Stop Time = {0}", DateTime.Now));
            }
            finally
            {
                // Runs even when parsing throws, so the reader's handle on the temp file is always
                // released.
                xmlReader.Close();
                xmlReader = null;
            }

            // Deletes whichever temp name the copy ended up using.
            if (File.Exists(tmpFile))
                try
                {
                    File.Delete(tmpFile);
                }
                catch (Exception)
                {
                }

            // If _loadPlaylist created the unplayed-podcasts pseudo-playlist, it is rebuilt now
            // that every track is loaded. Only tracks with zero plays, zero skips and IsAudio set
            // are kept. For example, 5 members with 2 played leaves 3, and the entry is removed
            // and added again with trackCount 3.
            var unplayedPlaylist = new iTunesPlaylist(SocketServer.UnplayedAudioPodcasts, iTunesPlaylistType.UnplayedAudioPodcasts,
                -1, -1);
            if (_playlists.ContainsKey(unplayedPlaylist))
            {
                var unplayedList = new List<long>();
                foreach (var track in _playlists[unplayedPlaylist])
                {
                    var info = _tracks[track];
                    if (info.PlayCount == 0 && info.SkipCount == 0 && info.IsAudio)
                        unplayedList.Add(track);
                }

                _playlists.Remove(unplayedPlaylist);
                unplayedPlaylist.trackCount = unplayedList.Count;
                _playlists.Add(unplayedPlaylist, unplayedList);
            }
        }

        /// <summary>
        /// Returns a new list of the playlist keys in the dictionary's enumeration order.
        /// </summary>
        public List<iTunesPlaylist> getPlaylists()
        {
            var result = new List<iTunesPlaylist>();
            result.AddRange(_playlists.Keys);
            return result;
        }

        /// <summary>
        /// Resolves track numbers to SongInfo, silently dropping numbers missing from _tracks, and
        /// caches the result. Later calls return that same list instance, so a caller that changes
        /// it changes the cache. An unknown playlist yields a fresh empty list that isn't cached.
        /// </summary>
        public List<SongInfo> getSongsInPlaylist(iTunesPlaylist playlist)
        {
            var result = new List<SongInfo>();
            if (_processedPlaylists.ContainsKey(playlist))
            {
                result = _processedPlaylists[playlist];
            }
            else if (_playlists.ContainsKey(playlist))
            {
                foreach (var song in _playlists[playlist])
                    if (_tracks.ContainsKey(song))
                        result.Add(_tracks[song]);

                _processedPlaylists.Add(playlist, result);
            }

            return result;
        }

        /// <summary>
        /// Returns a copy of the artist keys, already in sorted order.
        /// </summary>
        public List<string> getArtists()
        {
            return new List<string>(_artists.Keys);
        }

        /// <summary>
        /// Sorts the stored list in place with ArtistSorter and returns that list itself, not a
        /// copy. An unknown artist gets a new empty list.
        /// </summary>
        public List<SongInfo> getSongsForArtist(string artist)
        {
            if (_artists.ContainsKey(artist))
            {
                var result = _artists[artist];
                result.Sort(ArtistSorter);
                return result;
            }

            return new List<SongInfo>();
        }

        /// <summary>
        /// Returns a copy of the album keys in sorted order.
        /// </summary>
        public List<string> getAlbums()
        {
            return new List<string>(_albums.Keys);
        }

        /// <summary>
        /// Sorts the stored album list in place by track number, then name, and returns it
        /// directly.
        /// </summary>
        public List<SongInfo> getSongsForAlbum(string album)
        {
            if (_albums.ContainsKey(album))
            {
                var result = _albums[album];
                result.Sort(AlbumSorter);
                return result;
            }

            return new List<SongInfo>();
        }

        /// <summary>
        /// Returns a copy of the genre keys in sorted order.
        /// </summary>
        public List<string> getGenres()
        {
            return new List<string>(_genres.Keys);
        }

        /// <summary>
        /// Sorts the stored genre list in place with GenreSorter and returns it directly.
        /// </summary>
        public List<SongInfo> getSongsForGenre(string genre)
        {
            if (_genres.ContainsKey(genre))
            {
                var result = _genres[genre];
                result.Sort(GenreSorter);
                return result;
            }

            return new List<SongInfo>();
        }

        /// <summary>
        /// Returns a copy of the podcast (album) names in sorted order.
        /// </summary>
        public List<string> getPodcasts()
        {
            return new List<string>(_podcasts.Keys);
        }

        /// <summary>
        /// Sorts the stored episodes in place by release date, keeps only unplayed ones (no plays
        /// and no skips) if so set, then trims to PodcastsNum. With 7 episodes and PodcastsNum 3,
        /// Oldest keeps indexes 0 to 2; any other choice removes 0 to 3 and keeps 4 to 6, the
        /// latest.
        /// </summary>
        public List<SongInfo> getTracksForPodcast(string podcast, USBSettings settings)
        {
            if (_podcasts.ContainsKey(podcast))
            {
                var result = _podcasts[podcast];
                result.Sort(PodcastSorter);
                var filtered = new List<SongInfo>();
                if (settings.PodcastsPlayed == PodcastsPlayedSelector.Unplayed)
                    foreach (var song in result)
                    {
                        if (song.PlayCount == 0 && song.SkipCount == 0)
                            filtered.Add(song);
                    }
                else
                    filtered.AddRange(result);

                if (filtered.Count > settings.PodcastsNum)
                {
                    if (settings.PodcastsDate == PodcastsDateSelector.Oldest)
                        filtered.RemoveRange(settings.PodcastsNum, filtered.Count - settings.PodcastsNum);
                    else
                        filtered.RemoveRange(0, filtered.Count - settings.PodcastsNum);
                }

                return filtered;
            }

            return new List<SongInfo>();
        }

        /// <summary>
        /// Looks a track up by persistent ID; returns null if the ID is unknown.
        /// </summary>
        public SongInfo getSongInfo(long persistentID)
        {
            if (_tracksPersistentID.ContainsKey(persistentID))
                return _tracksPersistentID[persistentID];

            return null;
        }

        #region Playlists

        /// <summary>
        /// The reader arrives on the "Playlists" key text. The first step reaches the &lt;array&gt;
        /// and the second reaches the first playlist &lt;dict&gt;. Each dict goes to _loadPlaylist,
        /// which leaves the reader on that dict's end tag, so Read moves to the next dict. The loop
        /// stops at &lt;/array&gt; or at the end of the file.
        /// </summary>
        private void _processPlaylists(XmlReader reader)
        {
            _readToNextElement(reader);

            _readToNextElement(reader);
            var doLoop = true;

            while (!(reader.NodeType == XmlNodeType.EndElement) && doLoop)
            {
                var nodeType = reader.NodeType;
                if (nodeType == XmlNodeType.Element)
                    _loadPlaylist(reader);

                doLoop = reader.Read();
            }
        }

        /// <summary>
        /// Starts on the playlist's &lt;dict&gt;. Each pass handles one key and its value, leaving
        /// the reader on the value's end tag or on an empty value element, so Read lands on the
        /// next key. The loop ends at &lt;/dict&gt;.
        /// </summary>
        private void _loadPlaylist(XmlReader reader)
        {
            _readToNextElement(reader);
            var name = "";
            var type = iTunesPlaylistType.NotSmart;
            var playlistId = -1;

            var playlistMembers = new List<long>();
            var doLoop = true;

            while (!(reader.NodeType == XmlNodeType.EndElement) && doLoop)
            {
                var nodeType = reader.NodeType;
                if (nodeType == XmlNodeType.Element)
                {
                    _readToNextText(reader);
                    // Key names are matched case-insensitively by lowercasing with an English
                    // culture.
                    var lowerC = reader.Value.ToLower(CultureInfo.CreateSpecificCulture("en"));
                    // These key checks run in document order, so if a playlist has more than one
                    // of "Distinguished Kind", "Smart Info" and "Master", the last one decides the
                    // type. Their values are then skipped by the final else branch.
                    if (lowerC == "distinguished kind")
                        type = iTunesPlaylistType.Special;

                    if (lowerC == "smart info")
                        type = iTunesPlaylistType.Smart;

                    if (lowerC == "master")
                        type = iTunesPlaylistType.Library;

                    if (lowerC == "playlist items")
                    {
                        // Moves onto the items <array>, where _getPlaylistMembers expects to
                        // start.
                        _readToNextElement(reader);
                        _getPlaylistMembers(reader, playlistMembers);
                    }
                    else if (lowerC == "name")
                    {
                        _readToNextElement(reader);
                        _readToNextText(reader);
                        var Name = reader.Value;
                        // From the name's text node this reads up to </string>, the value's end
                        // tag.
                        _readToEndOfElement(reader);
                        name = Name;
                    }
                    else if (lowerC == "playlist id")
                    {
                        _readToNextElement(reader);
                        _readToNextText(reader);
                        var value = reader.Value;
                        _readToEndOfElement(reader);
                        // int.Parse throws on a non-numeric ID, and the exception ends the whole
                        // parse.
                        playlistId = int.Parse(value);
                    }
                    else
                    {
                        _readToNextElement(reader);
                        _readToEndOfElement(reader);
                    }
                }

                doLoop = reader.Read();
            }

            var playlist = new iTunesPlaylist(name, type, playlistId, playlistMembers.Count);
            // The first playlist with a given key wins. A playlist named exactly "####!####" is
            // never stored.
            if (!_playlists.ContainsKey(playlist) && !"####!####".Equals(name))
                _playlists.Add(playlist, playlistMembers);

            // For a playlist that TuneHelper identifies as the podcasts playlist, a
            // pseudo-playlist is added that shares the same member list object. _init replaces it
            // with a filtered list after all tracks are read.
            if (TuneHelper.IsPodcastsPlaylist(name))
            {
                var unplayedPlaylist = new iTunesPlaylist(SocketServer.UnplayedAudioPodcasts,
                    iTunesPlaylistType.UnplayedAudioPodcasts, -1, playlistMembers.Count);
                if (!_playlists.ContainsKey(unplayedPlaylist)) _playlists.Add(unplayedPlaylist, playlistMembers);
            }
        }

        /// <summary>
        /// Starts on the items &lt;array&gt;. Each member &lt;dict&gt; holds a "Track ID" key; its
        /// integer is added, and the reader moves past that member's closing tags. Values under any
        /// other key are skipped.
        /// </summary>
        private void _getPlaylistMembers(XmlReader reader, List<long> playlistMembers)
        {
            var doLoop = reader.Read();
            while (!(reader.NodeType == XmlNodeType.EndElement) && doLoop)
            {
                var nodeType = reader.NodeType;
                if (nodeType == XmlNodeType.Element)
                {
                    _readToNextText(reader);
                    if (reader.Value.ToLower(CultureInfo.CreateSpecificCulture("en")) == "track id")
                    {
                        _readToNextText(reader);
                        playlistMembers.Add(long.Parse(reader.Value));
                        _readToEndOfElement(reader);
                        // On to the member's </dict>, so the loop goes on with the next member.
                        _readToEndOfElement(reader);
                    }
                    else
                    {
                        _readToNextElement(reader);
                        _readToEndOfElement(reader);
                    }
                }

                doLoop = reader.Read();
            }
        }

        #endregion

        #region xml worker functions

        /// <summary>
        /// For a non-empty element or any other node, reads forward to the next end tag of any
        /// element, not necessarily the matching one. An empty element such as &lt;true/&gt; has no
        /// end tag, so the reader stays put. It also stops at the end of the file.
        /// </summary>
        private void _readToEndOfElement(XmlReader reader)
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                if (!reader.IsEmptyElement)
                {
                    var doLoop = true;
                    do
                    {
                        doLoop = reader.Read();
                    } while (!(reader.NodeType == XmlNodeType.EndElement) && doLoop);
                }
            }
            else
            {
                var doLoop = true;
                do
                {
                    doLoop = reader.Read();
                } while (!(reader.NodeType == XmlNodeType.EndElement) && doLoop);
            }
        }

        /// <summary>
        /// Always moves at least one node, then stops on the next start element or at the end of
        /// the file.
        /// </summary>
        private void _readToNextElement(XmlReader reader)
        {
            var doLoop = true;
            do
            {
                doLoop = reader.Read();
            } while (!(reader.NodeType == XmlNodeType.Element) && doLoop);
        }

        /// <summary>
        /// Like _readToNextElement, but stops on a text node. IgnoreWhitespace keeps indentation
        /// from counting as text.
        /// </summary>
        private void _readToNextText(XmlReader reader)
        {
            var doLoop = true;
            do
            {
                doLoop = reader.Read();
            } while (!(reader.NodeType == XmlNodeType.Text) && doLoop);
        }

        #endregion

        #region Loading

        /// <summary>
        /// Starts on the "Tracks" key text and moves onto the outer &lt;dict&gt;. Its children
        /// alternate a &lt;key&gt; holding the track number and that track's &lt;dict&gt;. Each
        /// &lt;key&gt; goes to _loadTrack, which consumes both and stops on the inner
        /// &lt;/dict&gt;; the loop ends at the outer &lt;/dict&gt;.
        /// </summary>
        private void _processTracks(XmlReader reader)
        {
            _readToNextElement(reader);
            var doLoop = reader.Read();
            while (!(reader.NodeType == XmlNodeType.EndElement) && doLoop)
            {
                var nodeType = reader.NodeType;
                if (nodeType == XmlNodeType.Element)
                    _loadTrack(reader);

                doLoop = reader.Read();
            }
        }

        private void _loadTrack(XmlReader reader)
        {
            var song = new SongInfo();
            song.IsChecked = true;
            song.IsPodcast = false;
            _readToNextText(reader);
            try
            {
                // The key text before the track's dict is its track number. If it doesn't parse,
                // the error is logged and xmlTrackNumber keeps its default.
                _lastID = song.xmlTrackNumber = long.Parse(reader.Value);
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            _readToNextElement(reader);
            var doLoop = true;
            while (!(reader.NodeType == XmlNodeType.EndElement) && doLoop)
            {
                var nodeType = reader.NodeType;
                if (nodeType == XmlNodeType.Element)
                {
                    // Reads the key name, then moves to the value element. <true/> and <false/>
                    // give their tag names; other empty elements, or a first child that isn't
                    // text, give "". Otherwise the value is the element's text, and the reader
                    // ends on its end tag.
                    _readToNextText(reader);
                    var lowerC = reader.Value.ToLower(CultureInfo.CreateSpecificCulture("en"));
                    _readToNextElement(reader);
                    var xmlTag = reader.Name.ToLower(CultureInfo.CreateSpecificCulture("en"));
                    var ret = "";
                    if (xmlTag == "true" || xmlTag == "false")
                    {
                        ret = xmlTag;
                    }
                    else
                    {
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            if (reader.NodeType == XmlNodeType.Text)
                            {
                                ret = reader.Value;
                                _readToEndOfElement(reader);
                            }
                        }
                    }

                    // Keys not listed are ignored. The numeric cases use long.Parse, which throws
                    // on an empty or non-numeric value and ends the whole parse.
                    switch (lowerC)
                    {
                        case "name":
                            song.Name = ret;
                            break;
                        case "artist":
                            song.Artist = ret;
                            break;
                        case "album artist":
                            song.AlbumArtist = ret;
                            break;
                        case "album":
                            song.Album = ret;
                            break;
                        case "year":
                            song.Year = ret;
                            break;
                        case "genre":
                            song.Genre = ret;
                            break;
                        case "kind":
                            SongInfo.processKindString(song, ret);
                            break;
                        case "track number":
                            song.TrackNum = long.Parse(ret);
                            break;
                        case "rating computed":
                            // Keys are handled in document order, so a "Rating Computed" that
                            // follows "Rating" leaves Rating at 0.
                            song.Rating = 0;
                            break;
                        case "rating":
                            song.Rating = long.Parse(ret);
                            // Integer division by 20, so 80 becomes 4 and 50 becomes 2 (the
                            // fraction is dropped).
                            song.Rating /= 20;
                            break;
                        case "album rating":
                            song.albumRating = long.Parse(ret);
                            song.albumRating /= 20;
                            break;
                        case "start time":
                            song.startTime = long.Parse(ret);
                            break;
                        case "stop time":
                            song.stopTime = long.Parse(ret);
                            break;
                        case "volume adjustment":
                            song.volumeAdjustment = long.Parse(ret);
                            break;
                        case "play count":
                            song.PlayCount = long.Parse(ret);
                            break;
                        case "skip count":
                            song.SkipCount = long.Parse(ret);
                            break;
                        case "date added":
                            song.DateAdded = getSecondsFromXMLDate(ret);
                            break;
                        case "release date":
                            song.ReleaseDate = getSecondsFromXMLDate(ret);
                            break;
                        case "track type":
                            // Sets Type only while it still holds the enum default, so a type set
                            // earlier in this track's keys is kept. An unrecognised value leaves
                            // it unchanged, and the inner breaks exit the switch.
                            if (song.Type == default(TrackType))
                            {
                                if (ret.Equals("URL"))
                                {
                                    song.Type = TrackType.URL;
                                    break;
                                }

                                if (ret.Equals("Remote"))
                                {
                                    song.Type = TrackType.Remote;
                                    break;
                                }

                                if (ret.Equals("File"))
                                    song.Type = TrackType.File;
                            }

                            break;
                        case "play date utc":
                            song.LastPlayed = getSecondsFromXMLDate(ret);
                            break;
                        case "skip date":
                            song.LastSkipped = getSecondsFromXMLDate(ret);
                            break;
                        case "location":
                            ret = ret.Replace("file://localhost/", "").Replace("/%3F/", "");
                            song.FilePath = ret;
                            break;
                        case "persistent id":
                            // Parsed as hex and split into 32-bit halves. For example,
                            // "00000001000000FF" gives ID 0x1000000FF, HighID 1 and LowID 255.
                            song.ID = long.Parse(ret, NumberStyles.HexNumber);
                            song.HighID = (int)(song.ID >> 32);
                            song.LowID = (int)(song.ID & 0xFFFFFFFF);
                            break;
                        case "disabled":
                            // A disabled track is marked unchecked; every other track stays
                            // checked.
                            song.IsChecked = ret != "true";
                            break;
                        case "compilation":
                            song.IsCompilation = ret == "true";
                            break;
                        case "podcast":
                            song.IsPodcast = ret == "true";
                            break;
                        case "part of gapless album":
                            song.isGapless = ret == "true";
                            break;
                    }
                }

                doLoop = reader.Read();
            }

            // ID 0 means no persistent ID was read. The track is still stored under ID 0 if no
            // other track already holds that key.
            if (song.ID == 0)
                Logger.Log(String.Format("track {0} didn't have an ID?", song.Name));

            // Tracks typed as iOS apps are left out of every index.
            if (song.Type != TrackType.iOSApp)
            {
                // The persistent-ID check keeps only the first copy in the two lookup maps. The
                // groupings below still run for a duplicate, so it can appear twice in those
                // lists.
                if (!_tracksPersistentID.ContainsKey(song.ID))
                {
                    _tracks.Add(song.xmlTrackNumber, song);
                    _tracksPersistentID.Add(song.ID, song);
                }

                // Album artist takes precedence over artist. A track with neither is absent from
                // _artists.
                if (song.AlbumArtist != string.Empty)
                {
                    if (_artists.ContainsKey(song.AlbumArtist))
                    {
                        _artists[song.AlbumArtist].Add(song);
                    }
                    else
                    {
                        var list = new List<SongInfo>();
                        list.Add(song);
                        _artists.Add(song.AlbumArtist, list);
                    }
                }
                else if (song.Artist != string.Empty)
                {
                    if (_artists.ContainsKey(song.Artist))
                    {
                        _artists[song.Artist].Add(song);
                    }
                    else
                    {
                        var list = new List<SongInfo>();
                        list.Add(song);
                        _artists.Add(song.Artist, list);
                    }
                }

                if (song.Album != string.Empty)
                {
                    if (_albums.ContainsKey(song.Album))
                        _albums[song.Album].Add(song);
                    else
                    {
                        var list = new List<SongInfo>();
                        list.Add(song);
                        _albums.Add(song.Album, list);
                    }
                }

                if (song.Genre != string.Empty)
                {
                    if (_genres.ContainsKey(song.Genre))
                        _genres[song.Genre].Add(song);
                    else
                    {
                        var list = new List<SongInfo>();
                        list.Add(song);
                        _genres.Add(song.Genre, list);
                    }
                }

                // Podcast episodes are grouped by Album, which serves as the podcast name in
                // getPodcasts.
                if (song.IsPodcast)
                {
                    if (_podcasts.ContainsKey(song.Album))
                    {
                        _podcasts[song.Album].Add(song);
                    }
                    else
                    {
                        var list = new List<SongInfo>();
                        list.Add(song);
                        _podcasts.Add(song.Album, list);
                    }
                }
            }
        }

        #endregion

        #region helpers

        /// <summary>
        /// Expects the form YYYY-MM-DDTHH:MM:SSZ and returns whole seconds since _baseTime. For
        /// example, a time 100 seconds after the epoch returns 100. Any other form throws from the
        /// index lookups or from int.Parse.
        /// </summary>
        private static long getSecondsFromXMLDate(string value)
        {
            var fullSplit = value.Split('T');
            var dateSplit = fullSplit[0];
            var timeSplit = fullSplit[1];

            var yearString = dateSplit.Split('-')[0];
            var monthString = dateSplit.Split('-')[1];
            var dayString = dateSplit.Split('-')[2];

            var hourString = timeSplit.Split(':')[0];
            var minuteString = timeSplit.Split(':')[1];
            var secondString = timeSplit.Split(':')[2].Replace("Z", "");

            var date = new DateTime(int.Parse(yearString), int.Parse(monthString), int.Parse(dayString),
                int.Parse(hourString), int.Parse(minuteString), int.Parse(secondString), DateTimeKind.Utc);
            var ret = Convert.ToInt64((date.ToUniversalTime() - _baseTime).TotalSeconds);
            return ret;
        }

        #endregion

        #region Sorters

        /// <summary>
        /// Orders by year ascending when both tracks have one, then album (case-insensitive), track
        /// number, and name. For example, "1999" against "2003" gives -4, so 1999 sorts first. A
        /// non-numeric year throws.
        /// </summary>
        private static int ArtistSorter(SongInfo x, SongInfo y)
        {
            if (x.Year != string.Empty && y.Year != string.Empty)
            {
                var yRet = int.Parse(x.Year) - int.Parse(y.Year);
                if (yRet != 0)
                    return yRet;
            }

            var cRet = StringComparer.CurrentCultureIgnoreCase.Compare(x.Album, y.Album);
            if (cRet != 0)
                return cRet;

            var tRet = (int)x.TrackNum - (int)y.TrackNum;
            if (tRet != 0)
                return tRet;

            return StringComparer.CurrentCultureIgnoreCase.Compare(x.Name, y.Name);
        }

        /// <summary>
        /// Orders by track number, with name as the tie-breaker.
        /// </summary>
        private static int AlbumSorter(SongInfo x, SongInfo y)
        {
            var tRet = (int)x.TrackNum - (int)y.TrackNum;
            if (tRet != 0)
                return tRet;

            return StringComparer.CurrentCultureIgnoreCase.Compare(x.Name, y.Name);
        }

        /// <summary>
        /// Compares album artist only when both have one, then artist, then year (reduced to -1 or
        /// 1), track number, and name.
        /// </summary>
        private static int GenreSorter(SongInfo x, SongInfo y)
        {
            if (x.AlbumArtist != string.Empty && y.AlbumArtist != string.Empty)
            {
                var aRet = StringComparer.CurrentCultureIgnoreCase.Compare(x.AlbumArtist, y.AlbumArtist);
                if (aRet != 0)
                    return aRet;
            }

            var artistRet = StringComparer.CurrentCultureIgnoreCase.Compare(x.Artist, y.Artist);
            if (artistRet != 0)
                return artistRet;

            if (x.Year != string.Empty && y.Year != string.Empty)
            {
                var yRet = int.Parse(x.Year) - int.Parse(y.Year);
                if (yRet < 0)
                    return -1;

                if (yRet > 0)
                    return 1;
            }

            var tRet = (int)x.TrackNum - (int)y.TrackNum;
            if (tRet != 0)
                return tRet;

            return StringComparer.CurrentCultureIgnoreCase.Compare(x.Name, y.Name);
        }

        /// <summary>
        /// Orders by album, then release date ascending, then name, then track number. The date
        /// comparison returns only the sign, because the long difference in seconds could fall
        /// outside int range.
        /// </summary>
        private static int PodcastSorter(SongInfo x, SongInfo y)
        {
            var cRet = StringComparer.CurrentCultureIgnoreCase.Compare(x.Album, y.Album);
            if (cRet != 0)
                return cRet;

            var dRet = x.ReleaseDate - y.ReleaseDate;
            if (dRet != 0)
            {
                if (dRet < 0)
                    return -1;

                return 1;
            }

            var nRet = StringComparer.CurrentCultureIgnoreCase.Compare(x.Name, y.Name);
            if (nRet != 0)
                return nRet;

            return (int)x.TrackNum - (int)y.TrackNum;
        }

        #endregion
    }
}
