using System;

namespace ElnoVan.Common
{
    /// <summary>
    /// A record of an imported file that does not have the expected form.
    /// </summary>
    public class ImportDataException : Exception
    {
        public ImportDataException(string message)
            : base(message)
        {
        }
    }
}
