/*
 * Declares members for USB device changes, sync state and device chooser launch.
 */
namespace iSyncrWiFi
{
    public interface iDeviceEventMonitor
    {
        void USBDevicesChanged(USBDeviceInfo[] devices);
        void USBDeviceConnected(USBDeviceInfo deviceConnected);
        bool isSyncRunning();
        bool launchDeviceChooser();
    }
}
