using System;
using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.Portability.Security
{
	/// <summary> 
	/// This interface represents a key specification
	/// </summary>
	public class SpcfKeySpec
	{
		/// <summary>
		/// A plain settings holder that does no validation; zero counts and null values stay as
		/// given until a consumer checks them.
		/// </summary>
		private string password = null;
		private byte[] salt = null;
		private int iterationCount = 0;
		private int keySize = 0;
		private SpcfPasswordQualitySpec spec = null;
		private string algorithm = null;
		/// <summary>
		/// Default pseudo-random function, used unless one is set.
		/// </summary>
		private string prf = "HMAC-SHA1";
		
		
		public SpcfKeySpec()
		{
		}

        public static SpcfKeySpec CreateInstance() {
            return new SpcfKeySpec();
        }
		
		/// <summary> returns the algorithm
		/// </summary>
		public virtual String Algorithm
		{
			get
			{
				return algorithm;
			}
			
			set
			{
				algorithm = value;
			}
			
		}
		/// <summary> returns the password
		/// </summary>
		public virtual String Password
		{
			get
			{
				return password;
			}
			
			set
			{
				password = value;
			}
			
		}
		/// <summary> returns the salt
		/// </summary>
		public virtual byte[] Salt
		{
			get
			{
				return salt;
			}
			
			// The array is stored by reference, so later changes by the caller are seen here.
			set
			{
				salt = value;
			}
			
		}
		/// <summary> returns the iteration count
		/// </summary>
		public virtual int IterationCount
		{
			get
			{
				return iterationCount;
			}
			
			set
			{
				iterationCount = value;
			}
			
		}
		/// <summary> returns the ketsize
		/// </summary>
		public virtual int KeySize
		{
			get
			{
				return keySize;
			}
			set
			{
				keySize = value;
			}
		}

		/// <summary> returns the password quality specification
		/// </summary>
		public virtual SpcfPasswordQualitySpec PasswordQualitySpec
		{
			get
			{
				return spec;
			}
			
			set
			{
				spec = value;
			}
			
		}
		
		
		/// <summary> returns the pseudo random function
		/// </summary>
		public virtual String PseudoRandomFunction
		{
			get
			{
				return prf;
			}
			
			set
			{
				prf = value;
			}
			
		}
	}
}
