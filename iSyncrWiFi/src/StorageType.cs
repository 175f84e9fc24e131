/*
 * Names the two kinds of device storage: mass storage and MTP.
 */
namespace iSyncrWiFi
{
    public enum StorageType { MassStorage, MTP };
}
