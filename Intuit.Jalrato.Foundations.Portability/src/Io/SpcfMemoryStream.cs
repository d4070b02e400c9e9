/*
 * Implements a byte stream held in a growable array. mBuffer is the capacity, mCount is the
 * logical length, and mCurrentPosition is the cursor, which Seek may move past mCount. Writes grow
 * the array through Resize and raise mCount when they end beyond it, while reads stop at mCount.
 * Close drops the array and clears mIsOpen, after which each member that checks mIsOpen throws
 * SpcfIOException.
 */
using System;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
	public class SpcfMemoryStream : SpcfStream
	{
		#region Fields
		
		private const int DefaultBufferSize = 32;
		private const int MaximumBufferSize = int.MaxValue;
		
		protected byte[] mBuffer = null;
		protected int mCurrentPosition = 0;
		protected int mCount = 0;
		protected bool mIsOpen = false;
		#endregion		
		
		#region Constructors
		
		public SpcfMemoryStream()
			: this(SpcfMemoryStream.DefaultBufferSize)
		{ }
	
		public SpcfMemoryStream(int size)
		{
			// Sizes of zero or below fall back to 32 bytes, so the array is never empty and the
			// doubling in Resize always grows it.
			int newBufferSize = (size > 0 ? size : SpcfMemoryStream.DefaultBufferSize);
			
			mBuffer				= new Byte[newBufferSize];
			mCount				= 0;
			mIsOpen				= true;
			mCurrentPosition	= 0;
		}
		
		/// <summary>
		/// The chained constructor copies the bytes through this(count), so an empty array still
		/// gets a 32-byte buffer.
		/// </summary>
		public SpcfMemoryStream(byte[] buffer)
			: this(buffer, 0, (buffer != null ? buffer.Length : 0))
		{
			mCount = (buffer != null ? buffer.Length : 0);
		}
		
		public SpcfMemoryStream(byte[] buffer, int offset, int count)
			: this(count)
		{
			SpcfParamValidator.CheckArrayParams(buffer, offset, count);
			
			SpcfArraysUtil.Copy(buffer, offset, mBuffer, 0, count);
			mCount = count;
		}
		#endregion
		
		
		#region Methods
		
		public static SpcfMemoryStream CreateInstance()
		{
			return new SpcfMemoryStream();
		}
		
		public static SpcfMemoryStream CreateInstance(int size)
		{
			return new SpcfMemoryStream(size);
		}
		
		public static SpcfMemoryStream CreateInstance(byte[] buffer)
		{
			return new SpcfMemoryStream(buffer);
		}
		
		public static SpcfMemoryStream CreateInstance(byte[] buffer, int offset, int count)
		{
			return new SpcfMemoryStream(buffer, offset, count);
		}
		
		public virtual byte[] ToArray()
		{
			if(!mIsOpen)
				throw new SpcfIOException();
			
			// Copies only the first mCount bytes and leaves out the spare capacity.
			byte[] data = new byte[mCount];
			SpcfArraysUtil.Copy(mBuffer, 0, data, 0, mCount);
			
			return data;
		}
		
		public virtual void WriteTo(SpcfStream binaryStream)
		{
			if(!mIsOpen)
				throw new SpcfIOException();
			
			SpcfParamValidator.CheckIsNotNull(binaryStream, "Binary Stream");
			// Writes only the logical content, not the whole buffer.
			binaryStream.Write(mBuffer, 0, mCount);
		}
		
		public override void Close()
		{
			mBuffer				= null;
			mIsOpen				= false;
			mCurrentPosition	= 0;
			mCount				= 0;
		}
		
		public override void Flush()
		{
			if(!mIsOpen)
				throw new SpcfIOException();
		}
		
		public override bool CanRead()
		{
			return mIsOpen;
		}
		
		public override bool CanSeek()
		{
			return mIsOpen;
		}
		
		public override bool CanWrite()
		{
			return mIsOpen;
		}
		
		public override byte PeekByte()
		{
			if(!mIsOpen)
				throw new SpcfIOException();
			
			// Reads without moving the cursor. A cursor that was seeked past mCount throws rather
			// than returning spare buffer bytes.
			if(mCurrentPosition >= mCount || mCurrentPosition < 0)
				throw new SpcfEofException();
		
			return mBuffer[mCurrentPosition];
		}
		
		public override int Read(byte[] buffer, int offset, int count)
		{
			if(!mIsOpen)
				throw new SpcfIOException();
			
			SpcfParamValidator.CheckArrayParams(buffer, offset, count);
			
			// We should return 0 if count is zero.
			// see .Net documentation http://msdn.microsoft.com/en-us/library/system.io.memorystream.read.aspx
			if(count == 0)
				return 0;
			
			// A zero count returns 0 even at the end, because that check runs first. Otherwise,
			// reading at or past the end returns -1.
			if(mCurrentPosition >= mCount)
				return -1;
			
			int remains = mCount - mCurrentPosition;
			int rc		= (count < remains ? count : remains);
			
			if(rc <= 0)
				return 0;
			
			for(int i=0; i<rc; i++)
			{
				buffer[offset+i] = mBuffer[mCurrentPosition+i];
			}
			
			mCurrentPosition += rc;
			return rc;
		}
		
		public override byte ReadByte()
		{
			if(!mIsOpen)
				throw new SpcfIOException();
			
			// Unlike Read, ReadByte signals the end by throwing SpcfEofException.
			if(mCurrentPosition >= mCount)
				throw new SpcfEofException();
			
			byte rb = mBuffer[mCurrentPosition];
				
			mCurrentPosition ++;
			return rb;
		}
		
		/// <summary>
		/// Resizes the underlying buffer to support storing at least additional more bytes.
		/// If the buffer exceeds MaximumBufferSize, an SpcfIOException is thrown.
		/// </summary>
		/// <param name="additional">The number of additional bytes to support in the next write to the memory stream</param>
		protected virtual void Resize(int additional)
		{
			// Using longs keeps mCount + additional from overflowing int. Capacity at least
			// doubles: a 32-byte buffer holding 30 that needs 10 more grows to 64, while needing
			// 100 grows straight to 100. A zero or negative additional leaves the buffer alone.
			long requiredLength = (long)mCount + (long)additional;
			long currentLength = mBuffer.Length;
			
			if(requiredLength > currentLength)
			{
				long newLength = currentLength * 2;
				
				if(newLength < requiredLength)
					newLength = requiredLength;
				
				if(newLength >= SpcfMemoryStream.MaximumBufferSize)
					throw new SpcfIOException("Memory stream exceeds maximum size allowed.");
				
				mBuffer = SpcfArraysUtil.Resize(mBuffer, (int) newLength);
			}
		}
		
		public override long Seek(long position, SpcfSeekOriginEnum origin)
		{
			if(!mIsOpen)
				throw new SpcfIOException();
			
			// An origin that matches none of the three branches leaves newPos at 0.
			long newPos = 0;

			if(origin == SpcfSeekOriginEnum.FromBeginning)
			{
				newPos = position;
			}
			else if(origin == SpcfSeekOriginEnum.FromCurrentPosition)
			{
				newPos = mCurrentPosition + position;
			}
			else if(origin == SpcfSeekOriginEnum.FromEnd)
			{
				// FromEnd counts from mCount: with mCount 10, Seek(-4, FromEnd) lands at 6.
				newPos = mCount + position;
			}
			
			if(newPos > SpcfMemoryStream.MaximumBufferSize)
				throw new SpcfIOException("Cannot seek past the MaximumBufferSize of the memory stream buffer.");
			
			if(newPos < 0)
				throw new SpcfIOException("Cannot seek past the beginning of an input stream.");
				
			mCurrentPosition = (int) newPos;
		
			return mCurrentPosition;
		}
		
		public override void Write(byte b)
		{
			if(!mIsOpen)
				throw new SpcfIOException();
		
			// The extra space is measured from mCount to the end of the write. With mCount 10 and
			// the cursor at 12, one byte needs 3 more, reaching 13. The skipped bytes 10 and 11
			// become part of Length with whatever the buffer held there.
			Resize(mCurrentPosition - mCount + 1);
			
			mBuffer[mCurrentPosition] = b;
			mCurrentPosition++;
			
			if(mCurrentPosition > mCount)
				mCount = mCurrentPosition;		
		}
		
		public override void Write(byte[] buffer, int offset, int count)
		{
			if(!mIsOpen)
				throw new SpcfIOException();
		
			SpcfParamValidator.CheckArrayParams(buffer, offset, count);
			
			// Uses the same sizing as the single-byte Write, extended to count bytes.
			Resize(mCurrentPosition - mCount + count);

			for(int i = 0; i < count; i++)
			{
				mBuffer[mCurrentPosition + i] = buffer[offset + i];
			}
			
			mCurrentPosition += count;
			
			if(mCurrentPosition > mCount)
				mCount = mCurrentPosition;
		}
		#endregion
		
		
		#region Properties
		
		public virtual byte[] Buffer
		{
			get
			{
				if(!mIsOpen)
					throw new SpcfIOException();
				
				// Returns the live internal array, not a copy. It can be longer than Length, and a
				// later Resize replaces it with a new array.
				return mBuffer; 
			}
		}
		
		public override long Length
		{
			get
			{
				if(!mIsOpen)
					throw new SpcfIOException();
				
				return mCount;
			}
		}
		
		public override long Position
		{
			get
			{
				if(!mIsOpen)
					throw new SpcfIOException();
				
				return mCurrentPosition;
			}
		}
		#endregion
	}
}
