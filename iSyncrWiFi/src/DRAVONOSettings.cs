/*
 * Keeps the program's user settings in one shared instance and persists them under a per-user
 * registry subkey. The first access to Singleton runs the constructor, which reads the host name,
 * then calls LoadFromRegistry to set defaults and overlay any stored values, then calls
 * CommitToRegistry to write the full set back. Most property setters update their field and then
 * rewrite every persisted value. Passwords are kept only as salted, upper-cased hashes, and any
 * legacy plain-text value is replaced by a hash during loading. Identifier joins the version, host
 * name, ranked local IPv4 addresses, port and library name into one colon-separated string.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Collections.Generic;
using System.Net.Sockets;

using Microsoft.Win32;

using System.Runtime;
using System.Security.Cryptography;
using System.Net.NetworkInformation;

namespace iSyncrWiFi
{
    // Singleton pattern, not thread safe
    class DRAVONOSettings
    {
        public bool ShowDetectDuplicate
        {
            get
            {
                return this._showDetectDuplicate;
            }
            set
            {
                this._showDetectDuplicate = value;
                // Each setter that calls CommitToRegistry rewrites every persisted value under the
                // subkey, not only this one, so assigning several properties in a row performs one
                // full write per assignment.
                this.CommitToRegistry();
            }
        }

        public int LaunchCount
        {
            get
            {
                return this._launchCount;
            }
            set
            {
                this._launchCount = value;
                this.CommitToRegistry();
            }
        }

        /// <summary>
        /// Kept in memory only: the setter does not commit, and LoadFromRegistry never reads it, so
        /// it has to be assigned again on every run.
        /// </summary>
        public string ExecutablePath
        {
            get
            {
                return this._execPath;
            }
            set
            {
                this._execPath = value;
            }
        }

        public bool TurnOffWiFi
        {
            get
            {
                return this._turnOffWiFi;
            }
            set
            {
                this._turnOffWiFi = value;
                this.CommitToRegistry();
            }
        }

        public string LibraryName
        {
            get
            {
                return this._library;
            }
            set
            {
                this._library = value;
                this.CommitToRegistry();
            }
        }

        public bool FirstRun
        {
            get
            {
                return this._firstRun;
            }
            set
            {
                this._firstRun = value;
                this.CommitToRegistry();
            }
        }

        /// <summary>
        /// Read-only; it is set once in the constructor from Dns.GetHostName, or to "My Computer"
        /// if that call throws.
        /// </summary>
        public string HostName
        {
            get
            {
                return this._hostname;
            }
        }

        public string LastIP
        {
            get
            {
                return this._lastIP;
            }
            set
            {
                this._lastIP = value;
                this.CommitToRegistry();
            }
        }

        public int Port
        {
            get
            {
                return this._port;
            }
            set
            {
                this._port = value;
                this.CommitToRegistry();
            }
        }

        /// <summary>
        /// The setter takes a plain password and stores its salted hash: SALT is prepended, the
        /// string is hashed as UTF-8 and the result is upper-cased. The getter returns that hash,
        /// so a candidate password must go through the same steps before it is compared.
        /// </summary>
        public string MD5Password
        {
            get
            {
                    return this._md5Password;
            }
            set
            {
                this._md5Password = this.md5HashWithSaltString(value);
                this.CommitToRegistry();
            }
        }

        /// <summary>
        /// If hashing throws, the field becomes null. RegistryKey.SetValue rejects a null value, so
        /// TryWriteKey returns false and the hash already in the registry stays in place.
        /// LoadFromRegistry treats a null SHA-512 default as the signal to migrate legacy passwords
        /// into the MD5 value instead.
        /// </summary>
        public string SHA512Password
        {
            get
            {
                return this._sha512Password;    
            }
            set
            {
                try
                {
                    this._sha512Password = this.sha512HashWithSaltString(value);
                    
                }
                catch (Exception ex)
                {
                    this._sha512Password = null;
                }
                
                this.CommitToRegistry();
            }
        }

        /// <summary>
        /// Fixed values with no backing field; they are never read from or written to the registry.
        /// </summary>
        public string MulticastIP
        {
            get
            {
                return DefaultMulticastIP;
            }
        }

        

        public int MulticastPort
        {
            get
            {
                return DefaultMulticastPort;
            }
        }

        public string AmazonPath
        {
            get
            {
                return this._amazonPath;
            }
            set
            {
                this._amazonPath = value;
                this.CommitToRegistry();
            }
        }

        public string PhotoPath
        {
            get
            {
                return this._photoPath;
            }
            set
            {
                this._photoPath = value;
                this.CommitToRegistry();
            }
        }

        public string VideoPath
        {
            get
            {
                return this._videoPath;
            }
            set
            {
                this._videoPath = value;
                this.CommitToRegistry();
            }
        }

        public string AmazonPlaylist
        {
            get
            {
                return this._amazonPlaylist;
            }
            set
            {
                this._amazonPlaylist = value;
                this.CommitToRegistry();
            }
        }

        public bool Toast
        {
            get
            {
                return this._toast;
            }
            set
            {
                this._toast = value;
                this.CommitToRegistry();
            }
        }

        /// <summary>
        /// Verbose and ParseXML are loaded from the registry but never written by CommitToRegistry,
        /// so they change only when the stored value itself is edited.
        /// </summary>
        public bool Verbose
        {
            get
            {
                return this._verbose;
            }
        }

        public bool ParseXML
        {
            get
            {
                return this._parseXML;
            }
        }

        public bool AutoLaunch
        {
            get
            {
                return this._autoLaunch;
            }
            set
            {
                this._autoLaunch = value;
                this.CommitToRegistry();
            }
        }

        public bool AutoSync
        {
            get
            {
                return false;
            }
            set
            {
                this._autoSync = value;
                this.CommitToRegistry();
            }
        }

        public ActiveSettingsPage ActiveSettingsPage
        {
            get
            {
                return this._activeSettingsPage;
            }
            set
            {
                this._activeSettingsPage = value;
                this.CommitToRegistry();
            }
        }

        /// <summary>
        /// Zero is ignored here, and CommitToRegistry writes only nonzero values, so zero means
        /// "never set". Once a nonzero day count is stored, this class cannot reset it to zero.
        /// </summary>
        public long FullLicenseLastTimeSeenInDays
        {
            get
            {
                return this._fullLicenselastTimeSeenInDays;
            }
            set
            {
                if (value != 0)
                {
                    this._fullLicenselastTimeSeenInDays = value;
                    this.CommitToRegistry();
                }
            }
        }

        public long TrialLicenseLastTimeSeenInDays
        {
            get
            {
                return this._trialLicenseLastTimeSeenInDays;
            }
            set
            {
                if (value != 0)
                {
                    this._trialLicenseLastTimeSeenInDays = value;
                    this.CommitToRegistry();
                }
            }
        }

        /// <summary>
        /// Computed on each read, with no caching. When LastIP is empty, GetAllAddresses sets and
        /// persists it as a side effect.
        /// </summary>
        public string Identifier
        {
            get
            {
                IList<ValidAddress> allAddresses = this.GetAllAddresses();

                return this._GetIdentifier(allAddresses);
            }
        }

        private string _GetIdentifier(IList<ValidAddress> addresses)
        {
            StringBuilder result = new StringBuilder();

            result.Append(String.Format("{0}:{1}:", iSyncrWiFi.DRAVONOSettings.Version, this.HostName));

            for (int i = 0; i < addresses.Count; i++)
            {
                result.Append(addresses[i].Address.ToString());

                // A comma goes only between entries, so an empty list leaves the address field
                // empty, giving "...:PC::34000:...".
                if (i < (addresses.Count - 1))
                {
                    result.Append(",");
                }
            }

            result.Append(String.Format(":{0}:{1}", this.Port, this.LibraryName));

            return result.ToString();
        }

        /// <summary>
        /// A primary location and three alternates for the same kind of files list, all given as
        /// absolute device paths beginning with "/".
        /// </summary>
        public readonly static string FILES_XML_LOCATION = "/syncr/files.xml";
        public readonly static string FILES_XML_ALT1_LOCATION = "/Android/data/com.bradeto.iSyncr/files/syncr/files2.xml";
        public readonly static string FILES_XML_ALT2_LOCATION = "/Android/data/com.bradeto.iSyncr4Mac/files/syncr/files2.xml";
        public readonly static string FILES_XML_ALT3_LOCATION = "/Android/data/com.bradeto.iSyncrLite/files/syncr/files2.xml";

        /// <summary>
        /// Lives under the roaming application-data folder; the static constructor creates it.
        /// </summary>
        public readonly static string TMP_FOLDER = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\DRAVONO Studio";

        /// <summary>
        /// Compile-time constants, so any code that reads them has the value built in, and changing
        /// one requires rebuilding that code.
        /// </summary>
        public const bool FORCE_KOREAN = false;
        public const bool FORCE_JAPANESE = false;
        public const bool FORCE_SPANISH = false;
		public const bool FORCE_FRENCH = false;
		public const bool FORCE_VERBOSE = false;
        public const bool FORCE_ENGLISH = false;
        public const bool FORCE_GERMAN = false;
        public const bool FORCE_PORTUGUESE = false;
        public const bool FORCE_RUSSIAN = false;

        // Identifiers
        private const int DefaultPort = 34000;
        /// <summary>
        /// This default is never stored in plain form; LoadFromRegistry hashes it to seed both
        /// password fields before the stored hashes are read.
        /// </summary>
        private const string DefaultPassword = "Password";
        private const string DefaultMulticastIP = "224.5.6.73";
        private const int DefaultMulticastPort = 2718;

        // Defaults
        public readonly static string DefaultAmazonPath = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic) + "\\Amazon MP3";
        static readonly string DefaultPhotoPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + "\\Android";
        /// <summary>
        /// Derived by swapping the "\Pictures" segment for "\Videos". For example,
        /// C:\Users\bob\Pictures becomes C:\Users\bob\Videos\Android. A path with no "\Pictures"
        /// segment is left unchanged, which gives the same folder as DefaultPhotoPath.
        /// GetDefaultVideoPath uses this only as a fallback.
        /// </summary>
        static readonly string DefaultVideoPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures).Replace("\\Pictures", "\\Videos") + "\\Android";

        private const bool DefaultToast = true;
        private const bool DefaultVerbose = false;
        private const bool DefaultParseXML = true;
        private const string DefaultAmazonPlaylist = "iSyncrWiFi - Amazon MP3s";
        private const bool DefaultAutoLaunch = true;
        private const bool DefaultAutoSync = false;
        private const ActiveSettingsPage DefaultActiveSettingsPage = ActiveSettingsPage.USBSettings;
        private const int DefaultLaunchCount = 0;

        // Registry keys
        const string DravonoSubKey = "Software\\DRAVONO Studio\\iSyncrWiFi\\";

        //APIVersion
        //Update this number every time we make a change that prevents old clients from working with a new server
        public const string APIVersion = "5.0.1";

        /// <summary>
        /// A constant concatenation evaluated at compile time: "iSyncrWiFi 5.0.1". It is the first
        /// field of Identifier.
        /// </summary>
        public const string Version = "iSyncrWiFi " + DRAVONOSettings.APIVersion;

        const string LibraryKey = "Library";
        const string TurnOffWiFiKey = "TurnOffWiFi";
        const string FirstRunKey = "FirstRun";
        const string PortKey = "Port";

        // Leave this here so I can test if we had a plaintext password back in the day
        const string PlainTextPasswordKey = "Password";
        /// <summary>
        /// Two separate value names hold the two hashes; each is read into its own field and
        /// written back on every commit.
        /// </summary>
        const string SHA512HashedPasswordKey = "LastError3";
        const string MD5HashedPasswordKey = "LastError4";


        const string AmazonPathKey = "AmazonPath";
        const string PhotoPathKey = "PhotoPath";
        const string VideoPathKey = "VideoPath";
        const string AmazonPlaylistKey = "AmazonPlaylist";
        const string ToastKey = "Toast";
        const string VerboseKey = "Verbose";
        const string ParseXMLKey = "ParseXML";
        const string LastIPKey = "LastIP";
        const string AutoLaunchKey = "AutoLaunch";
        const string AutoSyncKey = "AutoSync";
        const string ActiveSettingsPageKey = "ActiveSettingsPage";
        const string FullLicenseFileSeenKey = "LastError";
        const string TrialLicenseFileSeenKey = "LastError2";
        const string LaunchCountKey = "LaunchCount";
        const string DetectDuplicateIgnoreKey = "DetectDuplDialog";




        /// <summary>
        /// Prepended to every password before hashing. Changing it makes every stored hash stop
        /// matching the passwords that produced it.
        /// </summary>
        const string SALT = "YOUR_SALT_HERE";

        /// <summary>
        /// Serializes LoadFromRegistry and CommitToRegistry. Property getters and setters touch the
        /// fields without taking this lock.
        /// </summary>
        static object _lockObject;
        private bool _turnOffWiFi;
        private string _execPath;
        private string _library;
        private bool _firstRun;
        private string _hostname;
        private string _lastIP;
        private int _port;
        private string _sha512Password;
        private string _md5Password;
        private string _amazonPath;
        private string _photoPath;
        private string _videoPath;
        private string _amazonPlaylist;
        private bool _toast;
        private bool _verbose;
        private bool _parseXML;
        private bool _autoLaunch;
        private bool _autoSync;
        private ActiveSettingsPage _activeSettingsPage;
        private long _fullLicenselastTimeSeenInDays;
        private long _trialLicenseLastTimeSeenInDays;
        private int _launchCount;
        private bool _showDetectDuplicate;

        /// <summary>
        /// Runs once before the type is first used. CreateDirectory does nothing when the folder
        /// already exists; if it throws, the type cannot be initialized and every later use fails.
        /// </summary>
        static DRAVONOSettings()
        {
            DRAVONOSettings._lockObject = new object();

            DRAVONOSettings._singleton = null;

            // Making sure TEMP folder exists;
            Directory.CreateDirectory(DRAVONOSettings.TMP_FOLDER);
        }


        private static DRAVONOSettings _singleton;

        /// <summary>
        /// Creates the instance lazily on first access, which triggers the registry load and the
        /// write-back.
        /// </summary>
        public static DRAVONOSettings Singleton
        {
            get
            {
                if (DRAVONOSettings._singleton == null)
                    DRAVONOSettings._singleton = new DRAVONOSettings();
                return DRAVONOSettings._singleton;
            }
        }

        /// <summary>
        /// The host name must be set before LoadFromRegistry because the default library name is
        /// built from it. The commit that follows writes defaults for any missing values, so after
        /// the first run the subkey holds the full set.
        /// </summary>
        private DRAVONOSettings()
        {
            try
            {
                this._hostname = Dns.GetHostName();
            }
            catch (Exception ex)
            {
                this._hostname = "My Computer";
                Logger.Log(ex);
            }

            this.LoadFromRegistry();
            this.CommitToRegistry();
        }

        /// <summary>
        /// Ranks each IPv4, non-loopback address by adding a band offset to a running counter i
        /// that counts only accepted addresses. Band 0 is LastIP, 100 is "Local Area Connection",
        /// 200 is "Wireless Network Connection", 300 covers addresses starting "192." or "10.", and
        /// 400 covers everything else. For example, a wireless address found first gets key 200 and
        /// a LAN address found second gets 101, so the LAN address sorts ahead of it.
        /// </summary>
        public IList<ValidAddress> GetAllAddresses()
        {
            SortedList<int, ValidAddress> addressList = new SortedList<int, ValidAddress>();

            int i = 0;

            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (IPAddressInformation uniAddress in networkInterface.GetIPProperties().UnicastAddresses)
                {
                    if ((uniAddress.Address.AddressFamily == AddressFamily.InterNetwork) && (!IPAddress.IsLoopback(uniAddress.Address)))
                    {
                        if (uniAddress.Address.ToString() == this.LastIP)
                        {
                            addressList.Add(i, new ValidAddress(uniAddress.Address, networkInterface.Name));
                        }
                        else if (networkInterface.Name.StartsWith("Local Area Connection"))
                        {
                            addressList.Add(100 + i, new ValidAddress(uniAddress.Address, networkInterface.Name));
                        }
                        else if (networkInterface.Name.StartsWith("Wireless Network Connection"))
                        {
                            addressList.Add(200 + i, new ValidAddress(uniAddress.Address, networkInterface.Name));
                        }
                        else if (uniAddress.Address.ToString().StartsWith("192.") || uniAddress.Address.ToString().StartsWith("10."))
                        {
                            addressList.Add(300 + i, new ValidAddress(uniAddress.Address, networkInterface.Name));
                        }
                        else
                        {
                            addressList.Add(400 + i, new ValidAddress(uniAddress.Address, networkInterface.Name));
                        }

                        i++;
                    }
                }
            }

            // When no LastIP is known, none of the addresses fell into band 0, so the best-ranked
            // remaining address is chosen. It is stored through the setter, which persists it.
            if (this.LastIP == "" && addressList.Values.Count > 0)
            {
                this.LastIP = addressList.Values[0].Address.ToString();
            }

            return addressList.Values;
        }

        /// <summary>
        /// Reads the per-user shell-folder value "My Video" and appends "\Android". If the key is
        /// absent, key is null and the resulting exception is caught, so the method falls back to
        /// DefaultVideoPath.
        /// </summary>
        internal string GetDefaultVideoPath()
        {
            try
            {
                //Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders
                using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders"))
                {
                    object o = key.GetValue("My Video");
                    if (o != null)
                    {
                        string s = (string)o;
                        return s + "\\Android";
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return DefaultVideoPath;
        }

        /// <summary>
        /// Works in two phases. First every field is set to its default, then each default is
        /// overlaid with the stored value when one exists. Every read falls back to its default on
        /// a missing or mistyped value, so a partial or empty subkey still yields a complete set.
        /// </summary>
        internal void LoadFromRegistry()
        {
            lock (DRAVONOSettings._lockObject)
            {
                // For example, user "bob" on host "PC" gives "bob's Library on PC".
                string defaultLibraryName = String.Format("{0}'s Library on {1}", Environment.UserName, this._hostname);

                this._turnOffWiFi = false;
                this._library = defaultLibraryName;
                this._port = DRAVONOSettings.DefaultPort;
                this._amazonPath = DRAVONOSettings.DefaultAmazonPath;
                this._photoPath = DefaultPhotoPath;
                // Computed before the registry is read so that it serves as the fallback at the
                // later VideoPath read.
                this._videoPath = GetDefaultVideoPath();
                this._amazonPlaylist = DRAVONOSettings.DefaultAmazonPlaylist;
                this._toast = DRAVONOSettings.DefaultToast;
                this._verbose = DRAVONOSettings.DefaultVerbose;
                this._parseXML = DRAVONOSettings.DefaultParseXML;
                this._lastIP = "";
                this._autoLaunch = DRAVONOSettings.DefaultAutoLaunch;
                this._autoSync = DRAVONOSettings.DefaultAutoSync;
                this._activeSettingsPage = DRAVONOSettings.DefaultActiveSettingsPage;
                this._fullLicenselastTimeSeenInDays = 0;
                this._trialLicenseLastTimeSeenInDays = 0;
                this._launchCount = DRAVONOSettings.DefaultLaunchCount;
                this._showDetectDuplicate = true;

                this._firstRun = true;

                // try loading the newer sha512Password, fall back to md5Password
                try
                {
                    // A null result here marks SHA-512 hashing as unavailable, and the migration
                    // below then writes an MD5 hash instead.
                    this._sha512Password = this.sha512HashWithSaltString(DRAVONOSettings.DefaultPassword);
                }
                catch (Exception ex)
                {
                    this._sha512Password = null;
                }

                this._md5Password = this.md5HashWithSaltString(DRAVONOSettings.DefaultPassword);

                try
                {

                    RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(DRAVONOSettings.DravonoSubKey);
                    if (regKey != null)
                    {
                        // Migrates a legacy plain-text password. It is hashed into the SHA-512
                        // value, or into the MD5 value when SHA-512 failed, and the plain value is
                        // deleted. A writable handle is opened for this because OpenSubKey without
                        // a flag is read-only. The reads that follow see the freshly written hash.
                        string plaintTextPassword = TryReadKey<string>(regKey, PlainTextPasswordKey, "");
                        if (plaintTextPassword != "")
                        {
                            RegistryKey wregKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(DRAVONOSettings.DravonoSubKey);

                            if (this._sha512Password != null)
                            {
                                string sha512hashedPassword = this.sha512HashWithSaltString(plaintTextPassword);
                                this.TryWriteKey<string>(wregKey, DRAVONOSettings.SHA512HashedPasswordKey, sha512hashedPassword);
                                wregKey.DeleteValue(DRAVONOSettings.PlainTextPasswordKey);
                            }
                            else
                            {
                                string md5hashedPassword = this.md5HashWithSaltString(plaintTextPassword);
                                this.TryWriteKey<string>(wregKey, DRAVONOSettings.MD5HashedPasswordKey, md5hashedPassword);
                                wregKey.DeleteValue(DRAVONOSettings.PlainTextPasswordKey);
                            }
                            wregKey.Close();
                        }

                        // Each hash falls back to the default-password hash computed above, so a
                        // subkey with no stored hash leaves the default password in effect.
                        this._sha512Password = TryReadKey<string>(regKey, DRAVONOSettings.SHA512HashedPasswordKey, this._sha512Password);
                        this._md5Password = TryReadKey<string>(regKey, DRAVONOSettings.MD5HashedPasswordKey, this._md5Password);
                        // A bool argument selects the non-generic bool overload, which expects the
                        // "True" or "False" string that SetValue produces when it stores a bool.
                        this._turnOffWiFi = TryReadKey(regKey, DRAVONOSettings.TurnOffWiFiKey, false);
                        this._library = TryReadKey<string>(regKey, DRAVONOSettings.LibraryKey, defaultLibraryName);
                        this._firstRun = TryReadKey(regKey, DRAVONOSettings.FirstRunKey, true);
                        // An int is stored as a DWORD and comes back as a boxed int, so the `is T`
                        // check succeeds.
                        this._port = TryReadKey<int>(regKey, DRAVONOSettings.PortKey, DRAVONOSettings.DefaultPort);
                        this._amazonPath = TryReadKey<string>(regKey, DRAVONOSettings.AmazonPathKey, DRAVONOSettings.DefaultAmazonPath);
                        this._photoPath = TryReadKey<string>(regKey, DRAVONOSettings.PhotoPathKey, DefaultPhotoPath);
                        this._videoPath = TryReadKey<string>(regKey, DRAVONOSettings.VideoPathKey, this._videoPath);

                        this._amazonPlaylist = TryReadKey<string>(regKey, DRAVONOSettings.AmazonPlaylistKey, DRAVONOSettings.DefaultAmazonPlaylist);
                        this._toast = TryReadKey(regKey, DRAVONOSettings.ToastKey, DRAVONOSettings.DefaultToast);
                        this._verbose = TryReadKey(regKey, DRAVONOSettings.VerboseKey, DRAVONOSettings.DefaultVerbose);
                        this._parseXML = TryReadKey(regKey, DRAVONOSettings.ParseXMLKey, DRAVONOSettings.DefaultParseXML);
                        this._lastIP = TryReadKey<string>(regKey, DRAVONOSettings.LastIPKey, "");
                        this._autoLaunch = TryReadKey(regKey, DRAVONOSettings.AutoLaunchKey, DRAVONOSettings.DefaultAutoLaunch);
                        this._autoSync = TryReadKey(regKey, DRAVONOSettings.AutoSyncKey, DRAVONOSettings.DefaultAutoSync);
                        // The enum is stored as an int and cast back. An out-of-range stored
                        // number becomes an undefined enum value without any error.
                        int intActiveSettingsPage = (int)DRAVONOSettings.DefaultActiveSettingsPage;
                        this._activeSettingsPage = (ActiveSettingsPage)TryReadKey<int>(regKey, DRAVONOSettings.ActiveSettingsPageKey, intActiveSettingsPage);
                        // These day counts are stored as decimal strings and parsed back.
                        this._fullLicenselastTimeSeenInDays = TryReadLongKey(regKey, DRAVONOSettings.FullLicenseFileSeenKey, 0);
                        this._trialLicenseLastTimeSeenInDays = TryReadLongKey(regKey, DRAVONOSettings.TrialLicenseFileSeenKey, 0);
                        this._launchCount = TryReadKey<int>(regKey, DRAVONOSettings.LaunchCountKey, DRAVONOSettings.DefaultLaunchCount);
                        this._showDetectDuplicate = TryReadKey(regKey, DRAVONOSettings.DetectDuplicateIgnoreKey, true);
                        regKey.Close();
                    }
                }
                catch (Exception ex)
                {
                    // On any failure the error is logged, and fields not yet read keep the
                    // defaults set above.
                    Logger.Log(ex);
                }
            }
        }

        /// <summary>
        /// CreateSubKey opens the subkey for writing, or creates it if absent. Each value is
        /// written independently, and a failed write is ignored so the remaining values are still
        /// attempted.
        /// </summary>
        internal void CommitToRegistry()
        {
            lock (DRAVONOSettings._lockObject)
            {
                try
                {
                    RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(DRAVONOSettings.DravonoSubKey);
                    if (regKey != null)
                    {

                        this.TryWriteKey<bool>(regKey, DRAVONOSettings.TurnOffWiFiKey, this._turnOffWiFi);
                        this.TryWriteKey<string>(regKey, DRAVONOSettings.LibraryKey, this._library);
                        this.TryWriteKey<bool>(regKey, DRAVONOSettings.FirstRunKey, this._firstRun);
                        this.TryWriteKey<int>(regKey, DRAVONOSettings.PortKey, this._port);
                        this.TryWriteKey<string>(regKey, DRAVONOSettings.SHA512HashedPasswordKey, this._sha512Password);
                        this.TryWriteKey<string>(regKey, DRAVONOSettings.MD5HashedPasswordKey, this._md5Password);

                        this.TryWriteKey<string>(regKey, DRAVONOSettings.AmazonPathKey, this._amazonPath);
                        this.TryWriteKey<string>(regKey, DRAVONOSettings.PhotoPathKey, this._photoPath);
                        this.TryWriteKey<string>(regKey, DRAVONOSettings.VideoPathKey, this._videoPath);

                        this.TryWriteKey<string>(regKey, DRAVONOSettings.AmazonPlaylistKey, this._amazonPlaylist);
                        this.TryWriteKey<bool>(regKey, DRAVONOSettings.ToastKey, this._toast);
                        this.TryWriteKey<string>(regKey, DRAVONOSettings.LastIPKey, this._lastIP);
                        this.TryWriteKey<bool>(regKey, DRAVONOSettings.AutoLaunchKey, this._autoLaunch);
                        this.TryWriteKey<bool>(regKey, DRAVONOSettings.AutoSyncKey, this._autoSync);
                        this.TryWriteKey<int>(regKey, DRAVONOSettings.ActiveSettingsPageKey, (int)this._activeSettingsPage);
                        // Zero is skipped so that an existing nonzero stored day count is never
                        // overwritten with the "unset" value.
                        if (this._fullLicenselastTimeSeenInDays != 0)
                            this.TryWriteKey(regKey, DRAVONOSettings.FullLicenseFileSeenKey, this._fullLicenselastTimeSeenInDays);
                        if (this._trialLicenseLastTimeSeenInDays != 0)
                            this.TryWriteKey(regKey, DRAVONOSettings.TrialLicenseFileSeenKey, this._trialLicenseLastTimeSeenInDays);
                        this.TryWriteKey<int>(regKey, DRAVONOSettings.LaunchCountKey, this._launchCount);
                        this.TryWriteKey<bool>(regKey, DRAVONOSettings.DetectDuplicateIgnoreKey, this._showDetectDuplicate);
                        regKey.Close();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Returns defaultValue when the value is missing, when it holds a different type (for
        /// example a string where an int is expected), or when reading throws.
        /// </summary>
        T TryReadKey<T>(RegistryKey key, string name, T defaultValue)
        {
            try
            {
                object o = key.GetValue(name);
                if (o != null && o is T)
                {
                    return (T)o;
                }
            }
            catch (Exception ex)
            {
            }

            return defaultValue;
        }

        /// <summary>
        /// Expects a decimal string: "12345" yields 12345. A DWORD or any unparsable text makes the
        /// cast or parse throw, and the default is returned.
        /// </summary>
        long TryReadLongKey(RegistryKey key, string name, long defaultValue)
        {
            try
            {
                object o = key.GetValue(name);
                if (o == null)
                    return defaultValue;
                return Int64.Parse((string)o);
            }
            catch (Exception ex)
            {
            }

            return defaultValue;
        }

        /// <summary>
        /// The comparison is exact, so only "True" gives true. "true", "False" or a non-string
        /// value gives false, because `as string` yields null for a non-string. Only a missing
        /// value or a thrown exception returns defaultValue.
        /// </summary>
        bool TryReadKey(RegistryKey key, string name, bool defaultValue)
        {
            try
            {
                object o = key.GetValue(name);
                if (o == null)
                    return defaultValue;
                return (o as string) == "True";
            }
            catch (Exception ex)
            {
            }

            return defaultValue;
        }

        /// <summary>
        /// SetValue infers the registry kind from the runtime type. An int becomes a DWORD; a bool
        /// or string is stored as text, so a bool appears as "True" or "False".
        /// </summary>
        bool TryWriteKey<T>(RegistryKey key, string name, T value)
        {
            try
            {
                key.SetValue(name, value);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// A long is stored as its decimal string so that TryReadLongKey can parse it. The calls
        /// with long arguments and no type argument bind to this overload, not the generic one.
        /// </summary>
        bool TryWriteKey(RegistryKey key, string name, long value)
        {
            try
            {
                key.SetValue(name, value.ToString());
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Deterministic: the same input always gives the same upper-case hash, which is why stored
        /// hashes can be compared directly.
        /// </summary>
        string sha512HashWithSaltString(string str)
        {
            str = DRAVONOSettings.SALT + str;
            return sha512HashString(str);
        }

        /// <summary>
        /// This variant does not add SALT; it only encodes the string as UTF-8, hashes it and
        /// upper-cases the result.
        /// </summary>
        public static string sha512HashString(string str)
        {
            return SocketServer.GetSHA512HashFromByteArray(Encoding.UTF8.GetBytes(str)).ToUpper();
        }

        string md5HashWithSaltString(string str)
        {
            str = DRAVONOSettings.SALT + str;
            return md5HashString(str);
        }

        public static string md5HashString(string str)
        {
            return SocketServer.GetMD5HashFromByteArray(Encoding.UTF8.GetBytes(str)).ToUpper();
        }

    }
}
