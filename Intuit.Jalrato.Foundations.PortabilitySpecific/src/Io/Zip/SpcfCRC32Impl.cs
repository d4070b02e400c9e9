/*
 * Every Update feeds bytes into one running SharpZipLib Crc32 kept for the life of the instance.
 * Value reads the checksum so far without resetting it, and Reset starts a new one.
 */
using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io.Zip;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip
{
    /// <summary>
    /// CRC-32 checksum (the one zip entries carry) over SharpZipLib's Crc32.
    /// </summary>
    public class SpcfCRC32Impl : SpcfCRC32
    {
        /// <summary>
        /// The running checksum state, made with the instance and cleared only by Reset.
        /// </summary>
        private ICSharpCode.SharpZipLib.Checksum.Crc32 mPlatformSpecific = new ICSharpCode.SharpZipLib.Checksum.Crc32();

        public SpcfCRC32Impl()
        {
        }

        public override long Value
        {
            get { return mPlatformSpecific.Value; }
        }

        public override void Update(byte[] a)
        {
            // An error reports the parameter as "buffer".
            SpcfParamValidator.CheckIsNotNull(a, "buffer");
            mPlatformSpecific.Update(a);
        }

        /// <summary>
        /// Adds one byte, the low 8 bits of a.
        /// </summary>
        public override void Update(int a)
        {
            mPlatformSpecific.Update(a);
        }

        public override void Update(byte[] a, int b, int c)
        {
            // b is the offset and c the count; they are checked against a before the ArraySegment
            // is built.
            SpcfParamValidator.CheckArrayParams(a, b, c);
            // The segment covers a[b] through a[b + c - 1]; with b = 2 and c = 3 it adds bytes 2,
            // 3 and 4.
            mPlatformSpecific.Update(new ArraySegment<byte>(a, b, c));
        }

        public override void Reset()
        {
            mPlatformSpecific.Reset();
        }
    }
}
