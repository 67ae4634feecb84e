namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of AlertTemplateGroupContainer.
    /// </summary>
    public class AlertTemplateGroupContainer
    {
        /// <summary>
        /// AlertTemplate
        /// </summary>
        public AlertTemplate AlertTemplate;

        /// <summary>
        /// Alert group count.
        /// </summary>
        public int AlertGroupCount;
    }
}
