namespace ElnoVan.View
{
    /// <summary>
    /// The splash window as App drives it from another thread.
    /// </summary>
    public interface ISplashScreen
    {
        void UpdateVersionString(string version);
        void AddMessage(string message);
        void CloseScreen();
        void SetTopMost(bool topmost);
    }
}
