using System;
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
    /// <summary>
     /// Decorator for system.string that approximates the function of a reader.
    /// 
     /// This class implememts a character stream that read from system.string
    /// </summary>

    public class SpcfStringReader : SpcfReader
    {

        /// <summary>
        /// This becomes null after Close, and every read method checks for that first.
        /// </summary>
        protected SpcfStringBuilder mStringBuilder = null;
        /// <summary>
        /// The position only moves forward and is never reset, so the reader is used once from
        /// start to end.
        /// </summary>
        protected int mCurrentPosition = 0;

        /**
* Creates a new SpcfStringReader.
*
* @param s the system.string providing the character stream.
* @throws SpcfNullPointerException if the system.string
* is null.
*/
        public SpcfStringReader(string s)
        {
            SpcfParamValidator.CheckIsNotNull(s, "Input String");
            mStringBuilder = SpcfFactory.Instance.CreateStringBuilder(s);
        }

        public SpcfStringReader(SpcfStringBuilder stringBuilder)
        {
            SpcfParamValidator.CheckIsNotNull(stringBuilder, "Input String Builder");
            mStringBuilder = stringBuilder;
        }

        /// <summary>
        /// Entry point for factory string reader creation.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static SpcfStringReader CreateInstance(string s)
        {
            return new SpcfStringReader(s);
        }


        /// <summary>
        /// Entry point for factory string reader creation.
        /// </summary>
        /// <param name="stringBuilder"></param>
        /// <returns></returns>
        public static SpcfStringReader CreateInstance(SpcfStringBuilder stringBuilder)
        {
            return new SpcfStringReader(stringBuilder);
        }

        /**
     * Closes the character string reader stream (by setting stream to null).
     *
     * @see Reader#close()
     */
        public override void Close()
        {
            mStringBuilder = null;
        }

        /**
* @see Reader#read(char[], int, int)
*/
        public override int Read(char[] buffer, int offset, int count)
        {
            // After Close, reads fail instead of returning data.
            if (mStringBuilder == null) throw new SpcfIOException();

            SpcfParamValidator.CheckArrayParams(buffer, offset, count);

            // A zero count returns 0 before the end-of-stream check, so it never returns -1.
            if (count == 0) return 0;

            int stringBuilderLength = mStringBuilder.Length;
            if (mCurrentPosition >= stringBuilderLength)
                return -1;

            int diff = stringBuilderLength - mCurrentPosition;
            // This copies the smaller of what was asked for and what is left. For example, with 3
            // characters left and 10 requested, 3 are copied.
            int result = count < diff ? count : diff; // compare and get min

            // This copies the characters from mCurrentPosition up to, but not including,
            // mCurrentPosition + result.
            SpcfStringUtil.GetChars(mStringBuilder.ToString(), mCurrentPosition, mCurrentPosition + result, buffer, offset);

            mCurrentPosition += result;

            return result;
        }

        /**
     * @see Reader#read()
     */
        public override char ReadChar()
        {
            if (mStringBuilder == null) throw new SpcfIOException();

            int stringBuilderLength = mStringBuilder.Length;
            int diff = stringBuilderLength - mCurrentPosition;
            // Unlike Read, the end of the stream is signalled by an exception rather than a return
            // value.
            if (diff <= 0) throw new SpcfEofException();

            char result = mStringBuilder.CharAt(mCurrentPosition);
            mCurrentPosition++;
            return result;
        }

        /**
* @see BufferedReader#readLine()
*/
        public override String ReadLine()
        {
            if (mStringBuilder == null) throw new SpcfIOException();

            int stringBuilderLength = mStringBuilder.Length;
            // Null means the end of the stream. An empty line returns an empty string, which is
            // different from null.
            if (mCurrentPosition >= stringBuilderLength)
                return null;

            SpcfStringBuilder sb = SpcfStringBuilder.CreateInstance();
            bool eolFound = false;

            while (!eolFound && mCurrentPosition < stringBuilderLength)
            {
                char ch = mStringBuilder.CharAt(mCurrentPosition);
                mCurrentPosition++;
                // Both "\r\n" and a lone "\r" end a line, and the "\n" is consumed so that the
                // next call does not return an extra empty line.
                if (ch == '\r')
                {
                    eolFound = true;
                    if (mCurrentPosition < stringBuilderLength)
                    {
                        char possibleLF = mStringBuilder.CharAt(mCurrentPosition);
                        if (possibleLF == '\n')
                            mCurrentPosition++;
                    }
                }
                else if (ch == '\n')
                {
                    eolFound = true;
                }
                else
                {
                    sb.Append(ch);
                }
            }
            // The last line is returned even when no line ending follows it.
            return sb.ToString();
        }

        /// <summary>
        /// This exposes the builder the reader uses, so changes made to it change what is still
        /// left to read.
        /// </summary>
        public virtual SpcfStringBuilder StringBuilder
        {
            get
            {
                return mStringBuilder;
            }
        }

        /// <summary>
        ///  Character encoding that can be used to read character strings
        /// </summary>
        public override SpcfEncoding TextEncoding
        {
            get
            {
                // Text is already held as characters, so the value is fixed at UTF-8 and is not
                // read from any source.
                return SpcfEncoding.Utf8;
            }
        }
    } // class
}
