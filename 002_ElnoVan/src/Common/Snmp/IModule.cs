/*
 * A MIB module: its name, its objects and entities, its type assignments keyed by name, and its
 * dependents.
 */
using System.Collections.Generic;

namespace ElnoVan.Common.Snmp
{
    public interface IModule
    {
        string Name { get; }
        IList<IEntity> Objects { get; }
        IList<IEntity> Entities { get; }
        IDictionary<string, ITypeAssignment> Types { get; }
        IList<string> Dependents { get; }
    }
}
