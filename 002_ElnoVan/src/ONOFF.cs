namespace ElnoVan
{
    /// <summary>
    /// Off/on as the settings store it (0/1).
    /// </summary>
    public enum ONOFF
    {
        OFF = 0,
        ON = 1
    }
}
