/*
 * Tests the portability I/O layer against a fresh temporary folder for each test. It covers text
 * writing and line reading, directory listing, memory stream seeking, zip writing and reading
 * through the stream and file APIs, and a CRC-32 check.
 */
using System;
using System.IO;
using System.Text;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Io.Zip;
using Xunit;

namespace Client.Tests.Portability
{
    public class IoTests : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name gives each test instance its own folder, so repeated or
        /// parallel runs don't collide.
        /// </summary>
        private readonly string mDir = Path.Combine(Path.GetTempPath(), "spcf-io-" + Guid.NewGuid().ToString("N"));

        public IoTests()
        {
            Directory.CreateDirectory(mDir);
        }

        public void Dispose()
        {
            // The recursive delete removes whatever a test left in the folder.
            Directory.Delete(mDir, true);
        }

        [Fact]
        public void WriterAndReaderRoundTripTextFile()
        {
            string path = Path.Combine(mDir, "a.txt");
            SpcfWriter writer = SpcfFile.OpenForTextWriting(path);
            // The text ends without a newline, so the second ReadLine still returns "line2" and
            // the third returns null at end of file.
            writer.Write("line1\nline2");
            writer.Close();

            SpcfFile file = SpcfFile.CreateInstance(path);
            Assert.True(file.Exists());
            SpcfReader reader = file.OpenForTextReading();
            Assert.Equal("line1", reader.ReadLine());
            Assert.Equal("line2", reader.ReadLine());
            Assert.Null(reader.ReadLine());
            reader.Close();
        }

        [Fact]
        public void DirectoryListsFilesAndSubdirectories()
        {
            File.WriteAllText(Path.Combine(mDir, "f.txt"), "x");
            Directory.CreateDirectory(Path.Combine(mDir, "sub"));

            Assert.True(SpcfFileSystemEntry.IsDirectory(mDir));
            // A file path is not a directory, so Exists on the directory type returns false for
            // it.
            Assert.False(SpcfDirectory.Exists(Path.Combine(mDir, "f.txt")));
            SpcfFileSystemEntry[] entries = SpcfDirectory.ListEntries(mDir);
            // Files and subfolders are listed together, so one file plus one folder gives two
            // entries.
            Assert.Equal(2, entries.Length);
            SpcfFileSystemEntry file = Array.Find(entries, e => e.Name == "f.txt");
            SpcfFileSystemEntry sub = Array.Find(entries, e => e.Name == "sub");
            Assert.IsAssignableFrom<SpcfFile>(file);
            Assert.IsAssignableFrom<SpcfDirectory>(sub);
            Assert.True(sub.IsDirectory());
        }

        [Fact]
        public void MemoryStreamSeeksAndReadsBack()
        {
            SpcfMemoryStream stream = new SpcfMemoryStream();
            stream.Write((byte)1);
            // Writing one byte and then three from an array leaves a length of 4. The position
            // must be sought back to the start before the bytes are read.
            stream.Write(new byte[] { 2, 3, 4 }, 0, 3);
            Assert.Equal(4, stream.Length);
            stream.Seek(0, SpcfSeekOriginEnum.Begin);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, stream.ReadBytes(4));

            // The é takes two bytes in UTF-8, so this checks that the reader decodes UTF-8 rather
            // than treating each byte as a character.
            SpcfReader reader = SpcfReader.CreateInstance(new SpcfMemoryStream(Encoding.UTF8.GetBytes("h\u00e9llo\n")));
            Assert.Equal("h\u00e9llo", reader.ReadLine());
        }

        [Fact]
        public void ZipWrittenThenReadBack()
        {
            byte[] content = Encoding.UTF8.GetBytes("hello zip");
            SpcfMemoryStream zipped = new SpcfMemoryStream();
            SpcfZipWriter writer = SpcfZipWriter.CreateInstance(zipped);
            writer.PutNextEntry(SpcfZipEntry.CreateInstance("a.txt"));
            writer.Write(content, 0, content.Length);
            writer.CloseEntry();
            // Closing the writer closes (and empties) the memory stream under it.
            writer.Finish();
            // ToArray must run before Close, while the stream still holds the archive that Finish
            // completed.
            byte[] archive = zipped.ToArray();
            writer.Close();

            SpcfZipReader reader = SpcfZipReader.CreateInstance(new SpcfMemoryStream(archive));
            Assert.Equal("a.txt", reader.NextEntry.Name);
            byte[] buffer = new byte[64];
            int read = reader.Read(buffer, 0, buffer.Length);
            Assert.Equal("hello zip", Encoding.UTF8.GetString(buffer, 0, read));
            // After the only entry, NextEntry gives null.
            Assert.Null(reader.NextEntry);
            reader.Close();

            string path = Path.Combine(mDir, "a.zip");
            File.WriteAllBytes(path, archive);
            SpcfZipFile zipFile = SpcfZipFile.CreateInstance(path);
            Assert.Equal(1, zipFile.ZipEntriesCount);
            SpcfZipEntry entry = zipFile.GetEntry("a.txt");
            SpcfCRC32 crc = SpcfCRC32.CreateInstance();
            crc.Update(content, 0, content.Length);
            // The entry's stored CRC must equal the one computed here over the same content.
            Assert.Equal(crc.Value, entry.Crc);
            Assert.Equal(content, zipFile.GetInputStream(entry).ReadBytes(content.Length));
            Assert.Null(zipFile.GetEntry("missing"));
            zipFile.Close();
        }

        [Fact]
        public void ZipWriterWithoutEntriesFailsOnClose()
        {
            SpcfZipWriter writer = SpcfZipWriter.CreateInstance(new SpcfMemoryStream());
            // Closing a writer that never received an entry is expected to throw.
            Assert.Throws<SpcfIOException>(() => writer.Close());
        }

        [Fact]
        public void Crc32MatchesStandardCheckValue()
        {
            SpcfCRC32 crc = SpcfCRC32.CreateInstance();
            crc.Update(Encoding.ASCII.GetBytes("123456789"));
            // 0xCBF43926 is the standard CRC-32 check value for the ASCII digits 1 to 9.
            Assert.Equal(0xCBF43926L, crc.Value);
        }
    }
}
