namespace iSyncrWiFi
{
    public enum PodcastsDateSelector { Oldest, Newest };
    public enum PodcastsPlayedSelector { All, Unplayed };
    enum TrackType { Unknown, File, FileMissing, ITLP, URL, Remote, Audible , iOSApp };
    /// <summary>
    /// Numeric codes for storage operation results; zero is success and any other value identifies
    /// the failure kind.
    /// </summary>
    enum tStorageReturnValues
    {
        success = 0,
        alreadyExists = 1,
        invalidFromPath = 2,
        invalidToPath = 3,
        unauthorizedAccess = 4,
        argumentException = 5,
        pathTooLong = 6,
        fileNotFound = 7,
        ioException = 8,
        unknownError = 9,
        /// <summary>
        /// Values are fixed explicitly so stored or compared codes stay stable when members are
        /// reordered.
        /// </summary>
        unableToCreateStorageForPath = 10
    };

   
}
