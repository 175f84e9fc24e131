/*
 * Keeps a per-song ratings and play-statistics record as an XML file on the device and mirrors it
 * in memory. The constructor pulls the device copy through a local temp file into an XmlDocument
 * and falls back to an empty library when the text will not parse. addRating fills a dictionary
 * cache keyed by song ID from that document on first use, then replaces the song's element and
 * cache entry. save writes the document back through the temp file and pushes it to the device.
 * Changes stay in memory until save is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace iSyncrWiFi
{
    /// <summary>
    /// Owns one XmlDocument and a cache keyed by song ID. addRating keeps the two in step, so each
    /// cached ID has one element under the library node.
    /// </summary>
    class RatingStorage
    {
        private static readonly string RATINGS_XML_PATH = "/syncr/Ratings.xml";

        private XmlDocument _ratingsDocument;
        /// <summary>
        /// Device-side storage, used by exists, pull, push and delete against the fixed ratings
        /// path.
        /// </summary>
        private iDeviceStorage _consumerStorage;
        /// <summary>
        /// Local temp file used in both directions: the pull in the constructor and the push in
        /// save.
        /// </summary>
        private string _tmpPath = DRAVONOSettings.TMP_FOLDER + "\\Ratings.xml";
        private Dictionary<long, RatingInfo> _ratingCache = new Dictionary<long, RatingInfo>();
        /// <summary>
        /// Guards _loadRatingsCache so the document is scanned into the cache at most once per
        /// instance.
        /// </summary>
        private bool _cacheLoaded = false;

        public RatingStorage(iDeviceStorage consumerStorage)
        {
            _consumerStorage = consumerStorage;
            // Fallback document. Its children are the XML declaration followed by the empty
            // library element, so the document's LastChild is the library element that addRating
            // appends to.
            string emptyXML = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><library></library>";
            string ratingXML = emptyXML;
            //load consumer (device) copy into memory
            if (_consumerStorage.exists(getRatingPath()))
            {
                try
                {
                    // Removes any leftover temp file before the pull, so a stale copy is never
                    // read as the device's data.
                    if (File.Exists(_tmpPath))
                    {
                        File.Delete(_tmpPath);
                    }
                    // The file is read only when pull returns 0. On any other result ratingXML
                    // stays the empty library.
                    if (_consumerStorage.pull(getRatingPath(), _tmpPath, true) == 0)
                    {
                        try
                        {
                            StreamReader reader = new StreamReader(_tmpPath);
                            try
                            {
                                ratingXML = reader.ReadToEnd();
                            }
                            finally
                            {
                                reader.Close();
                            }
                        }
                        finally
                        {
                            // Deletes the temp copy whether or not reading succeeded. An exception
                            // still reaches the outer catch, which only logs it.
                            File.Delete(_tmpPath);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                }
            }

            _ratingsDocument = new XmlDocument();
            try
            {
                // Assigning InnerXml parses the text. Malformed text throws XmlException, which is
                // handled below.
                _ratingsDocument.InnerXml = ratingXML;
            }
            catch (System.Xml.XmlException)
            {
                //file on device is corrupted.  clear it and recreate
                if (_consumerStorage.exists(getRatingPath()))
                {
                    // Deletes the unreadable device file so a later save replaces it with a fresh
                    // document.
                    _consumerStorage.delete(getRatingPath());
                }
                try
                {
                    _ratingsDocument = new XmlDocument();
                    _ratingsDocument.InnerXml = emptyXML;
                }
                catch (System.Xml.XmlException e)
                {
                    Logger.Log(e);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        private string getRatingPath()
        {
            return RatingStorage.RATINGS_XML_PATH;
        }

        public void addRating(SongInfo si)
        {
            // The cache must be filled from the document before it is checked for an existing
            // entry below.
            _loadRatingsCache();
            // EnsureSongInfo runs between Open and Release, and the finally makes sure Release
            // runs even when it throws.
            TuneHelper.Open();
            try
            {
                TuneHelper.EnsureSongInfo(si);
            }
            finally
            {
                TuneHelper.Release();
            }

            // Snapshots the song's current values after EnsureSongInfo has run on it.
            RatingInfo ratingInfo = new RatingInfo(si);
            bool exists = false;
            if (_ratingCache.ContainsKey(si.ID))
            {
                // When the cached entry Equals the new snapshot, the method returns without
                // touching the document or the cache.
                if (_ratingCache[si.ID].Equals(ratingInfo))
                {
                    return;
                }
                exists = true;
                // Drops the old cache entry here so the Add at the end does not throw on a
                // duplicate key.
                _ratingCache.Remove(ratingInfo.id);
            }

            //remove the entry if it exists
            if (exists)
            {
                if (_ratingsDocument.GetElementsByTagName(MyStrings.LibraryTag) != null)
                {
                    foreach (XmlNode child in _ratingsDocument.GetElementsByTagName(MyStrings.LibraryTag))
                    {
                        if (child.ChildNodes != null)
                        {
                            foreach (XmlNode data in child.ChildNodes)
                            {
                                // Matches elements by their identifier attribute. A missing or
                                // empty attribute reads as 0.
                                if (_getInt64Attribute(data, "identifier") == ratingInfo.id)
                                {
                                    child.RemoveChild(data);
                                }
                            }
                        }
                    }
                }
            }

            //always append...
            XmlElement element = _ratingsDocument.CreateElement(MyStrings.SongElementTag);
            _insertAttribute(si.Name, MyStrings.SongTag, element);
            _insertAttribute(si.Artist, MyStrings.ArtistTag, element);
            _insertAttribute(si.Album, MyStrings.AlbumTag, element);
            _insertAttribute(si.FileName, MyStrings.FilenameTag, element);
            _insertAttribute(ratingInfo.rating, MyStrings.RatingTag, element);
            _insertAttribute(ratingInfo.lastPlayTime, MyStrings.LastPlayedTag, element);
            _insertAttribute(ratingInfo.lastSkipTime, MyStrings.LastSkippedTag, element);
            _insertAttribute(ratingInfo.addedToITunes, MyStrings.DateAddedTag, element);
            _insertAttribute(ratingInfo.isPodcast ? 1 : 0, MyStrings.IsPodcastTag, element);
            _insertAttribute(ratingInfo.playCount, MyStrings.PlaycountTag, element);
            _insertAttribute(ratingInfo.skipCount, MyStrings.SkipcountTag, element);
            _insertAttribute(ratingInfo.id, "identifier", element);
            // The optional fields below are written only when they are non-zero, or when isGapless
            // is true. On reload, _getInt64Attribute returns 0 for a missing attribute, so zero
            // and false survive the round trip.
            if (ratingInfo.bookmarkTime > 0) _insertAttribute(ratingInfo.bookmarkTime, MyStrings.BookmarkTimeTag, element);
            if (ratingInfo.startTime > 0) _insertAttribute(ratingInfo.startTime, MyStrings.StartTimeTag, element);
            if (ratingInfo.stopTime > 0) _insertAttribute(ratingInfo.stopTime, MyStrings.StopTimeTag, element);
            if (ratingInfo.albumRating > 0) _insertAttribute(ratingInfo.albumRating, MyStrings.AlbumRatingTag, element);
            if (ratingInfo.volumeAdjustment != 0) _insertAttribute(ratingInfo.volumeAdjustment, MyStrings.VolumeAdjustmentTag, element);
            if (ratingInfo.isGapless) _insertAttribute(ratingInfo.isGapless ? 1 : 0, MyStrings.IsGaplessTag, element);
            if (ratingInfo.releaseDate > 0) _insertAttribute(ratingInfo.releaseDate, MyStrings.ReleaseDateTag, element);
            // With a document of the form declaration then library, LastChild is the library
            // element. The new song element is therefore a child of library, the same level that
            // _loadRatingsCache and the removal loop scan.
            _ratingsDocument.LastChild.AppendChild(element);
            // Done last, after the element is appended, so the cache only gains the entry once the
            // document holds it too.
            _ratingCache.Add(ratingInfo.id, ratingInfo);
        }

        public void save()
        {
            try
            {
                // Writes the whole in-memory document to the temp path and pushes it to the
                // device, overwriting the existing file. Any failure is logged and the temp file
                // may then be left behind.
                _ratingsDocument.Save(_tmpPath);
                _consumerStorage.push(_tmpPath, getRatingPath(), true);
                File.Delete(_tmpPath);
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        private void _loadRatingsCache()
        {
            if (_cacheLoaded)
            {
                return;
            }
            // The flag is set before the scan, so a later call never rescans, even if this scan
            // threw partway through.
            _cacheLoaded = true;
            if (_ratingsDocument.GetElementsByTagName(MyStrings.LibraryTag) != null)
            {
                foreach (XmlNode child in _ratingsDocument.GetElementsByTagName(MyStrings.LibraryTag))
                {
                    if (child.ChildNodes != null)
                    {
                        // Each child of library becomes one RatingInfo. Missing string attributes
                        // come back as "", and missing numeric ones as 0.
                        foreach (XmlNode data in child.ChildNodes)
                        {
                            string song = _getStringAttribute(data, MyStrings.SongTag);
                            string artist = _getStringAttribute(data, MyStrings.ArtistTag);
                            string album = _getStringAttribute(data, MyStrings.AlbumTag);
                            long rating = _getInt64Attribute(data, MyStrings.RatingTag);
                            long playCount = _getInt64Attribute(data, MyStrings.PlaycountTag);
                            long skipCount = _getInt64Attribute(data, MyStrings.SkipcountTag);
                            long lastPlay = _getInt64Attribute(data, MyStrings.LastPlayedTag);
                            long lastSkip = _getInt64Attribute(data, MyStrings.LastSkippedTag);
                            long dateAdded = _getInt64Attribute(data, MyStrings.DateAddedTag);
                            long isPodcast = _getInt64Attribute(data, MyStrings.IsPodcastTag);
                            string filename = _getStringAttribute(data, MyStrings.FilenameTag);
                            long id = _getInt64Attribute(data, "identifier");
                            long bookmarkTime = _getInt64Attribute(data, MyStrings.BookmarkTimeTag);
                            long startTime = _getInt64Attribute(data, MyStrings.StartTimeTag);
                            long stopTime = _getInt64Attribute(data, MyStrings.StopTimeTag);
                            long albumRating = _getInt64Attribute(data, MyStrings.AlbumRatingTag);
                            long volumeAdjustment = _getInt64Attribute(data, MyStrings.VolumeAdjustmentTag);
                            long isGapless = _getInt64Attribute(data, MyStrings.IsGaplessTag);
                            long releaseDate = _getInt64Attribute(data, MyStrings.ReleaseDateTag);
                            // Flags are stored as "1" or "0", so only a value of exactly 1 reads
                            // back as true.
                            RatingInfo ratingInfo = new RatingInfo(rating, skipCount, playCount, lastSkip, lastPlay, isPodcast == 1, dateAdded, filename, id, bookmarkTime, startTime, stopTime, albumRating, volumeAdjustment, isGapless == 1, releaseDate);
                            try
                            {
                                // If two elements share an identifier, Dictionary.Add throws for
                                // the second one. The empty catch ignores it, so the first element
                                // read stays in the cache.
                                _ratingCache.Add(id, ratingInfo);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }

        private void _insertAttribute(long value, string tag, XmlElement childNode)
        {
            // Numbers are written in their ToString form. For example, 1234 becomes the attribute
            // text "1234", which _getInt64Attribute parses back.
            _insertAttribute(value.ToString(), tag, childNode);
        }

        private void _insertAttribute(string value, string tag, XmlElement childNode)
        {
            // Every written value passes through PrepareForXML, and _getStringAttribute applies
            // RestoreFromXML on read, so the two calls act as a pair.
            Utilities.PrepareForXML(ref value);
            childNode.SetAttribute(tag, value);
        }

        private long _getInt64Attribute(XmlNode node, string name)
        {
            string value = _getStringAttribute(node, name);
            // Empty text, which includes a missing attribute, maps to 0. Non-numeric text makes
            // Int64.Parse throw to the caller.
            if (!value.Equals(""))
            {
                return Int64.Parse(value);
            }
            return 0;
        }

        private string _getStringAttribute(XmlNode node, string name)
        {
            try
            {
                // If the attribute is absent, the indexer returns null, and the
                // NullReferenceException from .Value is caught so the method returns "".
                string value = node.Attributes[name].Value;
                Utilities.RestoreFromXML(ref value);
                return value;
            }
            catch (System.Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Flat snapshot of one song's rating and play data. It is built either from a SongInfo or
        /// from the attributes of a stored element.
        /// </summary>
        public class RatingInfo
        {
            public long rating;
            public long skipCount;
            public long playCount;
            public long lastSkipTime;
            public long lastPlayTime;
            public long addedToITunes;
            public bool isPodcast;
            public string filename;
            public long id;
            public long bookmarkTime;
            public long startTime;
            public long stopTime;
            public long albumRating;
            public long volumeAdjustment;
            public bool isGapless;
            public long releaseDate;

            public RatingInfo(SongInfo si)
            {
                this.rating = si.Rating;
                this.skipCount = si.SkipCount;
                this.playCount = si.PlayCount;
                this.lastSkipTime = si.LastSkipped;
                this.lastPlayTime = si.LastPlayed;
                this.addedToITunes = si.DateAdded;
                this.isPodcast = si.IsPodcast;
                this.filename = si.FileName;
                this.id = si.ID;
                this.bookmarkTime = si.bookmarkTime;
                this.startTime = si.startTime;
                this.stopTime = si.stopTime;
                this.albumRating = si.albumRating;
                this.volumeAdjustment = si.volumeAdjustment;
                this.isGapless = si.isGapless;
                this.releaseDate = si.ReleaseDate;
            }

            public RatingInfo(long ratingIn, long skipCountIn, long playCountIn, long lastSkipTimeIn, long lastPlayTimeIn, bool isPodcastIn, long dateAddedIn, string filenameIn, long idIn, long bookmarkTimeIn, long startTimeIn, long stopTimeIn, long albumRatingIn, long volumeAdjustmentIn, bool isGaplessIn, long releaseDateIn)
            {
                this.rating = ratingIn;
                this.skipCount = skipCountIn;
                this.playCount = playCountIn;
                this.lastSkipTime = lastSkipTimeIn;
                this.lastPlayTime = lastPlayTimeIn;
                this.addedToITunes = dateAddedIn;
                this.isPodcast = isPodcastIn;
                this.filename = filenameIn;
                this.id = idIn;
                this.bookmarkTime = bookmarkTimeIn;
                this.startTime = startTimeIn;
                this.stopTime = stopTimeIn;
                this.albumRating = albumRatingIn;
                this.volumeAdjustment = volumeAdjustmentIn;
                this.isGapless = isGaplessIn;
                this.releaseDate = releaseDateIn;
            }

            /// <summary>
            /// Compares id and the counters, times and flags named in the condition, field by
            /// field.
            /// </summary>
            private bool equals(RatingInfo ratingInfo)
            {
                if ((id == ratingInfo.id) && (rating == ratingInfo.rating) && (skipCount == ratingInfo.skipCount) && (playCount == ratingInfo.playCount) && (lastSkipTime == ratingInfo.lastSkipTime) && (lastPlayTime == ratingInfo.lastPlayTime) && (bookmarkTime == ratingInfo.bookmarkTime) && (startTime == ratingInfo.startTime) && (albumRating == ratingInfo.albumRating) && (volumeAdjustment == ratingInfo.volumeAdjustment) && (isGapless == ratingInfo.isGapless) && (releaseDate == ratingInfo.releaseDate))
                {
                    return true;
                }
                return false;
            }
        }
    }
}
