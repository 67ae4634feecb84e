namespace Mivolix.EDAdmin.ComLib.Dto.Alert
{
    /// <summary>
    /// アラートの種類
    /// </summary>
    public enum AlertType
    {
        /// <summary>
        /// These numbers are carried as a plain int in AlertData.AlertType. Changing a value would
        /// change the meaning of alerts already stored or sent.
        /// </summary>
        PaperJam = 1,
        PaperEmpty = 2,
        AccessoryLow = 3,
        AccessoryEmpty = 4,
        ServiceCall = 5,
        CoverOpen = 6,
        StackerFull = 7,
        GlassDirty = 8,
        RegularCleaning = 9,
        DoubleFeed = 10,
        SensorCleaning = 11,
        PaperProtetction = 12,
        CS_RegularCleaning = 13,
        Other = 14
    }
}
