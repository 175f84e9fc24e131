/*
 * Holds the program's fixed user-facing text as private static readonly strings, one block per
 * language. The unsuffixed names form the English set. The blocks suffixed _DE, _ES, _FR, _JA,
 * _KO, _PT and _RU repeat the same 157 base names in the same order, with German, Spanish, French,
 * Japanese, Korean, Portuguese and Russian text. Many entries are composite format strings whose
 * {n} slots are filled by String.Format, so a translation must use no placeholder index that its
 * base string lacks. After the language blocks come public, untranslated constants: XML tag names,
 * a line break, path fragments and playlist-file markers, followed by the shared static mLanguage
 * field, which starts out null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace iSyncrWiFi
{
    internal partial class MyStrings
    {
        /// <summary>
        /// Being static readonly, each field here is assigned once, in its initializer, before
        /// MyStrings is first used, and can only be reassigned in a static constructor. Being
        /// private, it is reachable only from code inside MyStrings, including any of its other
        /// partial declarations. The {0} slot takes the first formatting argument:
        /// String.Format(Uploading, "a.mp3") gives "Uploading a.mp3 ...", while a call that
        /// supplies no argument at all throws FormatException.
        /// </summary>
        private static readonly string Uploading = "Uploading {0} ...";
        /// <summary>
        /// Each \r\n pair is a Windows carriage-return/line-feed break, and the doubled pairs leave
        /// a blank line between paragraphs in any multi-line display. The \" escapes put literal
        /// double quotes around the two Control Panel entry names. The text has no placeholder, so
        /// it can be shown without String.Format. If it is ever passed through String.Format, any
        /// literal brace added to it later would have to be written doubled to avoid a
        /// FormatException.
        /// </summary>
        private static readonly string LoadingiTunesFailed = "iTunes failed to load\r\nIs iTunes installed? If so, iTunes may not be fully installed.\r\n\r\nLet's go to your control panel in Windows. Then open either \"Add/Remove Programs\" or \"Programs and Features\". Once there, all you need to do it repair iTunes.\r\n\r\nOnce iTunes fixes itself, try launching iSyncr again.\r\n\r\nIf this does not fix this problem, check out http://goo.gl/0sV58\r\n\r\nIf this still does not fix this issue, please e-mail support@syncapp.example";
        /// <summary>
        /// Working, Done and Initializing are plain status words. Their trailing periods are
        /// ordinary characters, not format syntax, so they print exactly as written whether or not
        /// they go through String.Format.
        /// </summary>
        private static readonly string Working = "Working...";
        private static readonly string Done = "Done";
        private static readonly string Initializing = "Initializing...";
        /// <summary>
        /// The argument lands at the end of the sentence: String.Format(SyncingWith, "Phone") gives
        /// "Syncing with Phone". A null argument is formatted as an empty string, which gives
        /// "Syncing with " with a trailing space and no name.
        /// </summary>
        private static readonly string SyncingWith = "Syncing with {0}";
        /// <summary>
        /// The custom numeric format 0.00 keeps at least one integer digit and exactly two
        /// decimals, rounding away any further digits. So 3.14159 prints as "3.14GB Free", 0.5 as
        /// "0.50GB Free" and the integer 12 as "12.00GB Free". The decimal separator comes from the
        /// formatting culture, so a German culture gives "3,14". A string argument ignores the
        /// format entirely, so "3.14159" passed as text prints unrounded. The number is inserted as
        /// given, with no unit conversion here.
        /// </summary>
        private static readonly string FreeSpace = "{0:0.00}GB Free";
        /// <summary>
        /// Sync, Exit and Options are single-word captions with no trailing punctuation or
        /// placeholder. They differ in that from the label strings further down, which carry their
        /// own colon.
        /// </summary>
        private static readonly string Sync = "Sync";
        private static readonly string Exit = "Exit";
        private static readonly string Options = "Options";
        /// <summary>
        /// StorageCapacity has no colon, although it sits among several labels that end with one.
        /// The text stays exactly as written wherever it is placed.
        /// </summary>
        private static readonly string StorageCapacity = "Storage Capacity";
        /// <summary>
        /// UploadPathLabel, UploadPlaylistName, MP3FolderNameLabel and the other entries ending in
        /// a colon store that colon as part of the literal. Any code that appends its own separator
        /// after one of them would show two.
        /// </summary>
        private static readonly string UploadPathLabel = "Upload Path:";
        private static readonly string UploadPlaylistName = "Upload Playlist Name:";
        private static readonly string MP3FolderNameLabel = "MP3 Folder Name:";
        /// <summary>
        /// DeleteAfterUpload and UploadMP3s are short imperative phrases with no punctuation. Their
        /// wording is independent of the upload path labels just above, so editing one leaves the
        /// others unchanged.
        /// </summary>
        private static readonly string DeleteAfterUpload = "Delete After Upload";
        private static readonly string UploadMP3s = "Upload MP3s";
        /// <summary>
        /// ReverseSyncOptions, SyncOptions and later AdvancedSyncOptions are title-case headings
        /// with no colon. That keeps them visibly apart from the colon-ended field labels such as
        /// FolderNameLabel.
        /// </summary>
        private static readonly string ReverseSyncOptions = "Reverse Sync Options";
        private static readonly string RememberSelected = "Remember Selected Items";
        private static readonly string SynciTunesAlbumArt = "Sync iTunes Album Art";
        private static readonly string SyncOptions = "Sync Options";
        /// <summary>
        /// This is a single long sentence with no line break or placeholder. Where it wraps is left
        /// entirely to the width of whatever shows it, and translations of it differ in length
        /// considerably.
        /// </summary>
        private static readonly string ChangingFolderWarning = "Warning: Changing the folder to sync to could result in duplicates you will need to manually delete.";
        private static readonly string FolderNameLabel = "Folder Name:";
        /// <summary>
        /// The field name and its text differ in wording; the stored text is "No update available".
        /// Callers reach the entry by the field name, so the text can be reworded without touching
        /// any reference to it.
        /// </summary>
        private static readonly string UsingTheLatestVersion = "No update available";
        /// <summary>
        /// UpdateAvailableButton and NewVersionClickToUpdate describe the same situation at two
        /// lengths: a two-word caption and a full clause. Neither has a placeholder, so neither
        /// mentions which version is on offer.
        /// </summary>
        private static readonly string UpdateAvailableButton = "Update Available";
        private static readonly string NewVersionClickToUpdate = "New version available, click to update";
        /// <summary>
        /// This produces two lines: the version from argument {0}, then a fixed word after \r\n.
        /// For example, String.Format(NewVersionAvailable, "2.1") gives "Version 2.1 available", a
        /// line break, and then "Changelog". A null argument leaves a double space, as in "Version
        /// available".
        /// </summary>
        private static readonly string NewVersionAvailable = "Version {0} available\r\nChangelog";
        private static readonly string FetchingLatestVersion = "Fetching new version...";
        private static readonly string Update = "Update";
        /// <summary>
        /// Downloading and FetchingLatestVersion both end in three periods and carry no progress
        /// figure. The percentage form is PercentComplete.
        /// </summary>
        private static readonly string Downloading = "Downloading...";
        /// <summary>
        /// EnableNotifications is a full phrase rather than a colon label. It stands apart from the
        /// Server Information labels that follow.
        /// </summary>
        private static readonly string EnableNotifications = "Enable Notifications in System Tray";
        /// <summary>
        /// CurrentTransferStatus, APIVersion, LibraryNameLabel, HostnameLabel and IPAddressLabel
        /// each end in a colon with nothing after it. The value they caption is not part of these
        /// strings, so it has to be placed beside them, not formatted into them.
        /// </summary>
        private static readonly string CurrentTransferStatus = "Current Transfer:";
        private static readonly string APIVersion = "API Version:";
        private static readonly string LibraryNameLabel = "Library Name:";
        private static readonly string HostnameLabel = "Hostname:";
        private static readonly string IPAddressLabel = "IP Address:";
        /// <summary>
        /// EnableServerLogging is an imperative phrase with no colon, unlike the path labels right
        /// after it.
        /// </summary>
        private static readonly string EnableServerLogging = "Enable Server Logging";
        /// <summary>
        /// AmazonPlaylistLabel, VideoPathLabel, PhotoPathLabel and AmazonPathLabel are colon-ended
        /// captions. Each holds only the caption word or words, never a path.
        /// </summary>
        private static readonly string AmazonPlaylistLabel = "Amazon Playlist:";
        private static readonly string VideoPathLabel = "Video Path:";
        private static readonly string PhotoPathLabel = "Photo Path:";
        private static readonly string AmazonPathLabel = "Amazon MP3 Path:";
        /// <summary>
        /// Unlike the surrounding labels, PasswordLabel has no trailing colon. Its text reads "New
        /// Password", so the field name and the caption do not match word for word.
        /// </summary>
        private static readonly string PasswordLabel = "New Password";
        /// <summary>
        /// PortLabel holds only the caption; no port number is part of this string.
        /// </summary>
        private static readonly string PortLabel = "Port:";
        /// <summary>
        /// SaveButton and CancelButton hold single-word captions.
        /// </summary>
        private static readonly string SaveButton = "Save";
        private static readonly string CancelButton = "Cancel";
        /// <summary>
        /// Despite its Button name, this field holds a full requirement sentence. The version
        /// number inside it is literal text, not a placeholder.
        /// </summary>
        private static readonly string GetSoftwareButton = "Android 3.0 Support Requires Windows Media Player";
        /// <summary>
        /// AutoSync and AutoLaunch are two-word captions with no punctuation.
        /// </summary>
        private static readonly string AutoSync = "Auto Sync";
        private static readonly string AutoLaunch = "Auto Launch";
        /// <summary>
        /// HelpMenuHeader, CheckForUpdate, FAQ, Tutorials and AboutiSyncr are short captions. The
        /// About entry carries no name or version; ISyncrVersion supplies that separately.
        /// </summary>
        private static readonly string HelpMenuHeader = "Help";
        private static readonly string CheckForUpdate = "Check for Update";
        private static readonly string FAQ = "FAQ";
        private static readonly string Tutorials = "Tutorials";
        private static readonly string AboutiSyncr = "About";
        /// <summary>
        /// The four Header and DialogHeader entries are title-case headings with no colon or
        /// placeholder.
        /// </summary>
        private static readonly string USBSettingsHeader = "USB Settings";
        private static readonly string WiFiSettingsHeader = "WiFi Settings";
        private static readonly string ServerInformationHeader = "Server Information";
        private static readonly string iSyncrSettingsDialogHeader = "iSyncr Settings";
        /// <summary>
        /// The text reads "Updating {0}...", so the dots follow the inserted name with no space,
        /// for example "Updating Road Trip..." for the argument "Road Trip". Uploading, by
        /// contrast, puts a space before its dots.
        /// </summary>
        private static readonly string UpdatePlaylist = "Updating {0}...";
        /// <summary>
        /// FailedToUpdatePlaylist is a complete sentence with no placeholder. It therefore cannot
        /// name which list failed.
        /// </summary>
        private static readonly string FailedToUpdatePlaylist = "Device failed to update playlist";
        /// <summary>
        /// FailedAndReturn holds only "Failed" and, despite its name, contains no line break. A
        /// caller that wants a break after it has to add Return itself. DoneAndReturn works the
        /// same way.
        /// </summary>
        private static readonly string FailedAndReturn = "Failed";
        /// <summary>
        /// The figure 100 is plain text inside this literal. Editing it changes only what the
        /// message says.
        /// </summary>
        private static readonly string LiteRestrictions = "A maximum of 100 songs per list are copied when using iSyncr Trial.";
        /// <summary>
        /// NoPlaylistsSelected has two sentences and no placeholder. Its translations keep the same
        /// meaning but vary in punctuation.
        /// </summary>
        private static readonly string NoPlaylistsSelected = "No Lists Selected. Please Select A List Next Time";
        /// <summary>
        /// FinishedSync has the same characters as WeAreDoneHere further down. They are separate
        /// fields, so changing one leaves the other untouched.
        /// </summary>
        private static readonly string FinishedSync = "Finished Syncing";
        /// <summary>
        /// DeletedString puts its argument after the verb: String.Format(DeletedString, "old.mp3")
        /// gives "Deleted old.mp3". Several translations move the slot to other positions, which
        /// composite formatting allows.
        /// </summary>
        private static readonly string DeletedString = "Deleted {0}";
        /// <summary>
        /// AudibleSkipping uses a spaced hyphen as a separator, the same pattern as ProtectedFile,
        /// iTunesLP and the two NotCopying entries.
        /// </summary>
        private static readonly string AudibleSkipping = "Audible.com File - Skipping";
        /// <summary>
        /// NoPlayInformation, NoRatingInformation and later NoBookmarkInformation and
        /// NoPlaylistInformation share one sentence shape. Only the noun differs between them.
        /// </summary>
        private static readonly string NoPlayInformation = "No play information available";
        private static readonly string NoRatingInformation = "No ratings information available";
        /// <summary>
        /// ScanningiTunes is a progress caption ending in three periods, with no count or
        /// percentage slot.
        /// </summary>
        private static readonly string ScanningiTunes = "Scanning iTunes...";
        /// <summary>
        /// SendingText needs three formatting arguments. String.Format(SendingText, "x", "y", "z")
        /// gives "Sending x - y (z)". Passing only two arguments throws FormatException because {2}
        /// has nothing to bind to, while extra arguments beyond the third are ignored.
        /// </summary>
        private static readonly string SendingText = "Sending {0} - {1} ({2})";
        /// <summary>
        /// RecievingText has the same three-slot shape as SendingText, with a different verb, so
        /// the same argument list fills either one. The field is referenced by its name exactly as
        /// spelled here.
        /// </summary>
        private static readonly string RecievingText = "Receiving {0} - {1} ({2})";
        /// <summary>
        /// RecievingShortText is the one-slot form: String.Format(RecievingShortText, "x") gives
        /// "Receiving x".
        /// </summary>
        private static readonly string RecievingShortText = "Receiving {0}";
        /// <summary>
        /// The argument goes at the very end, after "Error code: ". An int argument of 5 yields
        /// "... Error code: 5", and a negative code keeps its minus sign as the current culture
        /// writes it.
        /// </summary>
        private static readonly string ErrorOpeningiTunesNotification = "iTunes error. Please make sure iTunes is running and does not have any open dialogs. Error code: {0}";
        /// <summary>
        /// PlaycountFailed and RatingsFailed differ only in the noun "play counts" versus
        /// "ratings". Neither has a placeholder, so neither can name which songs were affected.
        /// </summary>
        private static readonly string PlaycountFailed = "Could not update play counts for one or more songs in your iTunes library. Most likely these songs are read-only; please check your file permissions.";
        private static readonly string RatingsFailed = "Could not update ratings for one or more songs in your iTunes library. Most likely these songs are read-only; please check your file permissions.";
        /// <summary>
        /// RunningInTray is a single sentence with no line break.
        /// </summary>
        private static readonly string RunningInTray = "iSyncr is running in your system tray.";
        /// <summary>
        /// NoIPDetected starts with the literal prefix "Error: ". This is part of the text, not
        /// added by any formatting.
        /// </summary>
        private static readonly string NoIPDetected = "Error: No valid IP addresses detected.";
        /// <summary>
        /// LoadingiTunes is the short progress caption. LoadingiTunesFailed is the long
        /// multi-paragraph failure text.
        /// </summary>
        private static readonly string LoadingiTunes = "Loading iTunes...";
        /// <summary>
        /// The SyncingXString and FinishedXString entries come in start/finish pairs, for play
        /// counts, ratings and reverse song transfer. Each is a fixed sentence without
        /// placeholders.
        /// </summary>
        private static readonly string SyncingPlaycountString = "Syncing Play Count Information";
        private static readonly string FinishedPlaycountString = "Finished Syncing Play Count Information";
        private static readonly string SyncingRatingsString = "Syncing Ratings Information";
        private static readonly string FinishedRatingsString = "Finished Syncing Rating Information";
        /// <summary>
        /// The name SyncingAmazongString is kept as it stands. Its text describes reverse-syncing
        /// songs from the device, and its Finished partner is FinishedAmazonSyncString.
        /// </summary>
        private static readonly string SyncingAmazongString = "Reverse Syncing Songs From Android";
        private static readonly string FinishedAmazonSyncString = "Finished Reverse Syncing Songs From Android";
        /// <summary>
        /// BeingFileCopyString is referenced under this exact name; its text announces the start of
        /// copying and ends in three periods.
        /// </summary>
        private static readonly string BeingFileCopyString = "Beginning File Copying...";
        /// <summary>
        /// WeAreDoneHere has the same characters as FinishedSync. The two are separate fields, so
        /// editing one leaves the other unchanged.
        /// </summary>
        private static readonly string WeAreDoneHere = "Finished Syncing";
        /// <summary>
        /// The inner \" escapes wrap the argument in double quotes. For example,
        /// String.Format(Copying, "a.mp3") gives Copying "a.mp3"... with the quotes visible. A name
        /// that already contains quotes is inserted unchanged, so nested quotes can appear.
        /// </summary>
        private static readonly string Copying = "Copying \"{0}\"...";
        /// <summary>
        /// DoneAndReturn holds the same "Done" as Done, with no line break.
        /// </summary>
        private static readonly string DoneAndReturn = "Done";
        /// <summary>
        /// UnknownError and NotOn hold identical text. They are still distinct fields, so a wording
        /// change must be made to both to keep them equal.
        /// </summary>
        private static readonly string UnknownError = "Caught Unknown Fatal Error. Try again and e-mail support@syncapp.example for support";
        private static readonly string NotOn = "Caught Unknown Fatal Error. Try again and e-mail support@syncapp.example for support";
        /// <summary>
        /// NotACopyableFile is a bare phrase. ProtectedFile follows the "label - action" hyphen
        /// pattern used by several skip notices.
        /// </summary>
        private static readonly string NotACopyableFile = "Not a copyable file";
        private static readonly string ProtectedFile = "DRM File - Not Copying";
        /// <summary>
        /// SyncingMessageString and FinishedSyncingMessageString wrap the same one-slot argument.
        /// String.Format(SyncingMessageString, "Mix") gives "Syncing Mix", and the Finished form
        /// gives "Finished Syncing Mix".
        /// </summary>
        private static readonly string SyncingMessageString = "Syncing {0}";
        private static readonly string FinishedSyncingMessageString = "Finished Syncing {0}";
        /// <summary>
        /// Success, SongNotFoundInITunes and NotOnHardDrive are short per-item outcome phrases
        /// without placeholders.
        /// </summary>
        private static readonly string Success = "Success";
        private static readonly string SongNotFoundInITunes = "Song Not Found In iTunes";
        private static readonly string NotOnHardDrive = "Not On Hard Drive";
        /// <summary>
        /// EXEInvalid is one line with no placeholder. The license messages further down use
        /// numbered steps on separate lines instead.
        /// </summary>
        private static readonly string EXEInvalid = "iSyncr License Validation Failed! E-mail support@syncapp.example for support";
        /// <summary>
        /// RemoveMusicNotInThese and TurnOffWiFi are option captions in title case, with no
        /// punctuation.
        /// </summary>
        private static readonly string RemoveMusicNotInThese = "Remove Music Not In These Lists";
        private static readonly string TurnOffWiFi = "Turn Off WiFi";
        /// <summary>
        /// The percent sign sits outside the braces, so it is literal text and the value is not
        /// scaled. An argument of 42.5 gives "42.50% Complete". Written as {0:0.00%}, the same 42.5
        /// would be multiplied by 100 and print as "4250.00%". So callers must pass the percentage
        /// itself, not a 0-to-1 fraction; 0.425 would print as "0.43% Complete".
        /// </summary>
        private static readonly string PercentComplete = "{0:0.00}% Complete";
        /// <summary>
        /// AdvancedSyncOptions is a heading. SyncOnlyChecked is a caption in title case with no
        /// colon.
        /// </summary>
        private static readonly string AdvancedSyncOptions = "Advanced Sync Options";
        private static readonly string SyncOnlyChecked = "Sync Only Checked Songs";
        /// <summary>
        /// Retrying is a progress word ending in three periods, with no attempt count.
        /// </summary>
        private static readonly string Retrying = "Retrying...";
        /// <summary>
        /// The field name iTunesIsClueless stays as it stands. The text reads "iTunes file path
        /// does not exist" and has no slot for the path.
        /// </summary>
        private static readonly string iTunesIsClueless = "iTunes file path does not exist";
        private static readonly string NoBookmarkInformation = "No bookmark information available";
        private static readonly string NoPlaylistInformation = "No playlist information available";
        /// <summary>
        /// NoPlaylist is the singular "no list selected" caption. NoPlaylistsSelected is the longer
        /// two-sentence prompt.
        /// </summary>
        private static readonly string NoPlaylist = "No Playlist Selected";
        /// <summary>
        /// SyncPlaylistsString and FinishedPlaylistsString form a start/finish pair. So do
        /// SyncingBookmarksString and FinishedBookmarksString below them.
        /// </summary>
        private static readonly string SyncPlaylistsString = "Syncing Playlist Information";
        private static readonly string FinishedPlaylistsString = "Finished Syncing Playlist Information";
        private static readonly string SyncingBookmarksString = "Syncing Bookmark Information";
        private static readonly string FinishedBookmarksString = "Finished Syncing Bookmark Information";
        /// <summary>
        /// iTunesLP, NotCopyingiCloud and NotCopyingURL are per-item skip notices. Their SyncStatus
        /// counterparts report how many items fell into each case.
        /// </summary>
        private static readonly string iTunesLP = "iTunes LP - Not Copying";
        /// <summary>
        /// The text is two lines joined by \r\n: a short line, then a longer one that repeats it
        /// with an abort notice. A caller that splits on \r\n gets two parts. The Japanese version
        /// is a single line and yields one.
        /// </summary>
        private static readonly string OutOfRoom = "SD Card Full\r\nSD Card Full, Aborting...";
        /// <summary>
        /// DeleteingFiles is referenced under this exact spelling; its text reads "Removing Old
        /// Songs...".
        /// </summary>
        private static readonly string DeleteingFiles = "Removing Old Songs...";
        /// <summary>
        /// EmptyPlaylist holds a plain sentence with no slot for the list's name.
        /// </summary>
        private static readonly string EmptyPlaylist = "This list is empty";
        /// <summary>
        /// This text is five lines separated by \r\n, with no placeholder. The minutes it mentions
        /// are literal text, so changing them here changes only the wording.
        /// </summary>
        private static readonly string LongOperation = "The Android device does not seem to be responding anymore\r\nSometimes the device just needs a couple of minutes to relax and get ready for the big sync\r\nIf nothing happens in the next couple of minutes, please reboot your device, wait 10 minutes and try again.\r\nIf this does not fix this problem, check out http://goo.gl/NwkeHE\r\nAs always, you can e-mail support@syncapp.example for support with this issue.";
        /// <summary>
        /// LicenseFileMissing and LicenseFileInvalid put each numbered step, written "1.)", "2.)"
        /// and so on, on its own line via \r\n. The \" escapes quote the button name the user must
        /// press.
        /// </summary>
        private static readonly string LicenseFileMissing = "iSyncr License File Missing!\r\nTry the following to resolve\r\n1.) Disconnect your device, then run iSyncr on it and press the \"Installation\" button to create a new license file\r\n2.) E-mail support@syncapp.example for support";
        private static readonly string LicenseFileInvalid = "iSyncr License File Invalid! Try the following to resolve\r\n1.) Delete the license file stored in the 'syncr' folder of your device, then disconnect your device, run iSyncr on it and press the \"Installation\" button to create a new license file\r\n2.) Check that your Windows date and time matches that of your Android device\r\n3.) E-mail support@syncapp.example for support";
        /// <summary>
        /// The command switch inside this message is literal text. Its spacing and slash are what
        /// the user sees and may type, so edits should keep them exact.
        /// </summary>
        private static readonly string NoPlaylistsFromITunes = "iTunes is reporting to iSyncr that you have no playlists\r\n\r\nTry the following to fix\r\n1.) Reboot your computer\r\n2.) Run iTunes.exe /regserver as an administrator or un-installing and re-installing iTunes.\r\n\r\nIf this does not fix the problem, e-mail support@syncapp.example";
        /// <summary>
        /// This message separates its paragraphs with a bare "\n\n" pair, while most multi-line
        /// messages here use \r\n. The web address at the end is plain text inside the string.
        /// </summary>
        private static readonly string XMLLoadError = "iSyncr Desktop did not find anything for this tab. If iTunes XML sharing is turned off, turn it on with this tutorial.\n\nhttp://www.syncapp.example/iSyncr/Troubleshooting/Tabs-not-displayed";
        /// <summary>
        /// Playlists, Artists, Albums, Genres and Podcasts are single plural nouns in title case.
        /// </summary>
        private static readonly string Playlists = "Playlists";
        private static readonly string Artists = "Artists";
        private static readonly string Albums = "Albums";
        private static readonly string Genres = "Genres";
        private static readonly string Podcasts = "Podcasts";
        /// <summary>
        /// ChooseSyncDrive puts a product prefix and a spaced hyphen before the instruction, a
        /// title-bar style layout.
        /// </summary>
        private static readonly string ChooseSyncDrive = "iSyncr - Choose Sync Drive";
        /// <summary>
        /// Oldest, Newest, Episodes, Unplayed and PerPodcast are lowercase fragments rather than
        /// full captions. Their translations keep the lowercase where the language allows.
        /// </summary>
        private static readonly string Oldest = "oldest";
        private static readonly string Newest = "newest";
        private static readonly string Episodes = "episodes";
        private static readonly string Unplayed = "unplayed";
        private static readonly string PerPodcast = "per podcast";
        /// <summary>
        /// ISyncrVersion takes the version as {0}. String.Format(ISyncrVersion, "6.2") ends in
        /// "Version 6.2", and a Version object argument is printed through its ToString.
        /// </summary>
        private static readonly string ISyncrVersion = "iSyncr Version {0}";
        private static readonly string Copyright = "Copyright (C) 2021 Example Software LLC";
        /// <summary>
        /// AppleRights is a fixed trademark sentence with no placeholder.
        /// </summary>
        private static readonly string AppleRights = "iTunes is a trademark of Apple Inc., registered in the U.S. and other countries";
        /// <summary>
        /// WhereDevice is a question caption ending in a question mark.
        /// </summary>
        private static readonly string WhereDevice = "Where's My USB Device?";
        /// <summary>
        /// DuplicateDetectTitle and DuplicateDetectMessage are a heading and body pair. SyncAnyway,
        /// MoreInfo and DoNotShowAgain, which follow, are the choice captions that go with them.
        /// </summary>
        private static readonly string DuplicateDetectTitle = "Duplicates Detected";
        private static readonly string DuplicateDetectMessage = "We have detected that duplicate files might be created if you continue this sync.";
        private static readonly string SyncAnyway = "Sync Anyhow";
        private static readonly string MoreInfo = "More Info";
        private static readonly string DoNotShowAgain = "Do not show message again";
        /// <summary>
        /// Settings is a single word, separate from iSyncrSettingsDialogHeader, which prefixes the
        /// product name.
        /// </summary>
        private static readonly string Settings = "Settings";
        /// <summary>
        /// SyncStatus is the colon-ended heading. The SyncStatus entries after it each take one
        /// count as {0}.
        /// </summary>
        private static readonly string SyncStatus = "Sync Status:";
        /// <summary>
        /// The count comes first. String.Format(SyncStatusFilesAdded, 12) gives "12 files added",
        /// and a count of 1 gives "1 files added", since the text has one fixed plural form. Zero
        /// prints as "0 files added".
        /// </summary>
        private static readonly string SyncStatusFilesAdded = "{0} files added";
        /// <summary>
        /// SyncStatusAlreadyOnDevice and SyncStatusDeleted follow the same count-first pattern. The
        /// Deleted form counts files and folders together under one number.
        /// </summary>
        private static readonly string SyncStatusAlreadyOnDevice = "{0} files already on device";
        private static readonly string SyncStatusDeleted = "{0} files/folders deleted";
        /// <summary>
        /// SyncStatusErrord is referenced under this exact spelling. It is the general error count,
        /// while the entries after it give counts for specific causes.
        /// </summary>
        private static readonly string SyncStatusErrord = "{0} files had errors";
        /// <summary>
        /// SyncStatusDRM, SyncStatusAudible, SyncStatusiTunesLP, SyncStatusiCloud,
        /// SyncStatusMissing, SyncStatusURL and SyncStatusCopyFailed all take one count in slot {0}
        /// at the front of the sentence.
        /// </summary>
        private static readonly string SyncStatusDRM = "{0} files have copy protection";
        private static readonly string SyncStatusAudible = "{0} files are from audible.com";
        private static readonly string SyncStatusiTunesLP = "{0} files are iTunes LP";
        private static readonly string SyncStatusiCloud = "{0} files are in iCloud";
        private static readonly string SyncStatusMissing = "{0} files are missing";
        private static readonly string SyncStatusURL = "{0} files are URLs";
        private static readonly string SyncStatusCopyFailed = "{0} files failed to copy";
        /// <summary>
        /// SyncStatusMoreErrorInformation holds a web address as plain text inside the sentence. It
        /// has no placeholder, so the address can only be changed by editing each language's
        /// literal.
        /// </summary>
        private static readonly string SyncStatusMoreErrorInformation = "For more error information visit www.syncapp.example/iSyncr/USB-Sync-Errors";
        /// <summary>
        /// SyncStatusErrors is a colon heading with no count. The per-cause counts are separate
        /// entries.
        /// </summary>
        private static readonly string SyncStatusErrors = "Errors:";
        private static readonly string NotCopyingiCloud = "iCloud - Not Copying";
        private static readonly string NotCopyingURL = "URL - Not Copying";
        /// <summary>
        /// SelectAll is the last entry of the English block. Every following block ends with its
        /// own SelectAll variant in the same position.
        /// </summary>
        private static readonly string SelectAll = "Select All";
        /// <summary>
        /// The German block reuses the English base names with the _DE suffix. Placeholder indices
        /// must stay within those of the base string, so a call written for the base string also
        /// formats the translation.
        /// </summary>
        private static readonly string Uploading_DE = "Hochladen von {0} ...";
        /// <summary>
        /// LoadingiTunesFailed_DE keeps the English paragraph layout: \r\n breaks, doubled breaks
        /// between paragraphs, and \" around the two Control Panel entries.
        /// </summary>
        private static readonly string LoadingiTunesFailed_DE = "Es ist ein Fehler beim Laden von iTunes aufgetreten\r\nIst iTunes installiert? Wenn ja, dann kann es sein, dass es nicht vollständig installiert ist.\r\n\r\nLass uns zu deinem Bedienfeld in Windows gehen. Dann öffne entweder \"Programme ändern/entfernen\" oder \"Programme und Funktionen\". Dann musst du nur noch iTunes reparieren.\r\n\r\nSobald iTunes sich selbst repariert, versuche iSyncr erneut auszuführen.\r\n\r\nSollte dies das Problem nicht lösen, gehe auf http://goo.gl/0sV58\r\n\r\nSollte das Problem immernoch nicht lösbar sein, sende bitte eine Email an  support@syncapp.example";
        private static readonly string Working_DE = "Vorgang läuft...";
        private static readonly string Done_DE = "Fertig";
        private static readonly string Initializing_DE = "Initialisierung...";
        private static readonly string SyncingWith_DE = "Synchronisierung mit {0}";
        /// <summary>
        /// The 0.00 format here behaves as in FreeSpace. The decimal separator follows the
        /// formatting culture, not the language block: 3.14159 under an English culture gives
        /// "3.14GB verfügbar", and under a German culture "3,14GB verfügbar".
        /// </summary>
        private static readonly string FreeSpace_DE = "{0:0.00}GB verfügbar";
        private static readonly string Sync_DE = "Synchronisieren";
        private static readonly string Exit_DE = "Beenden";
        private static readonly string Options_DE = "Optionen";
        private static readonly string StorageCapacity_DE = "Speicherkapazität";
        /// <summary>
        /// UploadPathLabel_DE and UploadPlaylistName_DE end in a colon, while MP3FolderNameLabel_DE
        /// and FolderNameLabel_DE do not.
        /// </summary>
        private static readonly string UploadPathLabel_DE = "Hochladen des Pfades:";
        private static readonly string UploadPlaylistName_DE = "Hochladen des Wiedergabelistennamen:";
        private static readonly string MP3FolderNameLabel_DE = "MP3 Ordner Name";
        private static readonly string DeleteAfterUpload_DE = "Nach dem Hochladen löschen";
        private static readonly string UploadMP3s_DE = "Hochladen von MP3s";
        private static readonly string ReverseSyncOptions_DE = "Umgekehrte-Synchronisierungsoptionen";
        private static readonly string RememberSelected_DE = "Erinnere ausgewählte Wiedergabelisten";
        private static readonly string SynciTunesAlbumArt_DE = "Synchronisierung der iTunes Alben Cover";
        private static readonly string SyncOptions_DE = "Synchronisierungsoptionen";
        private static readonly string ChangingFolderWarning_DE = "Warnung: Eine Änderung des zu synchronisierenden Ordners kann zu Verdopplung von Dateien führen, die manuell gelöscht werden müssen.";
        private static readonly string FolderNameLabel_DE = "Ordner Name";
        private static readonly string UsingTheLatestVersion_DE = "Kein Update verfügbar";
        private static readonly string UpdateAvailableButton_DE = "Update verfügbar";
        private static readonly string NewVersionClickToUpdate_DE = "Neue Version verfügbar, klicke für ein Update";
        /// <summary>
        /// NewVersionAvailable_DE keeps the English two-line shape: the version in {0} on the first
        /// line, and a fixed word after \r\n.
        /// </summary>
        private static readonly string NewVersionAvailable_DE = "Version {0} verfügbar\r\nChangelog";
        private static readonly string FetchingLatestVersion_DE = "Neue Version abrufen...";
        private static readonly string Update_DE = "Update";
        private static readonly string Downloading_DE = "Herunterladen...";
        private static readonly string EnableNotifications_DE = "Benachrichtigungen in der Taskleiste aktivieren";
        private static readonly string CurrentTransferStatus_DE = "Derzeitige Übertragung:";
        /// <summary>
        /// Several German entries, such as APIVersion_DE, HostnameLabel_DE and PortLabel_DE, are
        /// character-for-character equal to their English counterparts. They are still separate
        /// fields.
        /// </summary>
        private static readonly string APIVersion_DE = "API Version:";
        private static readonly string LibraryNameLabel_DE = "Name der Bibliothek:";
        private static readonly string HostnameLabel_DE = "Hostname:";
        /// <summary>
        /// IPAddressLabel_DE has no trailing colon, while the English IPAddressLabel has one.
        /// </summary>
        private static readonly string IPAddressLabel_DE = "IP-Adresse";
        private static readonly string EnableServerLogging_DE = "Server Protokollierung aktivieren";
        private static readonly string AmazonPlaylistLabel_DE = "Amazon Wiedergabeliste:";
        private static readonly string VideoPathLabel_DE = "Video Pfad:";
        private static readonly string PhotoPathLabel_DE = "Bilderpfad:";
        private static readonly string AmazonPathLabel_DE = "Amazon MP3 Pfad:";
        private static readonly string PasswordLabel_DE = "Neues Passwort";
        private static readonly string PortLabel_DE = "Port:";
        private static readonly string SaveButton_DE = "Speichern";
        private static readonly string CancelButton_DE = "Abbrechen";
        private static readonly string GetSoftwareButton_DE = "Android 3.0 Unterstützung erfordert Windows Media Player";
        private static readonly string AutoSync_DE = "Automatisches Synchronisieren";
        private static readonly string AutoLaunch_DE = "Automatisches Ausführen";
        private static readonly string HelpMenuHeader_DE = "Hilfe";
        private static readonly string CheckForUpdate_DE = "Nach Update suchen";
        private static readonly string FAQ_DE = "Häufig gestellte Fragen";
        private static readonly string Tutorials_DE = "Tutorials";
        private static readonly string AboutiSyncr_DE = "Über";
        private static readonly string USBSettingsHeader_DE = "USB Einstellungen";
        private static readonly string WiFiSettingsHeader_DE = "WiFi Einstellungen";
        private static readonly string ServerInformationHeader_DE = "Server Informationen";
        private static readonly string iSyncrSettingsDialogHeader_DE = "iSyncr Einstellungen";
        private static readonly string UpdatePlaylist_DE = "Aktualisieren von {0}...";
        private static readonly string FailedToUpdatePlaylist_DE = "Fehler des Gerätes beim Hochladen der Wiedergabeliste";
        private static readonly string FailedAndReturn_DE = "Fehlgeschlagen";
        private static readonly string LiteRestrictions_DE = "Eine maximale Anzahl von 100 Songs wird bei der Benutzung der iSyncr Testversion kopiert.";
        private static readonly string NoPlaylistsSelected_DE = "Keine Listen ausgewählt. Bitte wähle eine Liste aus nächstes Mal.";
        private static readonly string FinishedSync_DE = "Synchronisierung abgeschlossen";
        /// <summary>
        /// The slot moves to the end after a colon: String.Format(DeletedString_DE, "a.mp3") gives
        /// "Wurde gelöscht: a.mp3". Composite formatting binds by index, not by position in the
        /// text, so this reordering needs no change to the caller.
        /// </summary>
        private static readonly string DeletedString_DE = "Wurde gelöscht: {0}";
        private static readonly string AudibleSkipping_DE = "Audible Datei- Überspringen";
        private static readonly string NoPlayInformation_DE = "Keine Abspiel Information verfügbar";
        private static readonly string NoRatingInformation_DE = "Keine Bewertungsinformationen verfügbar";
        private static readonly string ScanningiTunes_DE = "Durchsuche iTunes...";
        /// <summary>
        /// SendingText_DE and RecievingText_DE keep the {0} - {1} ({2}) layout, so they need the
        /// same three arguments as the English forms.
        /// </summary>
        private static readonly string SendingText_DE = "Sende {0} - {1} ({2})";
        private static readonly string RecievingText_DE = "Erhalte {0} - {1} ({2})";
        private static readonly string RecievingShortText_DE = "Erhalte  {0}";
        /// <summary>
        /// ErrorOpeningiTunesNotification_DE places the code in {0} at the end, as the English form
        /// does.
        /// </summary>
        private static readonly string ErrorOpeningiTunesNotification_DE = "iTunes Fehler. Bitte vergewissere dich, dass iTunes ausgeführt wird und es keine offenen Dialoge gibt. Fehlermeldung:  {0}";
        private static readonly string PlaycountFailed_DE = "Abspielzählung konnten für einen oder mehrere Songs in deiner iTunes Bibliothek nicht aktualisiert werden. Warscheinlich handelt es sich dabei um nur lesbare Dateien; bitte prüfe deine Dateilizenzen.";
        private static readonly string RatingsFailed_DE = "Bewertungen konnten für einen oder mehrere Songs in deiner iTunes Bibliothek nicht aktualisiert werden. Warscheinlich handelt es sich dabei um nur lesbare Dateien; bitte prüfe deine Dateilizenzen.";
        private static readonly string RunningInTray_DE = "iSyncr wird in der Taskleiste ausgeführt.";
        private static readonly string NoIPDetected_DE = "Fehler: Keine gültige IP Adresse gefunden.";
        private static readonly string LoadingiTunes_DE = "iTunes wird geladen ...";
        private static readonly string SyncingPlaycountString_DE = "Synchronisierung der Abspiel Anzahl Informationen";
        private static readonly string FinishedPlaycountString_DE = "Synchronisierung der Abspiel Anzahl Informationen abgeschlossen";
        private static readonly string SyncingRatingsString_DE = "Synchronisierung der Bewertungsinformationen";
        private static readonly string FinishedRatingsString_DE = "Synchronisierung der Bewertungsinformationen abgeschlossen";
        private static readonly string SyncingAmazongString_DE = "Umgekehrtes Synchronisieren von Android";
        private static readonly string FinishedAmazonSyncString_DE = "Umgekehrtes Synchronisieren der Songs von Android abgeschlossen";
        private static readonly string BeingFileCopyString_DE = "Starten von Kopieren der Dateien...";
        private static readonly string WeAreDoneHere_DE = "Synchronisierung abgeschlossen";
        private static readonly string Copying_DE = "Kopiere \"{0}\"...";
        private static readonly string DoneAndReturn_DE = "Fertig";
        /// <summary>
        /// UnknownError_DE and NotOn_DE hold identical German text, mirroring the identical English
        /// pair.
        /// </summary>
        private static readonly string UnknownError_DE = "Unbekannter fataler Fehler festgestellt. Versuche erneut und sende eine Email an support@syncapp.example für Unterstützung";
        private static readonly string NotOn_DE = "Unbekannter fataler Fehler festgestellt. Versuche erneut und sende eine Email an support@syncapp.example für Unterstützung";
        private static readonly string NotACopyableFile_DE = "Datei ist nicht kopierbar";
        private static readonly string ProtectedFile_DE = "DRM Datei - wird nicht kopiert";
        private static readonly string SyncingMessageString_DE = "Synchronisiere {0}";
        private static readonly string FinishedSyncingMessageString_DE = "Synchronisierung von {0} abgeschlossen";
        private static readonly string Success_DE = "Erfolg";
        private static readonly string SongNotFoundInITunes_DE = "Song wurde nicht gefunden in iTunes";
        private static readonly string NotOnHardDrive_DE = "Nicht auf der Festplatte";
        private static readonly string EXEInvalid_DE = "Fehler bei der Lizenzbestätigung von iSyncr! Sende eine Email an support@syncapp.example für Unterstützung";
        private static readonly string RemoveMusicNotInThese_DE = "Entferne nicht in diesen Listen vorhandene Musik";
        private static readonly string TurnOffWiFi_DE = "WiFi ausschalten";
        /// <summary>
        /// The percent sign stays outside the braces, so 42.5 gives "42.50% abgeschlossen".
        /// </summary>
        private static readonly string PercentComplete_DE = "{0:0.00}% abgeschlossen";
        private static readonly string AdvancedSyncOptions_DE = "Erweiterte Synchronisierungsoptionen";
        private static readonly string SyncOnlyChecked_DE = "Synchronisierung der ausgewählten Songs";
        private static readonly string Retrying_DE = "Wiederholen...";
        private static readonly string iTunesIsClueless_DE = "iTunes Dateipfad existiert nicht";
        private static readonly string NoBookmarkInformation_DE = "Keine Bookmark Informationen verfügbar";
        private static readonly string NoPlaylistInformation_DE = "Keine Wiedergabelisteninformationen verfügbar";
        private static readonly string NoPlaylist_DE = "Keine Wiedergabeliste ausgewählt";
        private static readonly string SyncPlaylistsString_DE = "Synchronisierung der Wiedergabelisteninformationen";
        private static readonly string FinishedPlaylistsString_DE = "Synchronisierung der Wiedergabelisteninformationen abgeschlossen";
        private static readonly string SyncingBookmarksString_DE = "Synchronisierung der Bookmark Informationen";
        private static readonly string FinishedBookmarksString_DE = "Synchronisierung der Bookmark Informationen abgeschlossen";
        private static readonly string iTunesLP_DE = "iTunes LP -  Wird nicht kopiert";
        private static readonly string OutOfRoom_DE = "SD Karte voll\r\nSD Karte voll, Abbrechen...";
        private static readonly string DeleteingFiles_DE = "Alte Songs entfernen...";
        private static readonly string EmptyPlaylist_DE = "Diese Liste ist leer";
        /// <summary>
        /// LongOperation_DE has four \r\n-separated lines, one of them starting with an asterisk.
        /// Its wording differs from the English text but keeps the same general advice.
        /// </summary>
        private static readonly string LongOperation_DE = "Ein Vorgang dauert eine Weile\r\n* Wenn in Kürze nichts passiert, bitte starte deinen Computer und dein Gerät erneut, warte ein paar Minuten und versuche es dann nochmal.\r\nWenn das Problem dadurch nicht behoben wurde, gehe auf http://goo.gl/NwkeHE\r\nWie immer kannst du auch eine Email an support@syncapp.example senden um Unterstützung zu diesem Thema zu erhalten.";
        private static readonly string LicenseFileMissing_DE = "Fehlende iSyncr Lizenzdatei!\r\nVersuche Folgendes um das Problem zu beheben\r\n1.) Entferne dein Gerät, dann führe iSyncr auf dem Gerät aus und klicke den \"Installation\" Button um eine neue Lizenzdatei zu erstellen\r\n2.) Sende eine Email an support@syncapp.example für Unterstützung";
        private static readonly string LicenseFileInvalid_DE = "iSyncr Lizenzdatei ungültig! Versuche Folgendes um das Problem zu beheben\r\n1.) Lösche die Lizenzdatei, die im 'syncr' Ordner auf deinem Gerät gespeichert ist. Danach entferne dein Gerät, führe iSyncr auf dem Gerät aus und klicke den \"Installation\" Button um eine neue Lizenzdatei zu erstellen\r\n2.) Prüfe nach, ob das Datum und die Zeit mit dem deines Android Gerätes übereinstimmen\r\n3.) Sende eine Email an support@syncapp.example für Unterstützung";
        /// <summary>
        /// NoPlaylistsFromITunes_DE keeps the numbered-steps layout with doubled \r\n before and
        /// after the list.
        /// </summary>
        private static readonly string NoPlaylistsFromITunes_DE = "iTunes meldet, dass keine Wiedergabelisten vorhanden sind\r\n\r\nVersuche Folgendes um das Problem zu beheben\r\n1.) Starte deinen Computer erneut\r\n2.) Führe iTunes.exe/regserver als Administrator aus, oder de-installiere und dann installiere iTunes erneut.\r\n\r\nSollte das Problem dadurch nicht behoben werden, sende eine Email an support@syncapp.example";
        /// <summary>
        /// XMLLoadError_DE uses three bare line feeds and a space before the address, where the
        /// English uses two and no space.
        /// </summary>
        private static readonly string XMLLoadError_DE = "iSyncr Desktop hat für diesen Tab nichts gefunden. Wenn die iTunes XML Freigabe ausgeschaltet ist, schalten Sie sie mit dieser Anleitung an.\n\n\n http://www.syncapp.example/iSyncr/Troubleshooting/Tabs-not-displayed";
        private static readonly string Playlists_DE = "Wiedergabeliste";
        private static readonly string Artists_DE = "Interpreten";
        private static readonly string Albums_DE = "Alben";
        private static readonly string Genres_DE = "Genres";
        private static readonly string Podcasts_DE = "Podcasts";
        private static readonly string ChooseSyncDrive_DE = "iSyncr - Wähle das zu synchronisierende Laufwerk";
        private static readonly string Oldest_DE = "ältester";
        private static readonly string Newest_DE = "neuster";
        private static readonly string Episodes_DE = "Episoden";
        private static readonly string Unplayed_DE = "nicht abgespielt";
        private static readonly string PerPodcast_DE = "per Podcast";
        /// <summary>
        /// ISyncrVersion_DE keeps the English text unchanged, with the version in {0}.
        /// </summary>
        private static readonly string ISyncrVersion_DE = "iSyncr Version {0}";
        private static readonly string Copyright_DE = "Copyright (C) 2021 Example Software LLC";
        private static readonly string AppleRights_DE = "iTunes ist ein Warenzeichen von Apple Inc., registriert in den USA und anderen Ländern";
        private static readonly string WhereDevice_DE = "Wo ist mein USB-Gerät?";
        private static readonly string DuplicateDetectTitle_DE = "Duplikate erkannt";
        private static readonly string DuplicateDetectMessage_DE = "Wir haben festgestellt, dass doppelte Dateien erstellt werden können, wenn Sie diese Sync fortsetzen.";
        private static readonly string SyncAnyway_DE = "Synchronisieren sowieso";
        private static readonly string MoreInfo_DE = "Weitere Informationen";
        private static readonly string DoNotShowAgain_DE = "Meldung nicht mehr anzeigen";
        private static readonly string Settings_DE = "Einstellungen";
        private static readonly string SyncStatus_DE = "Sync Status:";
        /// <summary>
        /// The German SyncStatus entries keep {0} at the front:
        /// String.Format(SyncStatusFilesAdded_DE, 3) gives "3 Dateien hinzugefügt".
        /// </summary>
        private static readonly string SyncStatusFilesAdded_DE = "{0} Dateien hinzugefügt";
        private static readonly string SyncStatusAlreadyOnDevice_DE = "{0} Dateien bereits vorhanden";
        private static readonly string SyncStatusDeleted_DE = "{0} Dateien/Ordner gelöscht";
        private static readonly string SyncStatusErrord_DE = "{0} Dateien fehlerhaft";
        private static readonly string SyncStatusDRM_DE = "{0} Dateien kopiergeschützt";
        private static readonly string SyncStatusAudible_DE = "{0} Dateien von audible.com";
        private static readonly string SyncStatusiTunesLP_DE = "{0} Dateien von iTunes LP";
        private static readonly string SyncStatusiCloud_DE = "{0} Dateien von iCloud";
        private static readonly string SyncStatusMissing_DE = "{0} Dateien nicht vorhanden";
        private static readonly string SyncStatusURL_DE = "{0} Dateien sind URLs";
        private static readonly string SyncStatusCopyFailed_DE = "{0} Dateien können nicht kopiert werden";
        /// <summary>
        /// SyncStatusMoreErrorInformation_DE has the same web address as the English text, embedded
        /// as plain text.
        /// </summary>
        private static readonly string SyncStatusMoreErrorInformation_DE = "Für mehr Informationen besucht uns auf www.syncapp.example/iSyncr/USB-Sync-Errors";
        private static readonly string SyncStatusErrors_DE = "Fehler:";
        private static readonly string NotCopyingiCloud_DE = "iCloud - wird nicht kopiert";
        private static readonly string NotCopyingURL_DE = "URL - wird nicht kopiert";
        private static readonly string SelectAll_DE = "Alle auswählen";
        /// <summary>
        /// The Spanish block has the _ES suffix and keeps the English order. Cargando {0}... puts
        /// the argument before the dots with no space, where the English has a space.
        /// </summary>
        private static readonly string Uploading_ES = "Cargando {0}...";
        /// <summary>
        /// LoadingiTunesFailed_ES is much shorter than the English version: three paragraphs
        /// separated by \r\n and doubled \r\n, with no web address or mail address.
        /// </summary>
        private static readonly string LoadingiTunesFailed_ES = "iTunes no se pudo cargar.\r\nSi es así, iTunes pudo haber fallado la instalación.\r\n\r\nPor favor, intente reparar la instalación de iTunes.";
        private static readonly string Working_ES = "Trabajando...";
        private static readonly string Done_ES = "Hecho";
        private static readonly string Initializing_ES = "Inicializando...";
        private static readonly string SyncingWith_ES = "Sincronizando con {0}";
        /// <summary>
        /// FreeSpace_ES uses the same 0.00 format, so 0.5 gives "0.50GB Libre" under an English
        /// culture.
        /// </summary>
        private static readonly string FreeSpace_ES = "{0:0.00}GB Libre";
        private static readonly string Sync_ES = "Sincronizar";
        private static readonly string Exit_ES = "Salida";
        private static readonly string Options_ES = "Opciones";
        private static readonly string StorageCapacity_ES = "Capacidad de almacenamiento";
        private static readonly string UploadPathLabel_ES = "Cargue la ruta:";
        private static readonly string UploadPlaylistName_ES = "Cargue el nombre de la lista";
        private static readonly string MP3FolderNameLabel_ES = "Nombre de la carpeta MP3:";
        private static readonly string DeleteAfterUpload_ES = "Elimine después de cargar";
        private static readonly string UploadMP3s_ES = "Cargue archivos MP3";
        private static readonly string ReverseSyncOptions_ES = "Revertir las Opciones de Sincronizacion";
        private static readonly string RememberSelected_ES = "Recuerde listas de reproducción seleccionadas";
        private static readonly string SynciTunesAlbumArt_ES = "Sincronización de iTunes Album Art";
        private static readonly string SyncOptions_ES = "Opciones de Sincronización";
        /// <summary>
        /// ChangingFolderWarning_ES is a shorter warning sentence than the English, with no
        /// placeholder.
        /// </summary>
        private static readonly string ChangingFolderWarning_ES = "Advertencia: No se recomienda cambiar de carpeta de sincronización.";
        private static readonly string FolderNameLabel_ES = "Nombre de la Carpeta:";
        private static readonly string UsingTheLatestVersion_ES = "Sin actualizaciones dosponibles";
        private static readonly string UpdateAvailableButton_ES = "Actualización disponible";
        private static readonly string NewVersionClickToUpdate_ES = "Una nueva versión esta disponible, haga clic para actualizar";
        private static readonly string NewVersionAvailable_ES = "Versión {0} disponible\r\nChangelog";
        private static readonly string FetchingLatestVersion_ES = "Obteniendo una nueva versión...";
        private static readonly string Update_ES = "Actualización";
        private static readonly string Downloading_ES = "Descargando...";
        private static readonly string EnableNotifications_ES = "Active las Notificaciones";
        private static readonly string CurrentTransferStatus_ES = "Actual transferencia:";
        private static readonly string APIVersion_ES = "Versión de la API:";
        private static readonly string LibraryNameLabel_ES = "Nombre de la biblioteca:";
        private static readonly string HostnameLabel_ES = "Nombre del host:";
        private static readonly string IPAddressLabel_ES = "Dirección IP:";
        private static readonly string EnableServerLogging_ES = "Habilitar el Registro de Servidor";
        private static readonly string AmazonPlaylistLabel_ES = "Lista de reproducción de Amazon:";
        private static readonly string VideoPathLabel_ES = "Ruta del Vídeo:";
        private static readonly string PhotoPathLabel_ES = "Ruta de la Foto:";
        private static readonly string AmazonPathLabel_ES = "Ruta de MP3 de Amazon:";
        private static readonly string PasswordLabel_ES = "Nueva contraseña:";
        private static readonly string PortLabel_ES = "Puerto";
        private static readonly string SaveButton_ES = "Guardar";
        private static readonly string CancelButton_ES = "Cancelar";
        private static readonly string GetSoftwareButton_ES = "Apoyo para Android 3.0 Requiere Windows Media Player";
        private static readonly string AutoSync_ES = "Sincronización Automática";
        private static readonly string AutoLaunch_ES = "Lanzamiento automático";
        private static readonly string HelpMenuHeader_ES = "Ayuda";
        private static readonly string CheckForUpdate_ES = "Busque Actualizaciones";
        private static readonly string FAQ_ES = "FAQ";
        private static readonly string Tutorials_ES = "Tutoriales";
        private static readonly string AboutiSyncr_ES = "Acerca de";
        private static readonly string USBSettingsHeader_ES = "Configuraciones de USB";
        private static readonly string WiFiSettingsHeader_ES = "Configuraciones de WiFi";
        private static readonly string ServerInformationHeader_ES = "Configuración del Servidor";
        private static readonly string iSyncrSettingsDialogHeader_ES = "Configuración de iSyncr";
        private static readonly string UpdatePlaylist_ES = "Actualizando {0}...";
        private static readonly string FailedToUpdatePlaylist_ES = "Dispositivo no pudo actualizar la lista de reproducción";
        private static readonly string FailedAndReturn_ES = "No se pudo";
        /// <summary>
        /// The figure 100 in LiteRestrictions_ES is literal text, as in the English entry.
        /// </summary>
        private static readonly string LiteRestrictions_ES = "Se copia un máximo de 100 canciones por lista cuando se utiliza iSyncr Prueba.";
        private static readonly string NoPlaylistsSelected_ES = "No hay listas seleccionadas. Por favor, marque una lista la proxima vez.";
        private static readonly string FinishedSync_ES = "La sincronización terminó";
        private static readonly string DeletedString_ES = "Eliminado {0}";
        private static readonly string AudibleSkipping_ES = "Archivo Audible.com - Esta salteando";
        private static readonly string NoPlayInformation_ES = "No hay información disponible sobre la reproduccion";
        private static readonly string NoRatingInformation_ES = "No hay información disponible sobre clasificaciones";
        private static readonly string ScanningiTunes_ES = "Escaneado iTunes ....";
        /// <summary>
        /// SendingText_ES and RecievingText_ES keep all three slots in the English order.
        /// </summary>
        private static readonly string SendingText_ES = "Enviando {0} - {1} ({2})";
        private static readonly string RecievingText_ES = "Recibiendo {0} - {1} ({2})";
        private static readonly string RecievingShortText_ES = "Recibiendo {0}";
        private static readonly string ErrorOpeningiTunesNotification_ES = "Error de iTunes. Por favor, asegúrese de que iTunes está funcionando y no tiene ningún cuadro de diálogo abierto. Código de error: {0}";
        private static readonly string PlaycountFailed_ES = "No se pudo actualizar número de reproducciones para uno o más canciones en su biblioteca de iTunes. Lo más probable es que estas canciones son de sólo lectura, por favor revise los permisos de ficheros.";
        private static readonly string RatingsFailed_ES = "No se pudo actualizar clasificaciones de una o más canciones en su biblioteca de iTunes. Lo más probable es que estas canciones son de sólo lectura, por favor revise los permisos de ficheros.";
        private static readonly string RunningInTray_ES = "iSyncr está funcionando en la bandeja del sistema.";
        private static readonly string NoIPDetected_ES = "Error: No se detectaron direcciones IP válidas.";
        private static readonly string LoadingiTunes_ES = "Cargando iTunes...";
        private static readonly string SyncingPlaycountString_ES = "Sincronizando la información de reproduccion";
        private static readonly string FinishedPlaycountString_ES = "Ha terminado de sincronizar la informacion de reproduccion de Android";
        private static readonly string SyncingRatingsString_ES = "Sincronizando la información sobre las evaluaciones";
        private static readonly string FinishedRatingsString_ES = "Terminó sincronizando la información de calificaciones de Android";
        private static readonly string SyncingAmazongString_ES = "Reversa la sincronización de canciones de Android";
        private static readonly string FinishedAmazonSyncString_ES = "terminó la reversa sincronización de canciones desde Android";
        private static readonly string BeingFileCopyString_ES = "Empezando a copiar archivos...";
        private static readonly string WeAreDoneHere_ES = "La sincronización terminó";
        private static readonly string Copying_ES = "Copiando \"{0}\"...";
        private static readonly string DoneAndReturn_ES = "Hecho";
        /// <summary>
        /// UnknownError_ES, NotOn_ES and EXEInvalid_ES have the same characters as the base
        /// UnknownError and EXEInvalid. Each is still a separate literal that must be edited on its
        /// own.
        /// </summary>
        private static readonly string UnknownError_ES = "Caught Unknown Fatal Error. Try again and e-mail support@syncapp.example for support";
        private static readonly string NotOn_ES = "Caught Unknown Fatal Error. Try again and e-mail support@syncapp.example for support";
        private static readonly string NotACopyableFile_ES = "No es un archivo copiable";
        private static readonly string ProtectedFile_ES = "Archivo DRM - no esta copiando";
        private static readonly string SyncingMessageString_ES = "Sincronizando {0}";
        private static readonly string FinishedSyncingMessageString_ES = "Sincronización finalizada {0}";
        private static readonly string Success_ES = "Éxito";
        private static readonly string SongNotFoundInITunes_ES = "La canción no se encuentra en iTunes";
        private static readonly string NotOnHardDrive_ES = "No está en el disco duro";
        private static readonly string EXEInvalid_ES = "iSyncr License Validation Failed! E-mail support@syncapp.example for support";
        private static readonly string RemoveMusicNotInThese_ES = "Quitar la música que no está en estas listas";
        private static readonly string TurnOffWiFi_ES = "Apague WiFi";
        /// <summary>
        /// The percent sign is literal text after the slot, so 42.5 gives "42.50% Completado".
        /// </summary>
        private static readonly string PercentComplete_ES = "{0:0.00}% Completado";
        private static readonly string AdvancedSyncOptions_ES = "Opciones de Sincronización Avanzadas";
        private static readonly string SyncOnlyChecked_ES = "Sincronice sólo las canciones marcadas";
        private static readonly string Retrying_ES = "Intentando de Nuevo...";
        private static readonly string iTunesIsClueless_ES = "vía iTunes archivo no existe";
        private static readonly string NoBookmarkInformation_ES = "No hay información disponible sobre sus marcadores";
        private static readonly string NoPlaylistInformation_ES = "No hay información disponible sobre la lista de reproducción";
        private static readonly string NoPlaylist_ES = "No hay lista de reproducción seleccionada";
        private static readonly string SyncPlaylistsString_ES = "Sincronizando listas de reproducción exportadas";
        private static readonly string FinishedPlaylistsString_ES = "Ha terminado de sincronizar las Listas de reproducción exportadas";
        private static readonly string SyncingBookmarksString_ES = "Sincronizando la información de marcadores";
        private static readonly string FinishedBookmarksString_ES = "Ha terminado de sincronizar informacion sobre Marcadores de Android";
        private static readonly string iTunesLP_ES = "iTunes LP - No Esta Copiando";
        private static readonly string OutOfRoom_ES = "Tarjeta SD Llena\r\nTarjeta SD Llena, Abortando...";
        private static readonly string DeleteingFiles_ES = "Eliminación de canciones sin usar...";
        private static readonly string EmptyPlaylist_ES = "Esta lista está vacía";
        /// <summary>
        /// LongOperation_ES has four lines split by \r\n, two of which start with an asterisk.
        /// </summary>
        private static readonly string LongOperation_ES = "Una operación está tomando mucho tiempo.\r\n* Si nada sucede brevemente, por favor reinicie su computadora y el dispositivo, espere un par de minutos y vuelva a intentarlo.\r\n* If you are seeing this on a Galaxy Nexus, please email support@syncapp.example for more information\r\nAs always, you can e-mail support@syncapp.example for support with this issue.";
        private static readonly string LicenseFileMissing_ES = "¡Le falta el archivo de la licencia de iSyncr!\r\nIntente lo siguiente para resolver. Desconecte el dispositivo, a continuación, ejecute iSyncr en él y presione el boton \"Instalación\" para crear un nuevo archivo de licencia.";
        /// <summary>
        /// LicenseFileInvalid_ES has two numbered steps where the English has three. It has no
        /// support line.
        /// </summary>
        private static readonly string LicenseFileInvalid_ES = "¡La validación de la licencia de iSyncr falló! Intente lo siguiente para resolver.\r\n1.) Elimine el archivo de licencia almacenado en la carpeta \"syncr\" de el dispositivo y desconecte el dispositivo, ejecute iSyncr en él y presione el boton \"Instalación\" para crear un nuevo archivo de licencia.\r\n2.) Verifique que su fecha de Windows coincide con la fecha y hora de su dispositivo Android";
        private static readonly string NoPlaylistsFromITunes_ES = "iTunes está informando a iSyncr que usted no tiene listas de reproducción.\r\n\r\nIntente lo siguiente para arreglarlo.\r\n1.) Reinicie su ordenador\r\n2.) Ejecute iTunes.exe /regserver como administrador o trate desinstalar y volver a instalar iTunes.";
        private static readonly string XMLLoadError_ES = "El escritorio iSyncr no encontró nada para esta pestaña. Si el intercambio de iTunes XML está desactivado, actívelo con este tutorial.\n\nhttp://www.syncapp.example/iSyncr/Troubleshooting/Tabs-not-displayed";
        private static readonly string Playlists_ES = "Listas de repro.";
        private static readonly string Artists_ES = "Artistas";
        private static readonly string Albums_ES = "Álbumes";
        private static readonly string Genres_ES = "Géneros";
        private static readonly string Podcasts_ES = "Podcasts";
        private static readonly string ChooseSyncDrive_ES = "iSyncr - Elija la unidad Sync";
        private static readonly string Oldest_ES = "más viejos";
        private static readonly string Newest_ES = "más recientes";
        private static readonly string Episodes_ES = "episodios";
        private static readonly string Unplayed_ES = "no reproducidos";
        private static readonly string PerPodcast_ES = "por podcast";
        private static readonly string ISyncrVersion_ES = "iSyncr Version {0}";
        private static readonly string Copyright_ES = "Copyright (C) 2021 Example Software LLC";
        private static readonly string AppleRights_ES = "iTunes es una marca registrada de Apple Inc., registrada en EE. UU. y otros paises.";
        private static readonly string WhereDevice_ES = "¿Dónde está mi dispositivo USB?";
        private static readonly string DuplicateDetectTitle_ES = "Duplicados detectados";
        private static readonly string DuplicateDetectMessage_ES = "Hemos detectado que podrían crearse archivos duplicados si continúas esta sincronización.";
        private static readonly string SyncAnyway_ES = "Sincronizar de todos modos";
        private static readonly string MoreInfo_ES = "Más información";
        private static readonly string DoNotShowAgain_ES = "No volver a mostrar este mensaje otra vez";
        /// <summary>
        /// The \" escapes make the quote characters part of the Spanish Settings caption itself, so
        /// they appear on screen.
        /// </summary>
        private static readonly string Settings_ES = "\"Ajustes\"";
        private static readonly string SyncStatus_ES = "Estado de la sincronización:";
        private static readonly string SyncStatusFilesAdded_ES = "{0} archivos añadidos";
        private static readonly string SyncStatusAlreadyOnDevice_ES = "{0} los archivos ya están en el dispositivo";
        private static readonly string SyncStatusDeleted_ES = "{0} archivos/carpetas borrados";
        private static readonly string SyncStatusErrord_ES = "{0} los archivos tenían errores";
        private static readonly string SyncStatusDRM_ES = "{0} los archivos tienen protección contra copias";
        private static readonly string SyncStatusAudible_ES = "{0} los archivos son de audible.com";
        private static readonly string SyncStatusiTunesLP_ES = "{0} los archivos son de iTunes LP";
        private static readonly string SyncStatusiCloud_ES = "{0} los archivos están en iCloud";
        private static readonly string SyncStatusMissing_ES = "{0} faltan archivos";
        private static readonly string SyncStatusURL_ES = "{0} los archivos son direcciones URL";
        private static readonly string SyncStatusCopyFailed_ES = "{0} los archivos no pudieron ser copiados";
        /// <summary>
        /// SyncStatusMoreErrorInformation_ES contains a different web path from the other blocks,
        /// written as plain text.
        /// </summary>
        private static readonly string SyncStatusMoreErrorInformation_ES = "Para obtener más información, visite www.syncapp.example/iSyncr/Errors-USB–Sync";
        private static readonly string SyncStatusErrors_ES = "Errores:";
        private static readonly string NotCopyingiCloud_ES = "iCloud - no copiar";
        private static readonly string NotCopyingURL_ES = "URL - no copiar";
        private static readonly string SelectAll_ES = "Seleccionar todo";
        /// <summary>
        /// The French block has the _FR suffix. Uploading_FR puts {0} in the middle of the
        /// sentence, which composite formatting handles like any other position.
        /// </summary>
        private static readonly string Uploading_FR = "Téléchargement de l'élément {0}...";
        /// <summary>
        /// LoadingiTunesFailed_FR is the short three-paragraph form, like the Spanish one, joined
        /// with \r\n.
        /// </summary>
        private static readonly string LoadingiTunesFailed_FR = "Échec de chargement d’iTunes\r\niTunes est-il installé? Si oui, l'installation d'iTunes peut avoir échouée.\r\n\r\nVeuillez essayer de réparer votre installation d’iTunes.";
        private static readonly string Working_FR = "En exécution...";
        private static readonly string Done_FR = "Terminé";
        private static readonly string Initializing_FR = "Initialisation...";
        private static readonly string SyncingWith_FR = "Synchronisation avec l'élément {0}";
        /// <summary>
        /// FreeSpace_FR writes the unit as Go directly after the number: 3.14159 gives "3.14Go
        /// Libres" under an English culture and "3,14Go Libres" under a French one.
        /// </summary>
        private static readonly string FreeSpace_FR = "{0:0.00}Go Libres";
        private static readonly string Sync_FR = "Sync";
        private static readonly string Exit_FR = "Quitter";
        private static readonly string Options_FR = "Options";
        private static readonly string StorageCapacity_FR = "Capacité de stockage";
        private static readonly string UploadPathLabel_FR = "Télécharger le chemin:";
        private static readonly string UploadPlaylistName_FR = "Charger le nom de liste de lecture:";
        private static readonly string MP3FolderNameLabel_FR = "Nom du dossier MP3:";
        private static readonly string DeleteAfterUpload_FR = "Supprimer après le téléversement";
        private static readonly string UploadMP3s_FR = "Téléverser les MP3";
        private static readonly string ReverseSyncOptions_FR = "Options de synchronisation renversée";
        private static readonly string RememberSelected_FR = "Ne pas oublier les listes de lecture sélectionnées";
        private static readonly string SynciTunesAlbumArt_FR = "Synchronisation des couvertures d’album d’iTunes (plus lent)";
        private static readonly string SyncOptions_FR = "Options de synchro";
        private static readonly string ChangingFolderWarning_FR = "Avertissement: On recommande de ne pas changer le dossier dans lequel réaliser la synchronisation.";
        private static readonly string FolderNameLabel_FR = "Nom du dossier:";
        private static readonly string UsingTheLatestVersion_FR = "Aucune mise à jour disponible";
        private static readonly string UpdateAvailableButton_FR = "Mise à jour disponible";
        private static readonly string NewVersionClickToUpdate_FR = "Nouvelle version disponible, cliquer pour mettre à jour";
        /// <summary>
        /// NewVersionAvailable_FR keeps the two-line shape, with a translated second line after
        /// \r\n.
        /// </summary>
        private static readonly string NewVersionAvailable_FR = "Version {0} disponible\r\nJournal de Modification";
        private static readonly string FetchingLatestVersion_FR = "Récupération de la nouvelle version...";
        private static readonly string Update_FR = "Mise à jour";
        private static readonly string Downloading_FR = "Téléchargement ...";
        private static readonly string EnableNotifications_FR = "Permettre les avertissements";
        private static readonly string CurrentTransferStatus_FR = "Transfert actuel:";
        private static readonly string APIVersion_FR = "Version API:";
        private static readonly string LibraryNameLabel_FR = "Nom de la bibliothèque:";
        private static readonly string HostnameLabel_FR = "Nom de l’hôte:";
        private static readonly string IPAddressLabel_FR = "Adresse IP:";
        private static readonly string EnableServerLogging_FR = "Activer la Journalisation du Serveur";
        private static readonly string AmazonPlaylistLabel_FR = "Liste de lecture Amazon:";
        private static readonly string VideoPathLabel_FR = "Chemin de la vidéo:";
        private static readonly string PhotoPathLabel_FR = "Chemin de la photo:";
        private static readonly string AmazonPathLabel_FR = "Chemin MP3 Amazon:";
        private static readonly string PasswordLabel_FR = "Nouveau mot de passe :";
        private static readonly string PortLabel_FR = "Port:";
        private static readonly string SaveButton_FR = "Enregistrer";
        private static readonly string CancelButton_FR = "Annuler";
        private static readonly string GetSoftwareButton_FR = "Windows Media Player Requis Pour la Prise en Charge d’Android 3.0";
        private static readonly string AutoSync_FR = "Synchro Auto";
        private static readonly string AutoLaunch_FR = "Lancement automatique de la synchronisation";
        private static readonly string HelpMenuHeader_FR = "Aide";
        private static readonly string CheckForUpdate_FR = "Vérifier les mises à jour";
        private static readonly string FAQ_FR = "FAQ";
        private static readonly string Tutorials_FR = "Tutoriels";
        private static readonly string AboutiSyncr_FR = "A propos";
        private static readonly string USBSettingsHeader_FR = "Paramètres USB";
        private static readonly string WiFiSettingsHeader_FR = "Paramètres WiFi";
        private static readonly string ServerInformationHeader_FR = "Renseignements Sur le Serveur";
        private static readonly string iSyncrSettingsDialogHeader_FR = "Paramètres iSyncr";
        private static readonly string UpdatePlaylist_FR = "Mise à jour de l'élément {0}...";
        private static readonly string FailedToUpdatePlaylist_FR = "Échec de la mise à jour de la liste de lecture par l’appareil";
        private static readonly string FailedAndReturn_FR = "Echec";
        private static readonly string LiteRestrictions_FR = "En utilisant la version d'essai de iSyncr, un maximum de 100 chansons peuvent être copiées par liste.";
        private static readonly string NoPlaylistsSelected_FR = "Aucune listas sélectionnée. Veuillez cocher une liste de lecture la prochaine fois.";
        private static readonly string FinishedSync_FR = "Synchronisation terminée";
        private static readonly string DeletedString_FR = "Élément {0} Supprimé";
        private static readonly string AudibleSkipping_FR = "Fichier Audible.com - Saut";
        private static readonly string NoPlayInformation_FR = "Aucun Renseignement de Lecture Disponible";
        private static readonly string NoRatingInformation_FR = "Aucun Renseignement de Classement Disponible";
        private static readonly string ScanningiTunes_FR = "Balayage d’iTunes...";
        /// <summary>
        /// SendingText_FR and RecievingText_FR keep the three slots in the English order inside
        /// longer French phrases.
        /// </summary>
        private static readonly string SendingText_FR = "Envoie de l'élément {0} - {1} ({2})";
        private static readonly string RecievingText_FR = "Réception de l'élément {0} - {1} ({2})";
        private static readonly string RecievingShortText_FR = "Réception de l'élément {0}";
        private static readonly string ErrorOpeningiTunesNotification_FR = "Erreur iTunes. Veuillez vous assurer qu’iTunes est exécuté et qu’aucune fenêtre de dialogue n’est ouverte. Code d’erreur: {0}";
        private static readonly string PlaycountFailed_FR = "Impossible de mettre à jour le nombre de lectures ou plus de chansons dans votre bibliothèque iTunes. Fort probablement que ces chansons sont en lecture seule; veuillez vérifier les permissions de fichier.";
        private static readonly string RatingsFailed_FR = "Impossible de mettre à jour le classement plus de chansons dans votre bibliothèque iTunes. Fort probablement que ces chansons sont en lecture seule; veuillez vérifier les permissions de fichier.";
        private static readonly string RunningInTray_FR = "iSyncr est exécuté dans la zone de notification de votre système.";
        private static readonly string NoIPDetected_FR = "Erreur: Aucune adresse IP valide n’est détectée.";
        private static readonly string LoadingiTunes_FR = "Chargement d’iTunes...";
        private static readonly string SyncingPlaycountString_FR = "Synchronisation des renseignements de lecture à partir d’Android";
        private static readonly string FinishedPlaycountString_FR = "Synchronisation des renseignements de lecture à partir d’Android terminée";
        private static readonly string SyncingRatingsString_FR = "Synchronisation des renseignements de classement à partir d’Android";
        private static readonly string FinishedRatingsString_FR = "Synchronisation des renseignements de classement à partir d’Android terminée";
        private static readonly string SyncingAmazongString_FR = "Synchronisation inversée des chansons à partir d’Android";
        private static readonly string FinishedAmazonSyncString_FR = "Synchronisation inversée des chansons à partir d’Android terminée";
        private static readonly string BeingFileCopyString_FR = "Début de la copie des fichiers...";
        private static readonly string WeAreDoneHere_FR = "Synchronisation terminée";
        private static readonly string Copying_FR = "Copie de \"{0}\"...";
        private static readonly string DoneAndReturn_FR = "Fait";
        private static readonly string UnknownError_FR = "Caught Unknown Fatal Error. Try again and e-mail support@syncapp.example for support";
        private static readonly string NotOn_FR = "Caught Unknown Fatal Error. Try again and e-mail support@syncapp.example for support";
        private static readonly string NotACopyableFile_FR = "Fichier non copiable";
        private static readonly string ProtectedFile_FR = "Fichier DRM - n’est pas copié";
        private static readonly string SyncingMessageString_FR = "Synchronisation de {0}";
        private static readonly string FinishedSyncingMessageString_FR = "Synchronisation de {0} terminée";
        private static readonly string Success_FR = "Réussi";
        private static readonly string SongNotFoundInITunes_FR = "Non trouvée dans iTunes";
        private static readonly string NotOnHardDrive_FR = "N’est pas sur le disque dur";
        private static readonly string EXEInvalid_FR = "iSyncr License Validation Failed! E-mail support@syncapp.example for support";
        private static readonly string RemoveMusicNotInThese_FR = "Retirer la musique qui n’est pas dans ces listes";
        private static readonly string TurnOffWiFi_FR = "Désactiver le Wi-Fi";
        /// <summary>
        /// The number follows the text here: String.Format(PercentComplete_FR, 42.5) gives
        /// "Complétée à 42.50%". The percent sign is still outside the braces, so no scaling
        /// occurs.
        /// </summary>
        private static readonly string PercentComplete_FR = "Complétée à {0:0.00}%";
        private static readonly string AdvancedSyncOptions_FR = "Options de Synchronisation Avancées";
        private static readonly string SyncOnlyChecked_FR = "Synchroniser les chansons cochées";
        private static readonly string Retrying_FR = "Essaie à Nouveau...";
        private static readonly string iTunesIsClueless_FR = "Le chemin de fichier iTunes n’existe pas.";
        private static readonly string NoBookmarkInformation_FR = "Aucun renseignement de signet disponible";
        private static readonly string NoPlaylistInformation_FR = "Aucun renseignement de liste de lecture disponible";
        private static readonly string NoPlaylist_FR = "Aucune liste de lecture sélectionnée";
        private static readonly string SyncPlaylistsString_FR = "Synchronisation des métadonnées de la liste de lecture";
        private static readonly string FinishedPlaylistsString_FR = "Synchronisation des métadonnées de la liste de lecture terminée";
        private static readonly string SyncingBookmarksString_FR = "Synchronisation des renseignements de signet à partir d’Android";
        private static readonly string FinishedBookmarksString_FR = "Synchronisation des renseignements de signet à partir d’Android terminée";
        private static readonly string iTunesLP_FR = "LP iTunes - N’est pas copié";
        /// <summary>
        /// OutOfRoom_FR keeps the two-line \r\n shape of the English OutOfRoom.
        /// </summary>
        private static readonly string OutOfRoom_FR = "Carte SD pleine\r\nCarte SD pleine, avortement...";
        private static readonly string DeleteingFiles_FR = "Enlèvement des vieilles chansons...";
        private static readonly string EmptyPlaylist_FR = "Cette lista est vide.";
        /// <summary>
        /// LongOperation_FR is a single line with no \r\n, unlike the English five-line version.
        /// </summary>
        private static readonly string LongOperation_FR = "Une opération prend beaucoup de temps à réaliser. Si rien ne se passe bientôt, veuillez redémarrer votre ordinateur et votre appareil, attendre quelques minutes et essayer à nouveau.";
        private static readonly string LicenseFileMissing_FR = "Fichier de licence pour iSyncr Lite manquant!\r\nEssayez la chose suivante pour résoudre le problème. Débranchez votre appareil, exécutez-y ensuite iSyncr et appuyez sur le bouton \"Installation\" pour créer un nouveau fichier de licence.";
        private static readonly string LicenseFileInvalid_FR = "Échec de validation de la licence pour iSyncr!Essayez la chose suivante pour résoudre le problème. Débranchez votre appareil, exécutez-y ensuite iSyncr et appuyez sur le bouton \"Installation\" pour créer un nouveau fichier de licence.";
        /// <summary>
        /// NoPlaylistsFromITunes_FR has its numbered steps on separate lines. The second step's
        /// line begins with a space after the \r\n.
        /// </summary>
        private static readonly string NoPlaylistsFromITunes_FR = "iTunes indique à iSyncr que vous n’avez pas de liste de lecture.\r\n\r\nEssayez la chose suivante pour résoudre le problème.\r\n1) Redémarrez votre ordinateur\r\n 2) Exécutez iTunes.exe /regserver en tant qu’administrateur ou désinstallez et réinstallez iTunes.";
        private static readonly string XMLLoadError_FR = "iSyncr Desktop n'a rien trouvé pour cet onglet. Si le partage iTunes XML est désactivé, activez-le avec ce tutoriel. \n\nhttp://www.syncapp.example/iSyncr/Troubleshooting/Tabs-not-displayed";
        private static readonly string Playlists_FR = "Listes de lecture";
        private static readonly string Artists_FR = "Artistes";
        private static readonly string Albums_FR = "Albums";
        private static readonly string Genres_FR = "Genres";
        private static readonly string Podcasts_FR = "Podcasts";
        private static readonly string ChooseSyncDrive_FR = "iSyncr - Choisissez le support Sync";
        private static readonly string Oldest_FR = "plus ancien";
        private static readonly string Newest_FR = "plus récent";
        private static readonly string Episodes_FR = "épisodes";
        private static readonly string Unplayed_FR = "non lu";
        /// <summary>
        /// PerPodcast_FR uses a French term where several other blocks keep the English word.
        /// </summary>
        private static readonly string PerPodcast_FR = "par baladodiffusion";
        private static readonly string ISyncrVersion_FR = "iSyncr Version {0}";
        private static readonly string Copyright_FR = "Copyright (C) 2021 Example Software LLC";
        private static readonly string AppleRights_FR = "iTunes est une marque de commerce d'Apple Inc., enregistrée aux É.-U. et dans d'autres pays.";
        private static readonly string WhereDevice_FR = "Où est mon appareil USB ?";
        private static readonly string DuplicateDetectTitle_FR = "Doublons détectés";
        private static readonly string DuplicateDetectMessage_FR = "Nous avons détecté que des doublons des fichiers pourraient être créés si vous continuez la synchronisation.";
        private static readonly string SyncAnyway_FR = "Synchroniser quand même";
        private static readonly string MoreInfo_FR = "Plus d'info";
        private static readonly string DoNotShowAgain_FR = "Ne plus me montrer ce message";
        private static readonly string Settings_FR = "Réglages";
        private static readonly string SyncStatus_FR = "Statut de la synchronisation:";
        private static readonly string SyncStatusFilesAdded_FR = "{0} fichiers ajoutés";
        private static readonly string SyncStatusAlreadyOnDevice_FR = "{0} fichiers déjà présents sur l’appareil";
        private static readonly string SyncStatusDeleted_FR = "{0} fichiers/dossiers supprimés";
        private static readonly string SyncStatusErrord_FR = "{0} fichiers comportent des erreurs";
        private static readonly string SyncStatusDRM_FR = "{0} fichiers ont une protection contre la copie";
        private static readonly string SyncStatusAudible_FR = "{0} fichiers venant d’audible.com";
        private static readonly string SyncStatusiTunesLP_FR = "{0} fichiers sont des albums iTunes";
        private static readonly string SyncStatusiCloud_FR = "{0} fichiers présents sur iCloud";
        private static readonly string SyncStatusMissing_FR = "{0} fichiers manquants";
        private static readonly string SyncStatusURL_FR = "{0} fichiers sont des URLs";
        private static readonly string SyncStatusCopyFailed_FR = "{0} fichiers n’ont pas pu être copiés";
        private static readonly string SyncStatusMoreErrorInformation_FR = "Pour plus d’informations sur les erreurs visitez www.syncapp.example/iSyncr/USB-Sync-Errors";
        private static readonly string SyncStatusErrors_FR = "Erreurs:";
        private static readonly string NotCopyingiCloud_FR = "iCloud - Pas de copie en cours";
        private static readonly string NotCopyingURL_FR = "URL - Pas de copie en cours";
        private static readonly string SelectAll_FR = "Tout sélectionner";
        /// <summary>
        /// The Japanese block has the _JA suffix. Its slots often come first because of Japanese
        /// word order: String.Format(Uploading_JA, "a.mp3") starts with "a.mp3".
        /// </summary>
        private static readonly string Uploading_JA = "{0} アップロード済み...";
        /// <summary>
        /// LoadingiTunesFailed_JA is one continuous line with no \r\n breaks, unlike the English
        /// multi-paragraph text.
        /// </summary>
        private static readonly string LoadingiTunesFailed_JA = "iTunesの読み込みに失敗しました。iTunesはインストールされていますか？もしそうならiTunesはインストールに失敗した可能性があります。まず、Windowsのコントロールパネルへいってみましょう。そして「プログラムの追加と削除」あるいは「プログラムと機能」を開きます。そこですることはiTunesの修復です。iTunesが修復されたら、再度iSyncrを起動させてみましょう。もしこれで問題が解決しなかったら、http://goo.gl/0sV58をチェックしてみてください。";
        private static readonly string Working_JA = "稼働中...";
        private static readonly string Done_JA = "完了";
        private static readonly string Initializing_JA = "初期化中...";
        private static readonly string SyncingWith_JA = "{0} とシンク中";
        /// <summary>
        /// FreeSpace_JA leaves a space between the number and GB: 3.14159 gives "3.14 GB" followed
        /// by the Japanese text.
        /// </summary>
        private static readonly string FreeSpace_JA = "{0:0.00} GB空き領域";
        private static readonly string Sync_JA = "同期";
        private static readonly string Exit_JA = "終了";
        private static readonly string Options_JA = "設定";
        private static readonly string StorageCapacity_JA = "ストレージ容量";
        /// <summary>
        /// The Japanese labels end in a full-width colon (U+FF1A), not the ASCII colon. Code that
        /// tests for or trims ":" will not match these captions.
        /// </summary>
        private static readonly string UploadPathLabel_JA = "パスをアップロード：";
        private static readonly string UploadPlaylistName_JA = "プレイリスト名をアップロード：";
        private static readonly string MP3FolderNameLabel_JA = "MP3 フォルダ名：";
        private static readonly string DeleteAfterUpload_JA = "アップロード後に消去";
        private static readonly string UploadMP3s_JA = "MP3 をアップロード";
        private static readonly string ReverseSyncOptions_JA = "リバース・シンク・オプション";
        private static readonly string RememberSelected_JA = "選択したプレイリストを記憶する";
        private static readonly string SynciTunesAlbumArt_JA = "iTunes アルバムアートをシンク";
        private static readonly string SyncOptions_JA = "シンク・オプション";
        private static readonly string ChangingFolderWarning_JA = "警告：シンク先フォルダの変更は推奨されていません。該当するプレイリストにない楽曲を削除すると、このディレクトリの全ファイルが消去されます。";
        private static readonly string FolderNameLabel_JA = "フォルダ名：";
        private static readonly string UsingTheLatestVersion_JA = "ご使用中のバージョンは最新です";
        private static readonly string UpdateAvailableButton_JA = "利用可能な更新";
        private static readonly string NewVersionClickToUpdate_JA = "新バージョンがご利用可能、クリックして更新";
        /// <summary>
        /// NewVersionAvailable_JA keeps the English word Changelog on its second line after \r\n.
        /// </summary>
        private static readonly string NewVersionAvailable_JA = "バージョン {0} がご利用可能\r\nChangelog";
        private static readonly string FetchingLatestVersion_JA = "新バージョンを読み出し中...";
        private static readonly string Update_JA = "更新";
        private static readonly string Downloading_JA = "ダウンロード中...";
        private static readonly string EnableNotifications_JA = "システム・トレイの通知を有効にする";
        private static readonly string CurrentTransferStatus_JA = "現在の転送：";
        private static readonly string APIVersion_JA = "API バージョン：";
        private static readonly string LibraryNameLabel_JA = "ライブラリ名：";
        private static readonly string HostnameLabel_JA = "ホスト名：";
        private static readonly string IPAddressLabel_JA = "IP アドレス：";
        private static readonly string EnableServerLogging_JA = "サーバー・ログを有効にする";
        private static readonly string AmazonPlaylistLabel_JA = "Amazon プレイリスト：";
        private static readonly string VideoPathLabel_JA = "ビデオのパス：";
        private static readonly string PhotoPathLabel_JA = "写真のパス：";
        private static readonly string AmazonPathLabel_JA = "Amazon MP3 パス：";
        private static readonly string PasswordLabel_JA = "新しいパスワード";
        private static readonly string PortLabel_JA = "ポート番号";
        private static readonly string SaveButton_JA = "保存";
        private static readonly string CancelButton_JA = "中止";
        private static readonly string GetSoftwareButton_JA = "Android 3.0 対応には Windows Media Player が必要です";
        private static readonly string AutoSync_JA = "自動シンク";
        private static readonly string AutoLaunch_JA = "自動起動";
        private static readonly string HelpMenuHeader_JA = "ヘルプ";
        private static readonly string CheckForUpdate_JA = "更新をチェック";
        private static readonly string FAQ_JA = "FAQ";
        private static readonly string Tutorials_JA = "チュートリアル";
        private static readonly string AboutiSyncr_JA = "バージョン情報";
        private static readonly string USBSettingsHeader_JA = "USB 設定";
        private static readonly string WiFiSettingsHeader_JA = "WiFi 設定";
        private static readonly string ServerInformationHeader_JA = "サーバー情報";
        private static readonly string iSyncrSettingsDialogHeader_JA = "iSyncr 設定";
        private static readonly string UpdatePlaylist_JA = "{0} 更新済み...";
        private static readonly string FailedToUpdatePlaylist_JA = "デバイスがプレイリスト更新に失敗しました";
        private static readonly string FailedAndReturn_JA = "失敗";
        private static readonly string LiteRestrictions_JA = "iSyncr トライアルバージョンを使用されている場合、最大 100 曲がコピーされています。";
        private static readonly string NoPlaylistsSelected_JA = "リストが選択されていません。次回リストを選択してください。";
        private static readonly string FinishedSync_JA = "シンク終了";
        private static readonly string DeletedString_JA = "{0} を消去";
        private static readonly string AudibleSkipping_JA = "Audible.com ファイル － スキップ中";
        private static readonly string NoPlayInformation_JA = "利用可能なプレイ情報がありません";
        private static readonly string NoRatingInformation_JA = "利用可能な評価の情報がありません";
        private static readonly string ScanningiTunes_JA = "iTunes をスキャン中...";
        /// <summary>
        /// SendingText_JA puts the full {0} - {1} ({2}) group before the verb. It still needs three
        /// arguments.
        /// </summary>
        private static readonly string SendingText_JA = "{0} - {1} ({2}) 送信中";
        private static readonly string RecievingText_JA = "{0} - {1} ({2}) を受信";
        private static readonly string RecievingShortText_JA = "{0} を受信";
        private static readonly string ErrorOpeningiTunesNotification_JA = "iTunes のエラー。iTunes が起動していること、またダイアログが開いていないことをお確かめください。エラー・コード：{0}";
        private static readonly string PlaycountFailed_JA = "お使いの iTunes ライブラリで再生回数を更新できなかった楽曲があります。楽曲が読み込みのみだった可能性があります；ファイル・アクセス権限を確認してください。";
        private static readonly string RatingsFailed_JA = "お使いの iTunes ライブラリでレートを更新できなかった楽曲があります。楽曲が読み込みのみだった可能性があります；ファイル・アクセス権限を確認してください。";
        private static readonly string RunningInTray_JA = "お使いのシステム・トレイで iSyncr が起動中です。";
        private static readonly string NoIPDetected_JA = "エラー：有効な IP アドレスが検出されませんでした。";
        private static readonly string LoadingiTunes_JA = "iTunes を読み込み中...";
        private static readonly string SyncingPlaycountString_JA = "再生回数情報を同期中";
        private static readonly string FinishedPlaycountString_JA = "再生回数情報の同期が終了しました";
        private static readonly string SyncingRatingsString_JA = "評価情報を同期中";
        private static readonly string FinishedRatingsString_JA = "評価情報の同期が終了しました";
        private static readonly string SyncingAmazongString_JA = "Android から楽曲をリバースシンク中";
        private static readonly string FinishedAmazonSyncString_JA = "Android から楽曲をリバースシンク終了";
        private static readonly string BeingFileCopyString_JA = "ファイルのコピー開始...";
        private static readonly string WeAreDoneHere_JA = "シンク終了";
        /// <summary>
        /// Copying_JA has no quote characters around {0}, so the name appears unquoted, and four
        /// periods follow the verb.
        /// </summary>
        private static readonly string Copying_JA = "{0} コピー済み....";
        private static readonly string DoneAndReturn_JA = "完了";
        private static readonly string UnknownError_JA = "Caught Unknown Fatal Error. Try again and e-mail support@syncapp.example for support";
        private static readonly string NotOn_JA = "Caught Unknown Fatal Error. Try again and e-mail support@syncapp.example for support";
        private static readonly string NotACopyableFile_JA = "コピー可能なファイルではありません";
        private static readonly string ProtectedFile_JA = "DRM ファイル ‐ コピーされません";
        private static readonly string SyncingMessageString_JA = "同期中 {0}";
        private static readonly string FinishedSyncingMessageString_JA = "同期完了 {0}";
        private static readonly string Success_JA = "成功";
        private static readonly string SongNotFoundInITunes_JA = "iTunes に曲が見つかりません";
        private static readonly string NotOnHardDrive_JA = "ハード・ドライブにはありません";
        /// <summary>
        /// EXEInvalid_JA is only the failure sentence, with no support line.
        /// </summary>
        private static readonly string EXEInvalid_JA = "iSyncr ライセンス認証に失敗しました！";
        private static readonly string RemoveMusicNotInThese_JA = "このリストにない音楽を移動";
        private static readonly string TurnOffWiFi_JA = "WiFiを切る";
        /// <summary>
        /// The percent sign stays outside the braces, so 42.5 gives "42.50%" followed by the
        /// Japanese words, with no scaling.
        /// </summary>
        private static readonly string PercentComplete_JA = "{0:0.00}%パーセントの完全な";
        private static readonly string AdvancedSyncOptions_JA = "アドバンスト同期の設定";
        private static readonly string SyncOnlyChecked_JA = "同期選択済みの曲";
        private static readonly string Retrying_JA = "再試行...";
        private static readonly string iTunesIsClueless_JA = "無効なファイル・パス";
        private static readonly string NoBookmarkInformation_JA = "ブックマーク情報がありません";
        private static readonly string NoPlaylistInformation_JA = "閲覧可能なプレイリスト情報がありません";
        private static readonly string NoPlaylist_JA = "プレイリストが選択されていません。";
        private static readonly string SyncPlaylistsString_JA = "プレイリスト情報のシンク中";
        private static readonly string FinishedPlaylistsString_JA = "プレイリスト情報のシンク終了";
        private static readonly string SyncingBookmarksString_JA = "ブックマーク情報をシンク中";
        private static readonly string FinishedBookmarksString_JA = "ブックマーク情報のシンク終了";
        private static readonly string iTunesLP_JA = "iTunes LP - コピーされていません";
        /// <summary>
        /// OutOfRoom_JA is a single line with no \r\n. A caller splitting on \r\n gets one part
        /// here, against two for the English text.
        /// </summary>
        private static readonly string OutOfRoom_JA = "メモリ満杯、コピー中止";
        private static readonly string DeleteingFiles_JA = "古い楽曲を削除...";
        private static readonly string EmptyPlaylist_JA = "このリストは空です。";
        private static readonly string LongOperation_JA = "動作に長時間を要しています。\r\n少し待っても何も起こらないようなら、お使いのコンピュータとデバイスを再起動し、数分後に再試行してください。";
        /// <summary>
        /// LicenseFileMissing_JA lists three numbered steps inline on one line, not on separate
        /// \r\n lines.
        /// </summary>
        private static readonly string LicenseFileMissing_JA = "iSyncrライセンスのファイルが見つかりません！次のことを試してください。1.)「マイコンピューター」内のリムーバルドライブ(F、G、Hなど)からiSyncrへアクセスしているか確認してください。2.) iSyncrをデバイス上で稼働させ、新しいライセンスを作成するためにインストールボタンを押してください。3.) http://goo.gl/49lQIで最新の情報をチェックしてください。";
        private static readonly string LicenseFileInvalid_JA = "iSyncrライセンスのファイルが無効です！次のことを試してください。1.) iSyncrをデバイス上で稼働させ、新しいライセンスを作成するためにインストールボタンを押してください。2.) Windowsの日付と時間がアンドロイドデバイスとあっているかチェックしてください。";
        private static readonly string NoPlaylistsFromITunes_JA = "iTunes は、プレイリストがないことを iSyncr に報告しています。";
        private static readonly string XMLLoadError_JA = "iSyncr デスクトップは、このタブで何も見つけることができませんでした。iTunes XML共有がオフになっている場合、このチュートリアルではオンにしてください。\n\nhttp://www.syncapp.example/iSyncr/Troubleshooting/Tabs-not-displayed";
        private static readonly string Playlists_JA = "プレイリスト";
        private static readonly string Artists_JA = "アーティスト";
        private static readonly string Albums_JA = "アルバム";
        private static readonly string Genres_JA = "ジャンル";
        private static readonly string Podcasts_JA = "ポッドキャスト";
        private static readonly string ChooseSyncDrive_JA = "iSyncr - 同期ドライブを選択してください";
        private static readonly string Oldest_JA = "一番古い曲";
        private static readonly string Newest_JA = "最新の曲";
        private static readonly string Episodes_JA = "エピソード";
        private static readonly string Unplayed_JA = "未再生";
        private static readonly string PerPodcast_JA = "ポッドキャスト毎に";
        private static readonly string ISyncrVersion_JA = "iSyncr バージョン {0}";
        private static readonly string Copyright_JA = "著作権（C）2021 Example Software LLC";
        private static readonly string AppleRights_JA = "iTunes は Apple Inc. の登録商標であり、米国およびその他の国で登録されています";
        private static readonly string WhereDevice_JA = "どこUSBデバイスがですか？";
        private static readonly string DuplicateDetectTitle_JA = "複数の同一ファイルを検知";
        private static readonly string DuplicateDetectMessage_JA = "私たちはもしこの同期を続けた場合複数の同一ファイルが作成されるかもしれないことを検知しました。";
        private static readonly string SyncAnyway_JA = "それでも同期";
        private static readonly string MoreInfo_JA = "詳細情報";
        private static readonly string DoNotShowAgain_JA = "今後メッセージが現れないようにする";
        private static readonly string Settings_JA = "設定";
        private static readonly string SyncStatus_JA = "同期ステータス：";
        private static readonly string SyncStatusFilesAdded_JA = "{0} ファイルが追加されました";
        private static readonly string SyncStatusAlreadyOnDevice_JA = "{0} ファイルは既にデバイス上にあります";
        private static readonly string SyncStatusDeleted_JA = "{0} ファイルおよびフォルダが消去されました";
        private static readonly string SyncStatusErrord_JA = "{0} ファイルにエラーがありました";
        private static readonly string SyncStatusDRM_JA = "{0} ファイルにコピーガードがかかっています";
        private static readonly string SyncStatusAudible_JA = "{0} ファイルは audible.com からのものです";
        private static readonly string SyncStatusiTunesLP_JA = "{0} ファイルは iTunes LP です";
        private static readonly string SyncStatusiCloud_JA = "{0} ファイルは iCloud にあります";
        private static readonly string SyncStatusMissing_JA = "{0} ファイルがありません";
        private static readonly string SyncStatusURL_JA = "{0} ファイルは URL です";
        private static readonly string SyncStatusCopyFailed_JA = "{0} ファイルはコピーできませんでした";
        private static readonly string SyncStatusMoreErrorInformation_JA = "エラーについての詳細情報は www.syncapp.example/iSyncr/USB-Sync-Errors を御覧ください";
        private static readonly string SyncStatusErrors_JA = "エラー：";
        private static readonly string NotCopyingiCloud_JA = "iCloud - コピーできません";
        private static readonly string NotCopyingURL_JA = "URL - コピーできません";
        /// <summary>
        /// SelectAll_JA closes the Japanese block in the same position as SelectAll.
        /// </summary>
        private static readonly string SelectAll_JA = "すべて選択";
        /// <summary>
        /// The Korean block has the _KO suffix and keeps the English order. Uploading_KO puts {0}
        /// first, followed by the verb and a spaced ellipsis.
        /// </summary>
        private static readonly string Uploading_KO = "{0} 업로드하는 중 ...";
        /// <summary>
        /// LoadingiTunesFailed_KO keeps the full English paragraph layout, with \r\n breaks and \"
        /// around the Control Panel entries.
        /// </summary>
        private static readonly string LoadingiTunesFailed_KO = "아이튠즈가 로드하는데 실패했습니다.\r\n아이튠즈가 설치되어 있습니까? 설치되어 있다면 아이튠즈가 제대로 설치되어 있지 않을 수 있습니다.\r\n\r\nWindows의 제어판으로 가십시오. 그런 다음에 \"프로그램 추가/삭제\" 또는 \"프로그램 및 기능\"을 여십시오. 여기서 아이튠즈를 복구하면 됩니다.\r\n\r\n일단 아이튠즈가 자동 복구되면 iSyncr를 다시 시작하십시오.\r\n\r\n그래도 문제가 해결되지 않으면 http://goo.gl/0sV58에서 확인하십시오\r\n\r\n문제를 해결할 수 없으면, support@syncapp.example으로 이메일을 보내주십시오";
        private static readonly string Working_KO = "작동중...";
        private static readonly string Done_KO = "완료";
        private static readonly string Initializing_KO = "초기화 중....";
        private static readonly string SyncingWith_KO = "{0}와(과) 둥기화 중입니다.";
        /// <summary>
        /// FreeSpace_KO uses the same 0.00 format directly before GB, so 12 gives "12.00GB"
        /// followed by the Korean word.
        /// </summary>
        private static readonly string FreeSpace_KO = "{0:0.00}GB 무료";
        private static readonly string Sync_KO = "동기화";
        private static readonly string Exit_KO = "나가기";
        private static readonly string Options_KO = "옵션";
        private static readonly string StorageCapacity_KO = "저장 용량";
        private static readonly string UploadPathLabel_KO = "경로 업로드:";
        private static readonly string UploadPlaylistName_KO = "재생목록 이름 업로드:";
        private static readonly string MP3FolderNameLabel_KO = "MP3 폴더 이름:";
        private static readonly string DeleteAfterUpload_KO = "업로드 후 동영상 삭제";
        private static readonly string UploadMP3s_KO = "아마존 MP3를 업로드";
        private static readonly string ReverseSyncOptions_KO = "역동기화 옵션";
        private static readonly string RememberSelected_KO = "선택된 재생목록 기억";
        private static readonly string SynciTunesAlbumArt_KO = "아이튠즈 앨범 아트 동기화";
        private static readonly string SyncOptions_KO = "동기화 옵션";
        private static readonly string ChangingFolderWarning_KO = "경고: 폴더를 sync(동기화)로 변경하면 종복될 수 있으며 사용자가 이를 수동으로 삭제해야 합니다.";
        private static readonly string FolderNameLabel_KO = "폴더 이름";
        private static readonly string UsingTheLatestVersion_KO = "이용 가능한 업데이트가 없습니다.";
        private static readonly string UpdateAvailableButton_KO = "업데이트 사용가능";
        private static readonly string NewVersionClickToUpdate_KO = "새 버전이 있습니다. 클릭하여 업데이트 하십시오";
        private static readonly string NewVersionAvailable_KO = "{0} 버전 사용 가능\r\n변경 로그";
        private static readonly string FetchingLatestVersion_KO = "새 버전을 가져오는 중입니다....";
        private static readonly string Update_KO = "업데이트";
        private static readonly string Downloading_KO = "다운로드 중...";
        private static readonly string EnableNotifications_KO = "시스템 트레이에서 알림 활성화";
        private static readonly string CurrentTransferStatus_KO = "현재 전송:";
        private static readonly string APIVersion_KO = "API 버전:";
        private static readonly string LibraryNameLabel_KO = "라이브러리 이름:";
        private static readonly string HostnameLabel_KO = "호스트이름:";
        private static readonly string IPAddressLabel_KO = "IP 주소:";
        private static readonly string EnableServerLogging_KO = "서버 로깅 활성화";
        private static readonly string AmazonPlaylistLabel_KO = "아마존 재생목록:";
        private static readonly string VideoPathLabel_KO = "동영상 경로:";
        private static readonly string PhotoPathLabel_KO = "사진 경로:";
        private static readonly string AmazonPathLabel_KO = "아마존 MP3 경로:";
        private static readonly string PasswordLabel_KO = "새로운 암호:";
        private static readonly string PortLabel_KO = "포트:";
        private static readonly string SaveButton_KO = "저장";
        private static readonly string CancelButton_KO = "취소";
        private static readonly string GetSoftwareButton_KO = "Android 3.0 지원은 Windows 미디어 플레이어가 있어야 합니다";
        private static readonly string AutoSync_KO = "자동 동기화";
        private static readonly string AutoLaunch_KO = "자동 시작";
        private static readonly string HelpMenuHeader_KO = "도움말";
        private static readonly string CheckForUpdate_KO = "업데이트 확인";
        private static readonly string FAQ_KO = "자주 묻는 질문";
        private static readonly string Tutorials_KO = "사용 설명서";
        private static readonly string AboutiSyncr_KO = "정보";
        private static readonly string USBSettingsHeader_KO = "USB 설정";
        private static readonly string WiFiSettingsHeader_KO = "WiFi 설정";
        private static readonly string ServerInformationHeader_KO = "서버 정보";
        private static readonly string iSyncrSettingsDialogHeader_KO = "iSyncr 설정";
        private static readonly string UpdatePlaylist_KO = "{0} 업데이트 중...";
        private static readonly string FailedToUpdatePlaylist_KO = "기기가 재생 목록을 업데이트하지 못했습니다";
        private static readonly string FailedAndReturn_KO = "실패";
        private static readonly string LiteRestrictions_KO = "iSyncr 체험판을 사용하시면 목록당 최대 100곡까지 복사할 수 있습니다.";
        private static readonly string NoPlaylistsSelected_KO = "선택된 목록이 없습니다. 다음에는 목록을 하나 선택하십시오";
        private static readonly string FinishedSync_KO = "동기화 완료";
        private static readonly string DeletedString_KO = "{0} 삭제됨";
        private static readonly string AudibleSkipping_KO = "Audible.com 파일 - 건너뛰기";
        private static readonly string NoPlayInformation_KO = "재생 정보가 없습니다.";
        private static readonly string NoRatingInformation_KO = "등급 정보가 없습니다.";
        private static readonly string ScanningiTunes_KO = "아이튠즈 스캔...";
        /// <summary>
        /// SendingText_KO and RecievingText_KO put the three-slot group first and the verb last.
        /// </summary>
        private static readonly string SendingText_KO = "{0} - {1} ({2}) 전송 중";
        private static readonly string RecievingText_KO = "{0} - {1} ({2}) 수신 중";
        private static readonly string RecievingShortText_KO = "{0} 수신 중";
        private static readonly string ErrorOpeningiTunesNotification_KO = "iTunes 오류. iTunes가 실행되고 있어야 하며 열려있는 대화상자가 없도록 하십시오. 오류 코드: {0}";
        private static readonly string PlaycountFailed_KO = "iTunes 라이브러리에 한 개 이상의 곡에 대한 재생 횟수을 업데이트할 수 없었습니다. 이 곡들은 읽기 전용일 가능성이 큽니다. 귀하의 파일 사용 권한을 확인하십시오.";
        private static readonly string RatingsFailed_KO = "iTunes 라이브러리에 한 개 이상의 곡에 대한 등급을 업데이트할 수 없었습니다. 이 곡들은 읽기 전용일 가능성이 큽니다. 귀하의 파일 사용 권한을 확인하십시오.";
        private static readonly string RunningInTray_KO = "iSyncr가 사용자 시스템 트레이에서 실행 중입니다.";
        private static readonly string NoIPDetected_KO = "오류: 유효한 IP 주소가 발견되지 않습니다.";
        private static readonly string LoadingiTunes_KO = "아이튠즈 로드...";
        private static readonly string SyncingPlaycountString_KO = "재생횟수 정보 동기화 중";
        private static readonly string FinishedPlaycountString_KO = "재생횟수 동기화 완료";
        private static readonly string SyncingRatingsString_KO = "점수 동기화 중";
        private static readonly string FinishedRatingsString_KO = "등급 정보 동기화 완료";
        private static readonly string SyncingAmazongString_KO = "안드로이드로부터의 곡 역동기화";
        private static readonly string FinishedAmazonSyncString_KO = "안드로이드로부터의 곡 역동기화 완료";
        private static readonly string BeingFileCopyString_KO = "파일 복사 시작 중.....";
        private static readonly string WeAreDoneHere_KO = "동기화 완료";
        /// <summary>
        /// Copying_KO keeps the \" escapes around {0}, as in the English, with the verb after the
        /// quoted name.
        /// </summary>
        private static readonly string Copying_KO = "\"{0}\" 복사 중...";
        private static readonly string DoneAndReturn_KO = "완료";
        private static readonly string UnknownError_KO = "알 수 없는 심각한 오류가 발견되었습니다. 나중에 다시 시도하고 support@syncapp.example으로 이메일을 보내 지원을 받으십시오:";
        /// <summary>
        /// NotOn_KO and UnknownError_KO differ in wording, while the English pair is identical.
        /// </summary>
        private static readonly string NotOn_KO = "알 수 없는 치명적인 오류. 다시 시도하고 Try again and e-mail support@syncapp.example으로 이메일을 보내 지원을 받으십시오";
        private static readonly string NotACopyableFile_KO = "복사 가능한 파일이 아님";
        private static readonly string ProtectedFile_KO = "DRM 파일 - 복사하지 않음";
        private static readonly string SyncingMessageString_KO = "{0} 동기화 중";
        private static readonly string FinishedSyncingMessageString_KO = "{0} 동기화 완료됨";
        private static readonly string Success_KO = "성공";
        private static readonly string SongNotFoundInITunes_KO = "iTunes에서 곡을 찾을 수 없음.";
        private static readonly string NotOnHardDrive_KO = "하드 드라이브에 없음";
        private static readonly string EXEInvalid_KO = "iSyncr 라이센스 인증 실패! support@syncapp.example으로 이메일을 보내 지원을 요청하십시오.";
        private static readonly string RemoveMusicNotInThese_KO = "목록에 없는 음악 제거";
        private static readonly string TurnOffWiFi_KO = "WiFi 끄기";
        /// <summary>
        /// PercentComplete_KO keeps the literal percent after the braces, so 42.5 gives "42.50%"
        /// followed by the Korean word.
        /// </summary>
        private static readonly string PercentComplete_KO = "{0:0.00}% 완료";
        private static readonly string AdvancedSyncOptions_KO = "고급 동기화 옵션";
        private static readonly string SyncOnlyChecked_KO = "선택한 곡만 동기화";
        private static readonly string Retrying_KO = "재시도 하는 중...";
        private static readonly string iTunesIsClueless_KO = "iTunes 파일 경로가 없습니다";
        private static readonly string NoBookmarkInformation_KO = "북마크 정보가 없습니다";
        private static readonly string NoPlaylistInformation_KO = "재생 목록 정보가 없습니다";
        private static readonly string NoPlaylist_KO = "선택한 재생 목록이 없습니다";
        private static readonly string SyncPlaylistsString_KO = "재생목록 정보 동기화 중";
        private static readonly string FinishedPlaylistsString_KO = "재생목록 정보 동기화 완료";
        private static readonly string SyncingBookmarksString_KO = "북마크 정보 동기화 중";
        private static readonly string FinishedBookmarksString_KO = "북마크 정보 동기화 완료";
        private static readonly string iTunesLP_KO = "iTunes LP - 복사하지 않음";
        /// <summary>
        /// OutOfRoom_KO uses \r\n followed by an extra \n, which is three control characters
        /// between the two parts, where the English has two.
        /// </summary>
        private static readonly string OutOfRoom_KO = "SD 카드 용량이 가득 참\r\n\nSD Card 가득 참. 중단하는 중....";
        private static readonly string DeleteingFiles_KO = "오래된 곡 제거 중...";
        private static readonly string EmptyPlaylist_KO = "이 목록은 비어 있습니다.";
        /// <summary>
        /// LongOperation_KO has four \r\n-separated lines, as in the German and Portuguese blocks.
        /// </summary>
        private static readonly string LongOperation_KO = "모든 작업은 많은 시간이 걸립니다\r\n* 곧 아무 일도 일어나지 않으면, 컴퓨터와 장치를 재부팅하십시오. 잠시 기다린 후 다시 시도하십시오.\r\n그래도 문제가 해결되지 않으면 http://goo.gl/NwkeHE에서 확인해 보십시오.\r\n이 문제에 대한 지원은 이전처럼 support@syncapp.example으로 이메일을 보내십시오.";
        private static readonly string LicenseFileMissing_KO = "iSyncr 라이센스 파일이 없습니다!\r\n해결하려면 다음을 시도해보십시오\r\n1.) 장치 연결을 끊습니다, 그런 다음 iSyncr을 실행한 후 \"설치(Installation)\" 버튼을 눌러 신규 라이센스 파일을 생성합니다.\r\n2.) support@syncapp.example으로 이메일을 보내 지원을 요청합니다";
        private static readonly string LicenseFileInvalid_KO = "iSyncr 라이센스 파일이 유효하지 않습니다! 해결을 위해 다음을 시도하십시오\r\n1.) 사용자 장치의 'syncr' 폴더에 저장된 라이센스 파일을 삭제합니다. 그런 다음에 기기 연결을 끊고 기기에서 iSyncr를 실행한 후 \"설치(Installation)\" 버튼을 눌러 신규 라이센스 파일을 생성합니다\r\n2.) Windows 날짜와 시간이 사용자 안드로이드 기기와 일치하는지 확인합니다\r\n3.) support@syncapp.example으로 이메일을 보내 지원을 요청합니다";
        private static readonly string NoPlaylistsFromITunes_KO = "iTunes가 사용자의 재생 목록이 없다고 합니다.\r\n\r\n문제를 해결하려면 다음을 시도해 보십시오\r\n1.) 컴퓨터를 재부팅 합니다\r\n2.) iTunes.exe /regserver를 관리자로 실행하거나, iTunes 설치를 제거한 후 다시 설치합니다.\r\n\r\n그래도 문제가 해결되지 않으면 support@syncapp.example으로 이메일을 보냅니다.";
        private static readonly string XMLLoadError_KO = "iSyncr Desktop이 이 탭에 대해서 아무것도 찾지 못했습니다. iTunes XML 공유 옵션이 꺼져있는 경우, 이 튜토리얼을 켭니다.\n\nhttp://www.syncapp.example/iSyncr/Troubleshooting/Tabs-not-displayed";
        private static readonly string Playlists_KO = "재생 목록";
        private static readonly string Artists_KO = "아티스트";
        private static readonly string Albums_KO = "앨범";
        private static readonly string Genres_KO = "장르";
        private static readonly string Podcasts_KO = "팟캐스트";
        private static readonly string ChooseSyncDrive_KO = "iSyncr - 드라이브 동기화를 선택하십시오";
        private static readonly string Oldest_KO = "가장 오래된";
        private static readonly string Newest_KO = "가장 최신";
        private static readonly string Episodes_KO = "에피소드";
        private static readonly string Unplayed_KO = "재생되지 않은 곡";
        private static readonly string PerPodcast_KO = "팟캐스터당";
        private static readonly string ISyncrVersion_KO = "iSyncr 버젼 {0}";
        private static readonly string Copyright_KO = "Copyright (C) 2021 Example Software LLC";
        private static readonly string AppleRights_KO = "iTunes는 미국과 다른 국가에 등록된 Apple Inc.의 상표입니다.";
        private static readonly string WhereDevice_KO = "어디에 내 USB 장치가있어?";
        private static readonly string DuplicateDetectTitle_KO = "중복이 감지되었습니다";
        private static readonly string DuplicateDetectMessage_KO = "이 동기화를 계속할 경우 생성되는 중복된 파일들을 감지하였습니다.";
        private static readonly string SyncAnyway_KO = "방법에 구애받지 않는 동기화";
        private static readonly string MoreInfo_KO = "추가 정보";
        private static readonly string DoNotShowAgain_KO = "메시지를 다시 표시하지 않습니다";
        private static readonly string Settings_KO = "설정";
        private static readonly string SyncStatus_KO = "동기화 상태:";
        private static readonly string SyncStatusFilesAdded_KO = "{0} 파일이 추가되었습니다";
        private static readonly string SyncStatusAlreadyOnDevice_KO = "{0} 파일이 디바이스에 이미 존재합니다";
        private static readonly string SyncStatusDeleted_KO = "{0} 파일/폴더가 삭제되었습니다";
        private static readonly string SyncStatusErrord_KO = "{0} 파일에 오류가 있습니다";
        private static readonly string SyncStatusDRM_KO = "{0} 파일이 복사 방지가 있습니다";
        private static readonly string SyncStatusAudible_KO = "{0} 파일은 audible.com에서 왔습니다";
        private static readonly string SyncStatusiTunesLP_KO = "{0} 파일은 iTunes LP 입니다";
        private static readonly string SyncStatusiCloud_KO = "{0} 파일은 iCloud에 있습니다";
        private static readonly string SyncStatusMissing_KO = "{0} 파일이 유실되었습니다";
        private static readonly string SyncStatusURL_KO = "{0} 파일은 URLs 입니다";
        private static readonly string SyncStatusCopyFailed_KO = "{0} 파일 복사에 실패했습니다";
        private static readonly string SyncStatusMoreErrorInformation_KO = "보다 자세한 오류 정보를 원하시면 www.syncapp.example/iSyncr/USB-Sync-Errors를 참고하십시오.";
        private static readonly string SyncStatusErrors_KO = "오류:";
        private static readonly string NotCopyingiCloud_KO = "iCloud – 복사되지 않습니다";
        private static readonly string NotCopyingURL_KO = "URL - 복사되지 않습니다";
        /// <summary>
        /// SelectAll_KO closes the Korean block.
        /// </summary>
        private static readonly string SelectAll_KO = "전체 선택";
        /// <summary>
        /// The Portuguese block has the _PT suffix. Uploading_PT mirrors the English spacing, with
        /// a space before the dots.
        /// </summary>
        private static readonly string Uploading_PT = "Carregando {0} ...";
        /// <summary>
        /// LoadingiTunesFailed_PT keeps the English layout. Before its last paragraph, three \r\n
        /// pairs leave two blank lines instead of one.
        /// </summary>
        private static readonly string LoadingiTunesFailed_PT = "iTunes falhou ao carregar\r\nO iTunes está instalado? Se estiver, talvez a instalação do iTunes não tenha sido concluída.\r\n\r\nVamos ao seu painel de controle no Windows. Agora abra qualquer um \"Adicionar/Remover Programas\" ou \"Programas e Recursos\". Quando estiver lá, tudo o que você precisa fazer é reparar o iTunes.\r\n\r\nEnquanto o iTunes se corrige, tente iniciar o iSyncr novamente.\r\n\r\nSe isto não resolver o problema, acesse http://goo.gl/0sV58\r\n\r\n\r\nSe isto não resolver o problema, por favor envie-nos um e-mail support@syncapp.example";
        private static readonly string Working_PT = "Trabalhando...";
        private static readonly string Done_PT = "Feito";
        private static readonly string Initializing_PT = "Iniciando...";
        private static readonly string SyncingWith_PT = "Sincronizando com {0}";
        /// <summary>
        /// FreeSpace_PT uses the same 0.00 format, so 0.5 gives "0.50GB Livres" under an English
        /// culture.
        /// </summary>
        private static readonly string FreeSpace_PT = "{0:0.00}GB Livres";
        private static readonly string Sync_PT = "Sincronizar";
        private static readonly string Exit_PT = "Sair";
        private static readonly string Options_PT = "Opções";
        private static readonly string StorageCapacity_PT = "Capacidade de Armazenamento";
        private static readonly string UploadPathLabel_PT = "Carregar O Caminho:";
        private static readonly string UploadPlaylistName_PT = "Carregar Nome Da Lista De Reprodução:";
        private static readonly string MP3FolderNameLabel_PT = "Nome Da Pasta MP3:";
        private static readonly string DeleteAfterUpload_PT = "Excluir Após O Carregamento";
        private static readonly string UploadMP3s_PT = "Carregar MP3s";
        private static readonly string ReverseSyncOptions_PT = "Opções de Sincronização Reversa";
        private static readonly string RememberSelected_PT = "Lembrar As Listas De Reprodução Selecionadas";
        private static readonly string SynciTunesAlbumArt_PT = "Sincronizar A Arte Dos Álbuns Do iTunes";
        private static readonly string SyncOptions_PT = "Opções De Sincronização";
        private static readonly string ChangingFolderWarning_PT = "Aviso: Alterar o arquivo para sincronizar para pode trazer duplicações das quais você deverá remover manualmente.";
        private static readonly string FolderNameLabel_PT = "Nome Da Pasta:";
        private static readonly string UsingTheLatestVersion_PT = "Nenhuma atualização disponível";
        private static readonly string UpdateAvailableButton_PT = "Atualização Disponível";
        private static readonly string NewVersionClickToUpdate_PT = "Nova versão disponível, clique em atualizar";
        private static readonly string NewVersionAvailable_PT = "Versão {0} disponível\r\nAlterações";
        private static readonly string FetchingLatestVersion_PT = "Buscando nova versão...";
        private static readonly string Update_PT = "Atualizar";
        private static readonly string Downloading_PT = "Baixando...";
        private static readonly string EnableNotifications_PT = "Ativar Notificações na Bandeja do Sistema";
        private static readonly string CurrentTransferStatus_PT = "Transferência Atual:";
        private static readonly string APIVersion_PT = "Versão API";
        private static readonly string LibraryNameLabel_PT = "Nome da Biblioteca:";
        private static readonly string HostnameLabel_PT = "Nome do Host:";
        private static readonly string IPAddressLabel_PT = "Endereço de IP:";
        private static readonly string EnableServerLogging_PT = "Habilitar Log do Servidor";
        private static readonly string AmazonPlaylistLabel_PT = "Listas De Reprodução Do Amazon:";
        private static readonly string VideoPathLabel_PT = "Caminho Do Vídeo:";
        private static readonly string PhotoPathLabel_PT = "Caminho da Foto:";
        private static readonly string AmazonPathLabel_PT = "Caminho Para Amazon MP3:";
        private static readonly string PasswordLabel_PT = "Nova Senha:";
        private static readonly string PortLabel_PT = "Porta:";
        private static readonly string SaveButton_PT = "Salvar";
        private static readonly string CancelButton_PT = "Cancelar";
        private static readonly string GetSoftwareButton_PT = "Android 3.0 Necessita De Suporte Do Windows Media Player";
        private static readonly string AutoSync_PT = "Sincronização Automática";
        private static readonly string AutoLaunch_PT = "Iniciação Automática";
        private static readonly string HelpMenuHeader_PT = "Ajuda";
        private static readonly string CheckForUpdate_PT = "Verificar Atualização";
        private static readonly string FAQ_PT = "FAQ";
        private static readonly string Tutorials_PT = "Tutoriais";
        private static readonly string AboutiSyncr_PT = "Sobre";
        private static readonly string USBSettingsHeader_PT = "Configurações USB";
        private static readonly string WiFiSettingsHeader_PT = "Configurações WiFi";
        private static readonly string ServerInformationHeader_PT = "Informações do Servidor";
        private static readonly string iSyncrSettingsDialogHeader_PT = "Configurações do iSyncr";
        private static readonly string UpdatePlaylist_PT = "Atualizando {0}...";
        private static readonly string FailedToUpdatePlaylist_PT = "O dispositivo falhou ao atualizar lista de reprodução";
        private static readonly string FailedAndReturn_PT = "Falhou";
        /// <summary>
        /// The figure 100 in LiteRestrictions_PT is literal text.
        /// </summary>
        private static readonly string LiteRestrictions_PT = "Um máximo de 100 músicas são copiadas quando usando iSyncr de teste";
        private static readonly string NoPlaylistsSelected_PT = "Nenhuma Lista Selecionada. Por Favor Selecione Uma Lista Da Próxima Vez";
        private static readonly string FinishedSync_PT = "Sincronização Finalizada";
        private static readonly string DeletedString_PT = "Excluído {0}";
        private static readonly string AudibleSkipping_PT = "Arquivo Audible.com - Pular";
        private static readonly string NoPlayInformation_PT = "Nenhuma informação a respeito da reprodução disponível";
        private static readonly string NoRatingInformation_PT = "Nenhuma informação a respeito das classificações disponível";
        private static readonly string ScanningiTunes_PT = "Escaneando iTunes...";
        /// <summary>
        /// SendingText_PT and RecievingText_PT keep the three slots in English order.
        /// </summary>
        private static readonly string SendingText_PT = "Enviando {0} - {1} ({2})";
        private static readonly string RecievingText_PT = "Recebendo {0} - {1} ({2})";
        private static readonly string RecievingShortText_PT = "Recebendo {0}";
        private static readonly string ErrorOpeningiTunesNotification_PT = "Erro no iTunes. Por favor verifique se o iTunes está em execução e não possui nenhum diálogo aberto. Erro número: {0}";
        private static readonly string PlaycountFailed_PT = "Não pôde atualizar o número de reproduções de uma ou mais músicas da biblioteca de seu iTunes. Provavelmente essas músicas são apenas de leitura; por favor verifique as permissões dos arquivos.";
        private static readonly string RatingsFailed_PT = "Não pode atualizar as classficações de uma ou mais músicas da biblioteca de seu iTunes. Provavelmente essas músicas são apenas de leitura; por favor verifique as permissões dos arquivos.";
        private static readonly string RunningInTray_PT = "O iSyncr está sendo executado na bandeja de seu sistema.";
        private static readonly string NoIPDetected_PT = "Erro: Nenhum endereço de IP válido detectado.";
        private static readonly string LoadingiTunes_PT = "Carregando iTunes...";
        private static readonly string SyncingPlaycountString_PT = "Sincronizando Informações Do Número De Preproduções";
        private static readonly string FinishedPlaycountString_PT = "Sincronização Das Informações Do Número De Reproduções Finalizada";
        private static readonly string SyncingRatingsString_PT = "Sincronizando Informações Das Classificações";
        private static readonly string FinishedRatingsString_PT = "Sincronização Das Informações Das Classificações Finalizadas";
        private static readonly string SyncingAmazongString_PT = "Sincronização Reversa Das Músicas Do Android";
        private static readonly string FinishedAmazonSyncString_PT = "Sincronização Reversa Finalizadas Das Músicas Do Android";
        private static readonly string BeingFileCopyString_PT = "Iniciando Cópia De Arquivo...";
        private static readonly string WeAreDoneHere_PT = "Sincronização Finalizada";
        private static readonly string Copying_PT = "Copiando \"{0}\"...";
        private static readonly string DoneAndReturn_PT = "Feito";
        private static readonly string UnknownError_PT = "Erro Fatal Desconhecido Captado. Tente novamente e envie-nos um e-mail para suporte support@syncapp.example";
        private static readonly string NotOn_PT = "Erro Fatal Desconhecido Captado. Tente novamente e envie-nos um e-mail para suporte support@syncapp.example";
        private static readonly string NotACopyableFile_PT = "Nenhum arquivo copiável";
        private static readonly string ProtectedFile_PT = "Arquivo DRM - Não Copiar";
        private static readonly string SyncingMessageString_PT = "Sincronizando {0}";
        private static readonly string FinishedSyncingMessageString_PT = "Sincronização Finalizada {0}";
        private static readonly string Success_PT = "Êxito";
        private static readonly string SongNotFoundInITunes_PT = "Música Não Encontrada No iTunes";
        private static readonly string NotOnHardDrive_PT = "Não No Disco Rígido";
        private static readonly string EXEInvalid_PT = "A Licença De Validação Do iSyncr Falhou! Envie-nos um e-mails para suporte support@syncapp.example";
        private static readonly string RemoveMusicNotInThese_PT = "Remover Músicas Não Nestes Listadas";
        private static readonly string TurnOffWiFi_PT = "Desligar WiFi";
        /// <summary>
        /// The percent sign is literal after the slot, so 42.5 gives "42.50% Completo".
        /// </summary>
        private static readonly string PercentComplete_PT = "{0:0.00}% Completo";
        private static readonly string AdvancedSyncOptions_PT = "Opções De Sincronização Avançado";
        private static readonly string SyncOnlyChecked_PT = "Sincronizar Apenas Músicas Verificadas";
        private static readonly string Retrying_PT = "Tentando Novamente...";
        private static readonly string iTunesIsClueless_PT = "Caminho do arquivo do iTunes não existente";
        private static readonly string NoBookmarkInformation_PT = "Nenhuma informação do bookmark disponível";
        private static readonly string NoPlaylistInformation_PT = "Nenhuma informação da lista de reprodução disponível";
        private static readonly string NoPlaylist_PT = "Nenhuma Lista De Reprodução Selecionada";
        private static readonly string SyncPlaylistsString_PT = "Sincronizando Informações Das Listas De Reprodução";
        private static readonly string FinishedPlaylistsString_PT = "Sincronização Da Lista De Reprodução Finalizada";
        private static readonly string SyncingBookmarksString_PT = "Sincronizando Informações Do Bookmark";
        private static readonly string FinishedBookmarksString_PT = "Sincronização Das Informações Do Bookmark Finalizadas";
        private static readonly string iTunesLP_PT = "iTunes LP - Não Copiar";
        private static readonly string OutOfRoom_PT = "Cartão SD Cheio\r\nCartão SD Cheio, Abortando...";
        private static readonly string DeleteingFiles_PT = "Removendo Músicas Velhas...";
        private static readonly string EmptyPlaylist_PT = "A lista está vazia";
        private static readonly string LongOperation_PT = "Uma operação está tomando muito tempo\r\n*Se nada acontecer em breve, por favor reinicie o seu computador e o seu dispositivo, espere uns minutos e tente novamente.\r\nCaso esta opção não resolva o problema, visite http://goo.gl/NwkeHE\r\nComo sempre, você pode nos enviar um e-mail para te ajudarmos com este problema support@syncapp.example.";
        private static readonly string LicenseFileMissing_PT = "Arquivo de Licensa do iSyncr Perdido!\r\nTente as seguintes opções para resolver o problema\r\n1.) Desconecte o seu dispositivo, e então execute o iSyncr nele e aperte o botão \"Instalação\" para criar um novo arquivo de licensa\r\n2.) Envie-nos um e-mail para suporte support@syncapp.example";
        /// <summary>
        /// LicenseFileInvalid_PT keeps the three numbered steps on separate \r\n lines.
        /// </summary>
        private static readonly string LicenseFileInvalid_PT = "Arquivo De Licensa Do iSyncr Inválido! Tente as seguintes opções para resolver o problema\r\n1.) Exclua o arquivo de licensa armazenado no arquivo \"sincronizar\" do seu dispositivo, e então desconecte o seu dispositivo, execute o iSyncr e aperte o botão \"Instalação\" para criar um novo arquivo de licensa\r\n2.) Verifique se a data e a hora de seu Windows estão ajustadas com as do seu dispositivo Android\r\n3.) Envie-nos um e-mail para suporte support@syncapp.example";
        private static readonly string NoPlaylistsFromITunes_PT = "iTunes está relatando ao iSyncr que você não possui lista de reprodução\r\n\r\nTente as seguintes opções para corrigir\r\n1.) Reinicie o seu computador\r\n2.) Execute iTunes.exe /regserver como um administrador ou desinstale e reinstale o iTunes.\r\n\r\nSe estas oções não resolverem o problema, envie-nos um e-mail support@syncapp.example";
        /// <summary>
        /// XMLLoadError_PT ends with one extra \n after the address, which the other blocks do not
        /// have.
        /// </summary>
        private static readonly string XMLLoadError_PT = "O iSyncr Desktop não encontrou nada para esta aba. Se o compartilhamento XML do iTunes estiver desabilitado, veja como habilitar nesse tutorial.\n\nhttp://www.syncapp.example/iSyncr/Troubleshooting/Tabs-not-displayed\n";
        private static readonly string Playlists_PT = "Listas de Reprodução";
        private static readonly string Artists_PT = "Artistas";
        private static readonly string Albums_PT = "Álbuns";
        private static readonly string Genres_PT = "Gêneros";
        private static readonly string Podcasts_PT = "Podcasts";
        private static readonly string ChooseSyncDrive_PT = "iSyncr - Escolha Dive De Sincronização";
        private static readonly string Oldest_PT = "mais antigo";
        private static readonly string Newest_PT = "mais novo";
        private static readonly string Episodes_PT = "episódios";
        private static readonly string Unplayed_PT = "não reproduzido";
        private static readonly string PerPodcast_PT = "por podcast";
        /// <summary>
        /// ISyncrVersion_PT has slightly different product wording around {0}, but still takes the
        /// version as its only argument.
        /// </summary>
        private static readonly string ISyncrVersion_PT = "iSyncri Versão {0}";
        private static readonly string Copyright_PT = "Copyright (C) 2021 Example Software LLC";
        private static readonly string AppleRights_PT = "iTunes é uma marca registrada da Apple Inc., registrada nos Estados Unidos da América e em outros países";
        private static readonly string WhereDevice_PT = "Onde está o meu dispositivo USB?";
        private static readonly string DuplicateDetectTitle_PT = "Duplicados Detectados";
        private static readonly string DuplicateDetectMessage_PT = "Detectamos que arquivos duplicados podem ser criados se você continuar com esta sincronização.";
        private static readonly string SyncAnyway_PT = "Sincronizar Mesmo Assim";
        private static readonly string MoreInfo_PT = "Mais Informações";
        private static readonly string DoNotShowAgain_PT = "Não mostrar esta mensagem novamente";
        private static readonly string Settings_PT = "Configurações";
        private static readonly string SyncStatus_PT = "Estado da Sincronização:";
        private static readonly string SyncStatusFilesAdded_PT = "{0} arquivos adicionados";
        private static readonly string SyncStatusAlreadyOnDevice_PT = "{0} arquivos já no dispositivo";
        private static readonly string SyncStatusDeleted_PT = "{0} arquivos/pastas deletados";
        private static readonly string SyncStatusErrord_PT = "{0} arquivos tinham erros";
        private static readonly string SyncStatusDRM_PT = "{0} arquivos têm proteção contra cópia";
        private static readonly string SyncStatusAudible_PT = "{0} arquivos são de audible.com";
        private static readonly string SyncStatusiTunesLP_PT = "{0} arquivos são iTunes LP";
        private static readonly string SyncStatusiCloud_PT = "{0} arquivos estão no iCloud";
        private static readonly string SyncStatusMissing_PT = "{0} arquivos estão faltando";
        private static readonly string SyncStatusURL_PT = "{0} arquivos são URLs";
        private static readonly string SyncStatusCopyFailed_PT = "{0} arquivos tiveram falhas em sua cópia";
        private static readonly string SyncStatusMoreErrorInformation_PT = "Para maiores informações sobre os erros visite www.syncapp.example/iSyncr/USB-Sync-Errors";
        private static readonly string SyncStatusErrors_PT = "Erros:";
        private static readonly string NotCopyingiCloud_PT = "iCloud - Não está Copiando";
        private static readonly string NotCopyingURL_PT = "URL - Não está Copiando";
        /// <summary>
        /// SelectAll_PT closes the Portuguese block.
        /// </summary>
        private static readonly string SelectAll_PT = "Seleccionar todos";
        /// <summary>
        /// The Russian block has the _RU suffix and keeps the English order and slot shapes.
        /// Uploading_RU matches the English layout around {0}.
        /// </summary>
        private static readonly string Uploading_RU = "Загрузка {0} ...";
        /// <summary>
        /// LoadingiTunesFailed_RU keeps the paragraph layout and the \" escapes of the English
        /// version.
        /// </summary>
        private static readonly string LoadingiTunesFailed_RU = "Не удалось загрузить iTunes \r\nВы ыверены, что iTunes установлено? Если да, то возможно iTunes установлено не полностью.\r\n\r\nОткроем Панель Управления Windows. Далее откроем или \"Добавить/ Удалить Программы\" или \"Программы и Компоненты\". Теперь осталось только восстановить iTunes.\r\n\r\nПосле восстановления iTunes, попробуйте перезагрузить iSyncr .\r\n\r\nЕсли это не решило проблемы, почитайте руководство на сайте http://goo.gl/0sV58\r\n\r\nЕсли и это не решило проблемы пожалуйта обратитесь и тех. поддержку e-mail support@syncapp.example";
        private static readonly string Working_RU = "Обработка...";
        private static readonly string Done_RU = "Готово";
        private static readonly string Initializing_RU = "Инициализация ...";
        private static readonly string SyncingWith_RU = "Синхронизация с {0}";
        /// <summary>
        /// The slot sits mid-sentence with a space before the unit: String.Format(FreeSpace_RU,
        /// 3.14159) gives the Russian word, then "3.14", a space and the unit, using "3,14" under a
        /// Russian culture.
        /// </summary>
        private static readonly string FreeSpace_RU = "Свободно {0:0.00} Гб";
        private static readonly string Sync_RU = "Синхронизировать";
        private static readonly string Exit_RU = "Выход";
        private static readonly string Options_RU = "Параметры";
        private static readonly string StorageCapacity_RU = "Объём памяти";
        private static readonly string UploadPathLabel_RU = "Путь для загрузки";
        private static readonly string UploadPlaylistName_RU = "Название плейлиста для загрузки:";
        private static readonly string MP3FolderNameLabel_RU = "Название папки с МР3:";
        private static readonly string DeleteAfterUpload_RU = "Удалить после загрузки";
        private static readonly string UploadMP3s_RU = "Загрузить MP3";
        private static readonly string ReverseSyncOptions_RU = "Настройки Реверсной Синхронизации";
        private static readonly string RememberSelected_RU = "Запомнить выбранные плейлисты";
        private static readonly string SynciTunesAlbumArt_RU = "Синхронизация Обложек Альбомов iTunes";
        private static readonly string SyncOptions_RU = "Настройки Синхронизации";
        private static readonly string ChangingFolderWarning_RU = "Внимание: Изменение папки синхронизации может привести к дубликатам, которые можно будет удалить вручную";
        private static readonly string FolderNameLabel_RU = "Название папки";
        private static readonly string UsingTheLatestVersion_RU = "Нет доступных обновлений";
        private static readonly string UpdateAvailableButton_RU = "Доступно обновление";
        private static readonly string NewVersionClickToUpdate_RU = "Доступна новая версия, нажмите для обновления";
        private static readonly string NewVersionAvailable_RU = "Доступна версия {0}\r\nИзменения";
        private static readonly string FetchingLatestVersion_RU = "Получение новой версии...";
        private static readonly string Update_RU = "Обновление";
        private static readonly string Downloading_RU = "Загрузка...";
        private static readonly string EnableNotifications_RU = "Включить Уведомления в Панели Задач";
        private static readonly string CurrentTransferStatus_RU = "Текущие Траснферы:";
        private static readonly string APIVersion_RU = "Версия API:";
        private static readonly string LibraryNameLabel_RU = "Название библиотеки:";
        private static readonly string HostnameLabel_RU = "Имя хоста:";
        private static readonly string IPAddressLabel_RU = "IP-адрес:";
        private static readonly string EnableServerLogging_RU = "Включить Протоколирование Сервера";
        private static readonly string AmazonPlaylistLabel_RU = "Плейлист Amazon:";
        private static readonly string VideoPathLabel_RU = "Путь для видео:";
        private static readonly string PhotoPathLabel_RU = "Путь для фото:";
        private static readonly string AmazonPathLabel_RU = "Маршрут МР3 Amazon:";
        private static readonly string PasswordLabel_RU = "Новый Пароль:";
        private static readonly string PortLabel_RU = "Порт:";
        private static readonly string SaveButton_RU = "Сохранить";
        private static readonly string CancelButton_RU = "Отмена";
        private static readonly string GetSoftwareButton_RU = "Андроид 3.0 требует Windows Media Player";
        private static readonly string AutoSync_RU = "Автоматическая синхронизация";
        private static readonly string AutoLaunch_RU = "Автозапуск";
        private static readonly string HelpMenuHeader_RU = "Справка";
        private static readonly string CheckForUpdate_RU = "Проверить Наличие Обновлений";
        private static readonly string FAQ_RU = "ЧаВо";
        private static readonly string Tutorials_RU = "Обучение";
        private static readonly string AboutiSyncr_RU = "О программе";
        private static readonly string USBSettingsHeader_RU = "Настройки USB";
        private static readonly string WiFiSettingsHeader_RU = "Настройки WiFi";
        private static readonly string ServerInformationHeader_RU = "Информация о Сервере";
        private static readonly string iSyncrSettingsDialogHeader_RU = "Настройки iSyncr";
        private static readonly string UpdatePlaylist_RU = "Обновление {0}...";
        private static readonly string FailedToUpdatePlaylist_RU = "Устройству не удалось обновить плейлист";
        private static readonly string FailedAndReturn_RU = "Ошибка";
        private static readonly string LiteRestrictions_RU = "Не более 100 треков на плейлист копируются при использовании демо версии iSyncr";
        private static readonly string NoPlaylistsSelected_RU = "Список не выбран. Пожалуйста в следующий раз выберите список";
        private static readonly string FinishedSync_RU = "Синхронизация Завершена";
        private static readonly string DeletedString_RU = "Удалено {0}";
        private static readonly string AudibleSkipping_RU = "Audible.com Фалй - Пропускается";
        private static readonly string NoPlayInformation_RU = "Нет доступной информации play";
        private static readonly string NoRatingInformation_RU = "Нет доступной информации рейтингов";
        private static readonly string ScanningiTunes_RU = "Сканирование iTunes...";
        /// <summary>
        /// SendingText_RU and RecievingText_RU keep the three slots in English order.
        /// </summary>
        private static readonly string SendingText_RU = "Отправка {0} - {1} ({2})";
        private static readonly string RecievingText_RU = "Получение {0} - {1} ({2})";
        private static readonly string RecievingShortText_RU = "Получение {0}";
        private static readonly string ErrorOpeningiTunesNotification_RU = "Ошибка iTunes. Пожалуйста убедитесь что iTunes работает и не имеет открытых диалоговых окон. Код ошибки: {0}";
        private static readonly string PlaycountFailed_RU = "Не удалось обновить счетчик воспроизведения одного или более треков в библиотеке iTunes. Вероятно разрешено только чтение файлов; пожалуйста проверьте права доступа к файлам.";
        private static readonly string RatingsFailed_RU = "Не удалось обновить рейтинг одного или более треков в библиотеке iTunes. Вероятно разрешено только чтение файлов; пожалуйста проверьте права доступа к файлам.";
        private static readonly string RunningInTray_RU = "iSyncr продолжает работать на панели задач.";
        private static readonly string NoIPDetected_RU = "Ошибка: допустимых адресов IP не обнаружено.";
        private static readonly string LoadingiTunes_RU = "Загрузка iTunes...";
        private static readonly string SyncingPlaycountString_RU = "Синхронизация количества воспроизведений";
        private static readonly string FinishedPlaycountString_RU = "Синхронизация количества воспроизведений завершена";
        private static readonly string SyncingRatingsString_RU = "Синхронизация информации о рейтингах";
        private static readonly string FinishedRatingsString_RU = "Синхронизация Информации Рейтингов Завершена";
        private static readonly string SyncingAmazongString_RU = "Реверсная Синхронизация Треков с Андроида";
        private static readonly string FinishedAmazonSyncString_RU = "Реверсная Синхронизация Треков с Андроида Завершена";
        private static readonly string BeingFileCopyString_RU = "Запускается Копирование Файлов...";
        private static readonly string WeAreDoneHere_RU = "Синхронизация Закончена";
        private static readonly string Copying_RU = "Копируется \"{0}\"...";
        private static readonly string DoneAndReturn_RU = "Готово";
        private static readonly string UnknownError_RU = "Обнаруженна Неизвестная Критическая Ошибка. Попробуйте повторить и обращайтесь за технической поддержкой по адресу support@syncapp.example";
        private static readonly string NotOn_RU = "Обнаруженна Неизвестная Критическая Ошибка. Попробуйте повторить и обращайтесь за технической поддержкой по адресу support@syncapp.example";
        private static readonly string NotACopyableFile_RU = "Некопируемый файл";
        private static readonly string ProtectedFile_RU = "DRM Файл - Не Копируется";
        private static readonly string SyncingMessageString_RU = "Синхронизация {0}";
        private static readonly string FinishedSyncingMessageString_RU = "Синхронизация Завершена {0}";
        private static readonly string Success_RU = "Успешно";
        private static readonly string SongNotFoundInITunes_RU = "Трек не найден в iTunes";
        private static readonly string NotOnHardDrive_RU = "Не на диске";
        private static readonly string EXEInvalid_RU = "Не удалось проверить лицензию iSyncr Lite! Адрес поддержки support@syncapp.example";
        private static readonly string RemoveMusicNotInThese_RU = "Удалить Треки Вне Данных Списков";
        private static readonly string TurnOffWiFi_RU = "Выключить WiFi";
        /// <summary>
        /// The percent sign is literal after the braces, so 42.5 gives "42.50%" followed by the
        /// Russian word.
        /// </summary>
        private static readonly string PercentComplete_RU = "{0:0.00}% Готово";
        private static readonly string AdvancedSyncOptions_RU = "Расширенные Настройки Синхронизации";
        private static readonly string SyncOnlyChecked_RU = "Синхронизировать только выделенные песни";
        private static readonly string Retrying_RU = "Повтор...";
        private static readonly string iTunesIsClueless_RU = "Маршрут файла iTunes не существует";
        private static readonly string NoBookmarkInformation_RU = "Нет доступной информации закладок";
        private static readonly string NoPlaylistInformation_RU = "Нет доступной информации плейлиста";
        private static readonly string NoPlaylist_RU = "Плейлист не выбран";
        private static readonly string SyncPlaylistsString_RU = "Синхронизации информации о плейлистах";
        private static readonly string FinishedPlaylistsString_RU = "Синхронизация информации плейлиста завершена";
        private static readonly string SyncingBookmarksString_RU = "Синхронизация информации в закладках";
        private static readonly string FinishedBookmarksString_RU = "Синхронизация информации закладок завершена";
        private static readonly string iTunesLP_RU = "iTunes LP - Не Копируется";
        /// <summary>
        /// OutOfRoom_RU keeps the two-line \r\n shape.
        /// </summary>
        private static readonly string OutOfRoom_RU = "Карта Памяти Переполнена\r\nКарта Памяти Переполнена, Отмена...";
        private static readonly string DeleteingFiles_RU = "Удаление Старых Треков...";
        private static readonly string EmptyPlaylist_RU = "Список Пуст";
        private static readonly string LongOperation_RU = "Операция заняла много времени\r\n* Если ничего не произойдет за короткий отрезок времени, пожалуйста перезагрузите ваш компьютер и ваше устройство, подождите несколько минут и попробуйте сначала.\r\nЕсли это не решит проблемы, посетите сайт http://goo.gl/NwkeHE\r\nКак всегда, вы можете обратиться за помощью по почте support@syncapp.example";
        private static readonly string LicenseFileMissing_RU = "Файл Лицензии iSyncr Не Найден!\r\nПопробуйте следующие шаги\r\n1.) Отсоедините ваше устройство, далее запустите на нем iSyncr и нажмите кнопку \"Установка\", таким образом создав новый файл лицензии\r\n2.) Напишите нам на support@syncapp.example";
        private static readonly string LicenseFileInvalid_RU = "Неверный файл лицензии iSyncr! Попробуйте следующие шаги\r\n1.) Удалите файл лицензии в папке 'syncr' на вашем устройстве, отсоедините устройство, запустите iSyncr на устройстве и нажмите кнопку \"Установка\" для создания нового файла лицензии \r\n2.) Убедитесь, что дата и время Windows соответствют тем, что на устройстве Андроид\r\n3.) Обращайтесь в поддержку support@syncapp.example";
        private static readonly string NoPlaylistsFromITunes_RU = "iTunes сообщает iSyncr что у вас нет плейлистов\r\n\r\nПопробуйте следующее, чтобы исправить\r\n1.) Перезагрузите ваш компьютер\r\n2.) запустите iTunes.exe /regserver с правами администратора или удаление и переустановку iTunes.\r\n\r\nЕлси это не решит проблему, напишите на почтовый адрес support@syncapp.example";
        private static readonly string XMLLoadError_RU = "Рабочий стол iSyncr ничего не нашел для этой вкладки. Если совместное использование iTunes XML отключено, включите его с помощью этого руководства.\n\nhttp://www.syncapp.example/iSyncr/Troubleshooting/Tabs-not-displayed";
        private static readonly string Playlists_RU = "Плейлисты";
        private static readonly string Artists_RU = "Исполнители";
        private static readonly string Albums_RU = "Альбомы";
        private static readonly string Genres_RU = "Жанры";
        private static readonly string Podcasts_RU = "Подкасты";
        private static readonly string ChooseSyncDrive_RU = "iSyncr - Выберите Диск Синхронизации";
        private static readonly string Oldest_RU = "самое старое";
        private static readonly string Newest_RU = "самое новое";
        private static readonly string Episodes_RU = "эпизоды";
        private static readonly string Unplayed_RU = "невоспроизведенные";
        private static readonly string PerPodcast_RU = "за подкаст";
        private static readonly string ISyncrVersion_RU = "Версия iSyncr {0}";
        private static readonly string Copyright_RU = "Copyright (C) 2021 Example Software LLC";
        private static readonly string AppleRights_RU = "ITunes является торговой маркой компании Apple Inc, зарегистрированной в США и других странах";
        private static readonly string WhereDevice_RU = "Где мое USB-устройство?";
        private static readonly string DuplicateDetectTitle_RU = "Обнаружены дубликаты";
        private static readonly string DuplicateDetectMessage_RU = "Мы обнаружили, что при продолжении данной синхронизации могут быть созданы дубликаты файлов.";
        private static readonly string SyncAnyway_RU = "синхронизировать все равно";
        private static readonly string MoreInfo_RU = "Подробнее";
        private static readonly string DoNotShowAgain_RU = "Не показывать это сообщение снова";
        private static readonly string Settings_RU = "Настройки";
        private static readonly string SyncStatus_RU = "Статус синхронизации:";
        /// <summary>
        /// The Russian counts keep {0} at the front with a fixed plural form, as in the English: 1
        /// and 12 both take the same following word.
        /// </summary>
        private static readonly string SyncStatusFilesAdded_RU = "{0} файлов добавлено";
        private static readonly string SyncStatusAlreadyOnDevice_RU = "{0} файлов уже в устройстве";
        private static readonly string SyncStatusDeleted_RU = "{0} файлов/папок удалено";
        private static readonly string SyncStatusErrord_RU = "{0} файлов с ошибками";
        private static readonly string SyncStatusDRM_RU = "{0} файлов защищено от копирования";
        private static readonly string SyncStatusAudible_RU = "{0} файлов с audible.com";
        private static readonly string SyncStatusiTunesLP_RU = "{0} файлов в iTunes LP";
        private static readonly string SyncStatusiCloud_RU = "{0} файлов в iCloud";
        private static readonly string SyncStatusMissing_RU = "{0} файлов отсутствуют";
        private static readonly string SyncStatusURL_RU = "{0} файлов являются ссылками";
        private static readonly string SyncStatusCopyFailed_RU = "{0} файлов не удалось копировать";
        private static readonly string SyncStatusMoreErrorInformation_RU = "Для более подробной информации об ошибках посетите www.syncapp.example/iSyncr/USB-Sync-Errors";
        private static readonly string SyncStatusErrors_RU = "Ошибки:";
        private static readonly string NotCopyingiCloud_RU = "iCloud - Не копируется";
        private static readonly string NotCopyingURL_RU = "Ссылка - Не копируется";
        /// <summary>
        /// SelectAll_RU is the last localized entry. Everything after it is a single untranslated,
        /// public constant.
        /// </summary>
        private static readonly string SelectAll_RU = "Выбрать все";

        /// <summary>
        /// LibraryTag and the Tag fields after it are public, so any class in the assembly or
        /// beyond can read them, and none has a per-language variant. Every Tag value and the path
        /// fragments below hold only ASCII letters, digits and punctuation. XML names are
        /// case-sensitive, so "songName" and "SongName" would count as different names.
        /// </summary>
        public static readonly string LibraryTag = "library";
        /// <summary>
        /// SongElementTag ("song") and SongTag ("songName") are distinct values despite the similar
        /// field names. Swapping them would mean looking for one name where the other is expected.
        /// </summary>
        public static readonly string SongElementTag = "song";
        public static readonly string SongTag = "songName";
        public static readonly string ArtistTag = "artistName";
        public static readonly string AlbumTag = "albumName";
        /// <summary>
        /// RatingTag, PlaycountTag, SkipcountTag, LastPlayedTag and LastSkippedTag are camelCase
        /// names. They keep the same casing convention as the song and artist tags.
        /// </summary>
        public static readonly string RatingTag = "rating";
        public static readonly string PlaycountTag = "playcount";
        public static readonly string SkipcountTag = "skipcount";
        public static readonly string LastPlayedTag = "lastPlayed";
        public static readonly string LastSkippedTag = "lastSkipped";
        /// <summary>
        /// String with a capital S is the same System.String type that the string keyword names.
        /// This field behaves exactly like its neighbours.
        /// </summary>
        public static readonly String DateAddedTag = "dateAdded";
        /// <summary>
        /// IsPodcastTag and IsVideoTag use an "is" prefix in their XML names. FilenameTag is all
        /// lowercase.
        /// </summary>
        public static readonly string IsPodcastTag = "isPodcast";
        public static readonly string FilenameTag = "filename";
        public static readonly string IsVideoTag = "isVideo";

        /// <summary>
        /// Return is "\r\n", the Windows line break, which is the value Environment.NewLine has on
        /// Windows. Other platforms' NewLine is "\n", so the two are not interchangeable there.
        /// </summary>
        public static readonly string Return = "\r\n";

        /// <summary>
        /// The C# escape "\\" is a single backslash character, so Backslash.Length is 1.
        /// Concatenating "E:" + Backslash + "Music" gives E:\Music.
        /// </summary>
        public static readonly string Backslash = "\\";

        /// <summary>
        /// M3U includes the leading dot, the same form Path.GetExtension returns. Comparing
        /// Path.GetExtension("list.m3u") against it matches directly; uppercase ".M3U" matches only
        /// with a case-insensitive comparison.
        /// </summary>
        public static readonly string M3U = ".m3u";
        /// <summary>
        /// Elipse is five characters: a double quote, three periods and a trailing space. Appended
        /// after an opening quote and a name, it closes the quote and adds the dots. Copying uses
        /// the same shape within one literal.
        /// </summary>
        public static readonly string Elipse = "\"... ";
        /// <summary>
        /// "#EXTM3U" is the header line that marks a playlist as extended M3U. By that format it
        /// goes on the first line of the file.
        /// </summary>
        public static readonly string M3UHeader = "#EXTM3U";
        /// <summary>
        /// The verbatim @ prefix keeps the single backslash, so the value is \iSyncr.xml. Appending
        /// it to a root without a trailing separator works: "E:" + SyncrXMLPathString gives
        /// E:\iSyncr.xml. Path.Combine treats a second argument starting with a backslash as rooted
        /// and returns it alone, so Path.Combine("E:\\", SyncrXMLPathString) gives just
        /// \iSyncr.xml.
        /// </summary>
        public static readonly string SyncrXMLPathString = @"\iSyncr.xml";
        /// <summary>
        /// RatingsXMLPathString and RatingsDeltaXMLPathString have the same leading-backslash form.
        /// String concatenation onto a folder path without a trailing separator works, while
        /// Path.Combine would drop the folder.
        /// </summary>
        public static readonly string RatingsXMLPathString = @"\Ratings.xml";
        public static readonly string RatingsDeltaXMLPathString = @"\DeltaRatings.xml";
        /// <summary>
        /// PlaylistTag and RemoveTag are plain lowercase XML names, shared across all languages
        /// like the other Tag constants.
        /// </summary>
        public static readonly string PlaylistTag = "playlist";
        /// <summary>
        /// UnknownSongNameString is English-only text, with no language variant. It appears
        /// unchanged whatever language the localized strings are in.
        /// </summary>
        public static readonly string UnknownSongNameString = "Unknown";
        public static readonly string RemoveTag = "remove";
        /// <summary>
        /// BookmarkTimeTag ("bookmark"), StartTimeTag and StopTimeTag are the timing-related names.
        /// The field name BookmarkTimeTag and its value "bookmark" do not match word for word.
        /// </summary>
        public static readonly string BookmarkTimeTag = "bookmark";
        public static readonly string StartTimeTag = "startTime";
        public static readonly string StopTimeTag = "stopTime";
        /// <summary>
        /// AlbumRatingTag, VolumeAdjustmentTag, IsGaplessTag and ReleaseDateTag are camelCase XML
        /// names, like the earlier per-song tags.
        /// </summary>
        public static readonly string AlbumRatingTag = "albumRating";
        public static readonly string VolumeAdjustmentTag = "volumeAdjustment";
        public static readonly string IsGaplessTag = "isGapless";
        public static readonly string ReleaseDateTag = "releaseDate";

        /// <summary>
        /// mLanguage is private and static, so a single value is shared by the whole process and
        /// can be read or set only by code inside MyStrings. It holds null until something in the
        /// class assigns it, so any code reading it must handle the null case.
        /// </summary>
        private static string mLanguage = null;
    }
}
