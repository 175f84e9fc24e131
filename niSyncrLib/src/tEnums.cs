namespace n_iSyncrLib
{
    /// <summary>
    /// Result codes of the device operations, returned as int; 0 is success.
    /// </summary>
    public enum tEnums
    {
        WMDM_S_OK = 0,
        WMDM_FILE_EXISTS_IN_FOLDER = 1,
        WMDM_E_NOTFOUND = 2,
        WMDM_CAUTION_WRITE_STATUS_MASK = 3
    }
}
