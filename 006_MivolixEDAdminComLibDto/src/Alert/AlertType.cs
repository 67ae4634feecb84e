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
        Other = 14,
        // Names the admin client (002) uses. Where the agent watches the same alert, an alias of its value:
        EmergencyAlert = Other,             // agent 14 (OTHER): a printer alert of no other kind
        TonerLow = AccessoryLow,            // agent 3 (ACCESSORYLOW): supply level low
        TonerCartridge = AccessoryEmpty,    // agent 4 (ACCESSORYEMPTY): supply empty
        ServiceCallCode = ServiceCall,      // agent 5 (SERVICECALL)
        MaintenanceKit = RegularCleaning,   // agent 9 (REGULAR_MAINTENANCE): maintenance due
        // The agent watches none of these (SNMP traps, no answer, part life, counters): values of their own, outside
        // the agent's 1-14, so a template of such a type is stored and listed but never mailed.
        ColdStartAlert = 101,
        WarmStartAlert = 102,
        LinkDownAlert = 103,
        LinkUpAlert = 104,
        NotReceiveEvent = 105,
        LifeStatusLow = 106,
        FuserCleanerBlock = 107,
        JobLogTonerOver = 108,
        CounterOver = 109
    }
}
