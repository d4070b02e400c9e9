namespace Intuit.Jalrato.Foundations.Portability.Security
{
	/// <summary>
	///  
	/// This class provides a consistant means for generating a derived key from a password and salt. The specific
	/// algorithm used to generate the key is based on the recommended specification of RSA+ Laboratories as defined
	/// in the <a href="ftp://ftp.rsasecurity.com/pub/pkcs/pkcs-5v2/pkcs5v2_0.pdf">PKCS #5 version 2.0 standard</a>. There are some differences
	/// between this methods API and the API referenced in the RFC, however, the core algorithm remains the same.
	/// The following is a grid of the differences:
	///  
	///  
	/// <table border="1" width="75%">
	/// <tr align="center">
	/// <td width="50%">RFC API Element</td><td width="50%">Framework API Element</td>
	/// </tr>
	/// <tr>
	/// <td>P - Password</td><td>KeySpec.Password</td>
	/// </tr>
	/// <tr>
	/// <td>S - Salt</td><td>KeySpec.Salt</td>
	/// </tr>
	/// <tr>
	/// <td>c - Iteration count</td><td>KeySpec.IterationCount</td>
	/// </tr>
	/// <tr>
	/// <td>dkLen - Desired length of the derived key (measured in octets, not bits)</td>
	/// <td>KeySpec.KeySize</td>
	/// </tr>
	/// <tr>
	/// <td>PRF - Pseudorandom function (must be supplied by callers)</td>
	/// <td>KeySpec.PseudoRandomFunction Optional- (If not supplied, defaults to HMAC/SHA-1)</td>
	/// </tr>
	/// </table>
	/// </summary>
	/// <remarks>
	/// WARNING: Per the RSA_Laboratories PKCS5 version 2.0 standard, section 6.2, caution must be exercised when
	/// specifying the desired key length. If a derived key longer than the underlying pseudorandom function is
	/// requested, the key derivation function must be rejected as unsuitable (e.g. HMAC/SHA-1 which outputs 160
	/// bits could never produce a requested key of 168 bits, which would be the size required when using Triple-DES).
	/// If you find yourself needing to use Triple-DES, you must use a more robust pseudorandom function (e.g. RC4),
	/// that can survive a brute force attack of 2 ** 168 if need be. 
	/// After collaboration with RSA Laboratories representatives at the RSA Conference 2001, it was deemed acceptable
	/// to concatenate the output from HMAC/SHA-1, HMAC/SHA-1 again (the second time with a different derived block
	/// index), and then use the first 168 bits of the concatenated string. This provision is already in effect in the
	/// implementing APIs behind this framework and should not concern the end developer with regards to prior
	/// mentioned provisions.
	/// </remarks>
	public abstract class SpcfPasswordDerivedKey
	{
	  /// <summary>
	  /// 
	  /// The keySpec instance variable holds the
	  /// reference to the SpcfKeySpec instance
	  /// that contains the specification parameters for password based key derivation.
	  /// </summary>
	  private SpcfKeySpec keySpec;


	  /// <summary>
	  /// 
	  /// This (protected) method is abstract.  Its implementation must be provided
	  /// by the implementor of this API.   It generates an array of pseudorandom
	  /// bytes to be used as a salt when generating a derived password-based key.
	  /// </summary>
	  /// <returns>
	  /// A byte array that represents a pseudorandom salt.
	  /// </returns>
	  protected abstract byte[] GenerateSalt();

	  /// <summary>
	  /// Receives the values after defaulting and validation. keySize is in bits (128, 168, 192,
	  /// 256 are the defaults chosen above). prf is passed straight from the key spec and is not
	  /// defaulted here, so it may be null.
	  /// </summary>
	  protected abstract byte[] GenerateKey(string password, byte[] salt, int iterationCount, int keySize, string prf);

	  public SpcfPasswordDerivedKey()
	  {
	  }

	  /// <summary>
	  /// Creates a new default implementation of this class.
	  /// </summary>
	  /// <returns>
	  /// A newly created 
	  /// <code>SpcfPasswordDerivedKey</code>
	  /// implementation.
	  /// </returns>
	  public static SpcfPasswordDerivedKey CreateInstance()
	  {
		// The factory decides which concrete subclass is returned, so salt and key generation
		// depend on that choice.
		return SpcfFactory.Instance.CreatePasswordDerivedKey();
	  }//End createInstance

	  /// <summary>
	  ///  
	  /// This method returns a derived key as generated from the value
	  /// of the keySpec instance of SpcfKeySpec.
	  /// </summary>
	  /// <returns>
	  /// An  instance of {@link com.intuit.jalrato.foundations.portability.security.SpcfKeyResult SpcfKeyResult}
	  /// that contains the derived key and salt used to generate it.
	  /// </returns>
	  /// <exception cref="com.intuit.jalrato.foundations.portability.exception.SpcfSecurityException">
	  /// This error indicates that there was a problem creating a derived key using the specified parameters
	  /// </exception>
	  public virtual SpcfKeyResult GetDerivedKey(SpcfKeySpec keySpec)
	  {
		// The password is checked before any defaulting, so a null password fails before a salt is
		// generated. A null keySpec fails here with a NullReferenceException rather than an
		// SpcfSecurityException.
		string password = keySpec.Password;

		if (password == null)
		{
		  throw new SpcfSecurityException("Password is not set.", SpcfPortabilityErrorEnum.PASSWORD_NULL);
		}

		// Retrieve PasswordQualitySpec from KeySpec object.
		SpcfPasswordQualitySpec pwdSpec = keySpec.PasswordQualitySpec;

		// If PasswordQualitySpec was not specified, then apply business rules specified by
		// SpcfIndustryBestPracticePasswordQualitySpec.
		if (pwdSpec == null)
		{
		  // When no quality spec is given, the best-practice spec is used instead, so a password
		  // always goes through a quality check.
		  pwdSpec = SpcfIndustryBestPracticePasswordQualitySpec.CreateInstance();
		}

		// Retrieve salt from KeySpec object.
		byte[] salt = keySpec.Salt;

		// If salt was not specified, then generate salt.
		if (salt == null)
		{
		  // A generated salt is returned in the result. The caller needs it to derive the same key
		  // again.
		  salt = GenerateSalt();
		}

		// Retrieve iterationCount from KeySpec object.
		int iterationCount = keySpec.IterationCount;

		// Zero means "not set" and becomes 2000. A negative count is not defaulted; it fails the
		// 1000 minimum in ValidateIterationCount.
		if (iterationCount == 0)
		{
		  // Client has not specified a value for iterationCount, so
		  // set iterationCount with the default value specified in SpcfPasswordDerivedKey.

		  iterationCount = 2000;
		}

		// Retrieve keySize from KeySpec object.
		int keySize = keySpec.KeySize;
		// Retrieve key cipher, which is used to set the default keySize.
		string algorithm = keySpec.Algorithm;

		// The algorithm name is consulted only when keySize is 0, so an explicit keySize wins over
		// the name. Names are matched ignoring case, so "aes-256" gives 256.
		if (keySize == 0 && algorithm != null)
		{
		  if (SpcfStringUtil.CompareStringsIgnoreCase(algorithm, "3DES") == 0) // "3DES"
		  {
			// The length of the derived key is 168 bits when using triple DES algorithms.
			keySize = 168;
		  }
		  else
		  {
			if (SpcfStringUtil.CompareStringsIgnoreCase(algorithm, "AES") == 0) // "AES"
			{
			  // The length of the derived key is 128 bits when using AES 128 bit algorithms.
			  keySize = 128;
			}
			else
			{
			  if (SpcfStringUtil.CompareStringsIgnoreCase(algorithm, "AES-192") == 0) // "AES-192"
			  {
				// The length of the derived key is 192 bits when using AES 192 bit algorithms.
				keySize = 192;
			  }
			  else
			  {
				if (SpcfStringUtil.CompareStringsIgnoreCase(algorithm, "AES-256") == 0) // "AES-256"
				{
				  // The length of the derived key is 256 bits when using AES 256 bit algorithms.
				  keySize = 256;
				}
				else
				{
				  // RC5 and any unrecognised name both end up at 128 bits.
				  if (SpcfStringUtil.CompareStringsIgnoreCase(algorithm, "RC5") == 0) // "RC5"
				  {
					// RC5 key cipher algorithm, set default key size = 128.
					keySize = 128;
				  }
				  else
				  {
					// Could not determine key cipher algorithm, set default key size = 128.
					keySize = 128;
				  }
				}
			  }
			}
		  }
		}

		// This catches keySize 0 with a null algorithm. A negative keySize is not defaulted and
		// fails ValidateKeySize.
		if (keySize == 0)
		{
		  // Could not determine key size, set default key size = 128.
		  keySize = 128;
		}

		// Validate all the parameters.
		ValidateParameters(password, salt, iterationCount, keySize, pwdSpec);

		// Generate derived key.
		byte[] key = GenerateKey(password, salt, iterationCount, keySize, keySpec.PseudoRandomFunction);

		// Create object that will contain salt and generated key.
		SpcfKeyResult keyResult = new SpcfKeyResult();

		// Set derived key.
		keyResult.Key = key;

		// Set salt.
		keyResult.Salt = salt;

		// Return object with salt and generated key.
		return keyResult;
	  }//End getDerivedKey

	  /// <summary>
	  /// Set-only. Its only reader is DerivedKey.
	  /// </summary>
	  public virtual SpcfKeySpec KeySpec
	  {
		  set
		  {
			this.keySpec = value;
		  }
	  }

	  /// <summary>
	  /// Each read derives the key again. When the spec has no salt, GenerateSalt runs on every
	  /// read, so two reads can return different keys. Reading this before KeySpec is set fails on
	  /// the null spec.
	  /// </summary>
	  public virtual SpcfKeyResult DerivedKey
	  {
		  get
		  {
			return GetDerivedKey(keySpec);
		  }
	  }



	  /// <summary>
	  /// 
	  /// This method validates all PBKDF2 parameters.
	  /// </summary>
	  /// <returns>
	  /// true -  All parameters passed validation successfully.
	  /// </returns>
	  private bool ValidateParameters(string password, byte[] salt, int iterationCount, int keySize, SpcfPasswordQualitySpec pwdSpec)
	  {
		// Validate salt.
		ValidateSalt(salt);
		// Validate iterationCount.
		ValidateIterationCount(iterationCount);
		// Validate password.
		ValidatePassword(password, pwdSpec);
		// Validate keySize.
		ValidateKeySize(keySize);

		// Each validator throws on failure, so reaching this line means every check passed. The
		// order is salt, iteration count, password, key size, and the first failure is the one
		// reported.
		return true;
	  }//End validateParameters


	  /// <summary>
	  /// This method validates the salt.
	  /// </summary>
	  /// <returns>
	  /// true - The salt passed validation successfully.
	  /// </returns>
	  private bool ValidateSalt(byte[] salt)
	  {
		// Part of validation block.
		if (salt.Length < 8)
		{
		  // Salt length is in bytes: 8 to 128 inclusive, which is 64 to 1024 bits.
		  throw new SpcfSecurityException("Salt array has less than the minimumu accepted length (64bits).", SpcfPortabilityErrorEnum.SALT_INVALID);
		}

		// Part of validation block.
		if (salt.Length > 128)
		{
		  throw new SpcfSecurityException("Salt array has more than the maximum accepted length (1024 bits).", SpcfPortabilityErrorEnum.SALT_INVALID);
		}

		return true;
	  }//End validateSalt

	  /// <summary>
	  /// This method validates the interation count.
	  /// </summary>
	  /// <returns>
	  /// true - The interation count passed validation successfully.
	  /// </returns>
	  private bool ValidateIterationCount(int iterationCount)
	  {
		// Part of validation block (iteration count).
		if (iterationCount < 1000)
		{
		  // The accepted range is 1000 to 10,000,000 inclusive. The default of 2000 falls inside
		  // it.
		  throw new SpcfSecurityException("Iteration count specified is less than minimum accepted count. (1000). ", SpcfPortabilityErrorEnum.ITERATION_COUNT_INVALID);
		}

		// Part of validation block (iteration count).
		if (iterationCount > 10000000)
		{
		  throw new SpcfSecurityException("Iteration count specified is more than the maximum accepted count. (10000000). ", SpcfPortabilityErrorEnum.ITERATION_COUNT_INVALID);
		}

		return true;
	  }//End validateIterationCount


	  /// <summary>
	  /// This method validates the key size.
	  /// </summary>
	  /// <returns>
	  /// true - The key size passed validation successfully.
	  /// </returns>
	  private bool ValidateKeySize(int keySize)
	  {
		// Part of validation block (key size).
		if (keySize < 128)
		{
		  // keySize is in bits: 128 to 5120 inclusive, so 5120 bits is 640 bytes. The smallest
		  // default, 128, sits exactly at the minimum.
		  throw new SpcfSecurityException("Key size specified is less than the minimum accepted length. (128 bits)", SpcfPortabilityErrorEnum.KEY_SIZE_INVALID);
		}

		// Part of validation block (key size).
		if (keySize > 5120)
		{
		  throw new SpcfSecurityException("Key size specified is more than the maximum accepted length. (5120 bits)", SpcfPortabilityErrorEnum.KEY_SIZE_INVALID);
		}

		return true;
	  }//End validateKeySize

	  /// <summary>
	  /// This method validates the password.
	  /// </summary>
	  /// <returns>
	  /// true - The password passed validation successfully.
	  /// </returns>
	  private bool ValidatePassword(string password, SpcfPasswordQualitySpec pwdSpec)
	  {
		// Part of validation block (password).
		if (password.Length < 1)
		{
		  // Length counts UTF-16 chars, so 1 to 256 is accepted. An empty string is rejected here
		  // before the quality rules run.
		  throw new SpcfSecurityException("Password length is less than the minimum accepted length. (1)", SpcfPortabilityErrorEnum.PASSWORD_INVALID);
		}

		// Part of validation block (password).
		if (password.Length > 256)
		{
		  throw new SpcfSecurityException("Password length is more than the maximum accepted length. (256)", SpcfPortabilityErrorEnum.PASSWORD_INVALID);
		}

		// Now that basic validation was done, let us validate
		// if the password meets all business rules.
		SpcfPasswordQualityValidator quality = SpcfPasswordQualityValidator.CreateInstance();

		// A quality failure is rethrown as PASSWORD_INVALID with the original ErrorId prefixed to
		// its message. Only the ErrorId and Message of the original exception are carried over.
		try
		{
		  // Apply the business rules validation based on
		  // the SpcfPasswordQualitySpec instance.
		  quality.ValidatePassword(password, pwdSpec);
		}
		catch (SpcfSecurityException e)
		{
		  // Change error message to include internal error, and then rethrow exception.
		  throw new SpcfSecurityException(e.ErrorId + ": " + e.Message, SpcfPortabilityErrorEnum.PASSWORD_INVALID);
		}

		return true;
	  }//End validatePassword

	}//End SpcfPasswordDerivedKey
}
