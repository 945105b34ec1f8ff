using System;

namespace Lantaria.Logging
{
    public abstract class BaseDisposable : IDisposable
    {
        public bool IsDisposed { get; private set; }

        ~BaseDisposable()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            Dispose(true);
            IsDisposed = true;
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
