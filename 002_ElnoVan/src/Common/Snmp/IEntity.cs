/*
 * A named MIB entity with its module, parent name, numeric value and description.
 */
namespace ElnoVan.Common.Snmp
{
    public interface IEntity : IConstruct
    {
        string ModuleName { get; }
        string Name { get; }
        string Parent { get; set; }
        uint Value { get; }
        string Description { get; }
    }
}
