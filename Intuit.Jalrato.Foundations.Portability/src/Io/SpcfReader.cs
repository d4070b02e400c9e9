using System;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
    /// <summary>
    /// This is the base character reader. Concrete readers come from the factory, and ReadChars is
    /// built on top of Read.
    /// </summary>
    public abstract class SpcfReader
    {
        /**
* Closes the delegate reader
*
* @throws SpcfIOException
*/
        public abstract void Close();

        /**
* @see Reader#read(char[], int, int)
*/
        public abstract int Read(char[] buffer, int offset, int count);

        /**
* @see Reader#read()
*/
        public abstract char ReadChar();

        /**
* @see BufferedReader#readLine()
*/
        public abstract String ReadLine();

        /**
* @return name of the encoding of the reader
*/
        public abstract SpcfEncoding TextEncoding
        {
            get;
        }

        /**
* creates a reader for the given file and encoding.
* If encoding is <code>null</code> & <code>binaryStream</code>. > is a SpcfFileReader - use the file encoding
* for the reader. If it is not a file reader - use the default encoding.
* If <code>encoding</code> is <code>SpcfEncoding.BINARY</code>, returns a reader that passes bytes straight up.
*@param binaryStream strem to create the reader from
*@param encoding encoding to use when reading the input stream
*@return Configured <code>SpcfReader</code>
*@throws SpcfUnsupportedEncodingException
*/
        public static SpcfReader CreateInstance(SpcfStream binaryStream, SpcfEncoding encoding)
        {
            return SpcfFactory.Instance.CreateReader(binaryStream, encoding);
        }

        /**
* creates a reader for the given stream using the UTF-8 encoding
*@param binaryStream stream to create the reader from
*@return Configured <code>SpcfReader</code>
*@throws SpcfUnsupportedEncodingException
*/
        public static SpcfReader CreateInstance(SpcfStream binaryStream)
        {
            // When no encoding is given, UTF-8 is used.
            return SpcfFactory.Instance.CreateReader(binaryStream, SpcfEncoding.Utf8);
        }

        /**
* helper function to read characters from the the input stream. Handles
* count smaller then the stream size as well as empty streams.
*/
        public virtual char[] ReadChars(int count)
        {
            // The count is validated before the buffer is allocated, so a bad count fails before
            // any array is created.
            SpcfParamValidator.CheckIsPositive(count, "Count");
            char[] chars = new char[count];
            int charsRead = Read(chars, 0, count);
            // Read returns -1 at the end of the stream and 0 when nothing is read; both give an
            // empty array here instead of a buffer of unread characters.
            if (charsRead <= 0)
                return new char[0];
            // A short read is trimmed, so the result never holds unread filler. For example,
            // asking for 10 and reading 4 returns 4 characters.
            if (charsRead < count)
                return SpcfArraysUtil.Resize<char>(chars, charsRead);
            return chars;
        }
    } // class
}
