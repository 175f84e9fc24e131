/*
 * Bundles a command code with, for some commands, a device name and an iUI reference. The static
 * factories build one message per command. The device-bound commands fill all three fields, while
 * DESTROY, LOAD_TOOLSTRIP and RESET go through getSimpleMessage and leave deviceName and ui null.
 * The code is a plain int, so a receiver compares it against these constants.
 */
namespace iSyncrWiFi
{
    class tFunctionMessage
    {
        /// <summary>
        /// The values skip 3: the codes are 0, 1, 2 and then 4 to 8.
        /// </summary>
        public const int UPDATE_DISK_SIZE = 0;
        public const int SYNC_PLAYLISTS = 1;
        public const int SAVE_SETTINGS = 2;
        public const int INITIALIZE = 4;
        public const int FINISHED_LOADING_FORM = 5;
        public const int DESTROY = 6;
        public const int LOAD_TOOLSTRIP = 7;
        public const int RESET = 8;
        /// <summary>
        /// Defaults to 0, which equals UPDATE_DISK_SIZE, so an instance built without setting it
        /// reads as that command.
        /// </summary>
        public int message;
        public string deviceName;
        public iUI ui;

        public static tFunctionMessage getUpdateDiskSizeMessage(string deviceName, iUI ui)
        {
            return new tFunctionMessage{message = UPDATE_DISK_SIZE, deviceName = deviceName, ui = ui };
        }

        public static tFunctionMessage getSyncPlaylistsMessage(string deviceName, iUI ui)
        {
            return new tFunctionMessage { message = SYNC_PLAYLISTS, deviceName = deviceName, ui = ui };
        }

        public static tFunctionMessage getSaveSettingsMessage(string deviceName, iUI ui)
        {
            return new tFunctionMessage { message = SAVE_SETTINGS, deviceName = deviceName, ui = ui };
        }

        public static tFunctionMessage getInitMessage(string deviceName, iUI ui)
        {
            return new tFunctionMessage { message = INITIALIZE, deviceName = deviceName, ui = ui };
        }

        public static tFunctionMessage finishedLoadingFormMessage(string deviceName, iUI ui)
        {
            return new tFunctionMessage { message = FINISHED_LOADING_FORM, deviceName = deviceName, ui = ui };
        }

        public static tFunctionMessage getDestroyMessage()
        {
            return getSimpleMessage(DESTROY);
        }
        public static tFunctionMessage getLoadToolstripMessage()
        {
            return getSimpleMessage(LOAD_TOOLSTRIP);
        }

        public static tFunctionMessage getResetMessage()
        {
            return getSimpleMessage(RESET);
        }

        /// <summary>
        /// Any int is accepted here, so the private helper relies on its callers passing one of the
        /// constants above.
        /// </summary>
        private static tFunctionMessage getSimpleMessage(int message)
        {
            return new tFunctionMessage
            {
                message = message
            };
        }
    }
}
