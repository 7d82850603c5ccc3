/*
 * A memory stream that puts itself back into a shared blocking collection when disposed instead of
 * releasing its buffer. It rewinds to the start first so the next user reads from position zero.
 * MDispose performs the real disposal.
 */
using System.Collections.Concurrent;
using System.IO;

namespace SelbeNix.ViewModels
{
    public class UdMemoryStream : MemoryStream
    {
        private BlockingCollection<UdMemoryStream> _recycleBin;
        public UdMemoryStream()
        {
        }
        public UdMemoryStream(byte[] buff) : base(buff)
        {
        }

        public UdMemoryStream(byte[] buff, int idx, int count, bool writable, ref BlockingCollection<UdMemoryStream> recycleBin)
            : base(buff, idx, count, writable)
        {
            _recycleBin = recycleBin;
        }

        protected override void Dispose(bool disposing)
        {

            this.Seek(0, SeekOrigin.Begin);
            // Streams built without a recycle bin are only rewound by Dispose, never released.
            _recycleBin?.TryAdd(this);
        }
        public void MDispose()
        {
            base.Dispose(true);
        }
    }
}
