using System;

namespace ElnoVan.Common
{
    /// <summary>
    /// Dispose pattern base of the client's own copies of the device classes: Cleanup runs once.
    /// </summary>
    public abstract class DisposableObject : IDisposable
    {
        protected bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            Cleanup();
            GC.SuppressFinalize(this);
        }

        protected virtual void Cleanup() { }
    }
}
