namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Marks a class as a database entity: one table (one .db file) named after the class.
    /// </summary>
    public interface IDatabaseEntity
    {
    }
}
