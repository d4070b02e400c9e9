using System;
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
    /// <summary>
    /// This is the base character writer, the counterpart of SpcfReader. Concrete writers come
    /// from the factory or from SpcfFile.OpenForTextWriting/OpenForTextAppending.
    /// </summary>
    public abstract class SpcfWriter
    {
        /**
* Flushes and closes the delegate writer
*
* @throws SpcfIOException
*/
        public abstract void Close();

        /**
* @see Writer#flush()
*/
        public abstract void Flush();

        /**
* @return name of the encoding of the writer
*/
        public abstract SpcfEncoding TextEncoding
        {
            get;
        }

        /**
* @see Writer#write(int)
*/
        public abstract void Write(char c);

        /**
* @see Writer#write(char[], int, int)
*/
        public abstract void Write(char[] buffer, int offset, int count);

        /**
* @see Writer#write(String)
*/
        public abstract void Write(String s);

        /**
* creates a writer for the given stream and encoding.
*@param binaryStream stream to write the text to
*@param encoding encoding to use when writing to the stream
*@return Configured <code>SpcfWriter</code>
*@throws SpcfUnsupportedEncodingException
*/
        public static SpcfWriter CreateInstance(SpcfStream binaryStream, SpcfEncoding encoding)
        {
            return SpcfFactory.Instance.CreateWriter(binaryStream, encoding);
        }

        /**
* creates a writer for the given stream using the UTF-8 encoding
*@param binaryStream stream to write the text to
*@return Configured <code>SpcfWriter</code>
*/
        public static SpcfWriter CreateInstance(SpcfStream binaryStream)
        {
            // When no encoding is given, UTF-8 is used.
            return SpcfFactory.Instance.CreateWriter(binaryStream, SpcfEncoding.Utf8);
        }
    } // class
}
