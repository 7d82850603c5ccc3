/*
 * A memory stream whose disposal can be switched off: while AllowDispose is false, Dispose returns
 * early and the stream stays open.
 */
using System.Collections.Concurrent;
using System.IO;

namespace SelbeNix.ViewModels
{
    public class DisposeLockableMemoryStream : MemoryStream
    {
        public DisposeLockableMemoryStream(bool allowDispose)
        {
            AllowDispose = allowDispose;
        }

        public bool AllowDispose { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (!AllowDispose)
            {
                return;
            }

            base.Dispose(disposing);
        }
    }
}
