/*
 * Holds two small types: FileEntry, a serializable name and size kept as strings, and
 * CustomStaticDataSource, which hands SharpZipLib one stream supplied in advance.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

namespace ElnoVan.ViewModel.Option
{
    #region "Classes"

    [Serializable]
    public class FileEntry
    {
        public string Name;
        public string Size;
    }

    public class CustomStaticDataSource : IStaticDataSource
    {
        private Stream _stream;

        // Implement method from IStaticDataSource
        public Stream GetSource()
        {
            return _stream;
        }

        // Call this to provide the static data
        public void SetStream(Stream inputStream)
        {
            _stream = inputStream;
            // Rewinding makes GetSource start at the first byte. A non-seekable stream throws
            // here.
            _stream.Position = 0;
        }
    }

    #endregion

}
