namespace Intuit.Jalrato.Foundations.Portability
{
	/// <summary>
	/// Provides identifier enum core implementation.
	/// </summary>
	///
	///<remarks>
	/// 
	/// /// This is a JavaBean-like enum, for lack of available generics and enum in the Java execution environment,
	/// so that both Java and .net may pass enum values simply as integer arguments.
	/// 0 to 1001 are reserved for id values within an enum of this kind.  Id 0 is SPECIAL and reserved, as is any
	/// negative id.  
	/// </remarks>
	public abstract class SpcfIdentifierEnum
	{
		/// <summary>
		/// The id is fixed at construction and cannot be changed later, because there is no setter.
		/// </summary>
		private int		mId;

		/// <summary>
        /// Constructs a identifier enum object.
        /// </summary>
        /// <param name="id"></param>
		protected SpcfIdentifierEnum(int id) 
		{
			mId = id;
		}

		/// <summary>
		/// This private constructor keeps subclasses from being built without an id, so they have
		/// to go through the protected constructor.
		/// </summary>
		private SpcfIdentifierEnum() 
		{
			// no default constructor for this class
		}

		/// <summary>
		/// Gets the identifier of the enum.
		/// </summary>
		public virtual int Id
		{
			get { return mId; }
		}
	}

}
