using System;
using System.Threading;

namespace Ninject.Infrastructure.Disposal
{
    /// <summary>
    /// Base class for objects that can be disposed.
    /// </summary>
    public abstract class DisposableObject : IDisposableObject
    {
        /// <summary>
        /// Gets a value indicating whether this instance is disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Releases resources held by the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Releases resources held by the object.
        /// </summary>
        /// <param name="disposing"><c>True</c> if called manually, <c>false</c> if by the garbage collector.</param>
        public virtual void Dispose(bool disposing)
        {
            bool lockTaken = false;
            try {
                Monitor.Enter(this, ref lockTaken);
            if (disposing && !this.IsDisposed)
            {
                this.IsDisposed = true;
                GC.SuppressFinalize(this);
            }
            } finally {
            if (lockTaken) Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="DisposableObject"/> class.
        /// </summary>
        ~DisposableObject()
        {
            this.Dispose(false);
        }
    }
}
