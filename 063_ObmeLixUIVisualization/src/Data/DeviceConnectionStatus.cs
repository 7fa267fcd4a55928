namespace ObmeLix.UI.Visualization.Data
{
    /// <summary>
    /// Bits of DeviceConnectionInfo.ConnectionStatus (the devicestatus column of astpdrv_ext).
    /// </summary>
    [System.Flags]
    public enum DeviceConnectionStatus
    {
        DELETED = 0x01,
    }
}
