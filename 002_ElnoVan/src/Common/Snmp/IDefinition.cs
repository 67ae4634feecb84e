/*
 * A node in a MIB definition tree, with links to its parent and children, lookup of a child by
 * index, and the node's numeric OID form.
 */
using System.Collections.Generic;

namespace ElnoVan.Common.Snmp
{
    public interface IDefinition : IEntity
    {
        IEnumerable<IDefinition> Children { get; }
        IDefinition ParentDefinition { get; }
        IDefinition GetChildAt(uint index);
        uint[] GetNumericalForm();
        DefinitionType Type { get; }
        IEntity Entity { get; }
    }
}
