/*
 * Pairs a non-blank description with a non-null amount, checking both once at construction, and
 * compares and hashes items by those two values; CreateInstance builds through the shared factory
 * instead of the constructor.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Util
{

	public class SpcfItem
	{
		/// <summary>
		/// Inclusive limit: a 232-character description is accepted, a 233-character one throws.
		/// </summary>
		public static readonly int MaxDescriptionLength = 232;
		
		private const long serialVersionUID = -7932376499581255615L;
		
		
		private String mDescription = null;
		private SpcfDecimal mAmount = null;

		public SpcfItem(String description, SpcfDecimal amount)

		{
			Init(description, amount);
		}

		private void Init(String description, SpcfDecimal amount)
		{
			SpcfParamValidator.CheckIsNotNullOrBlankString(description, "description");
			SpcfParamValidator.CheckIsNotNull(amount, "amount");

			// Runs after the null and blank checks, so Length is never read on null.
			if (description.Length > MaxDescriptionLength)
			{
				throw new SpcfArgumentOutOfRangeException("description", description);
			}
		
			mDescription = description;
			mAmount = amount;
		}

		/*
      * @see java.lang.Object.Equals(java.lang.Object)
      */
		public override bool Equals(Object o)
		{
			if (o == null || !(o is SpcfItem))
			{
				return false;
			}
			else
			{
				SpcfItem other = (SpcfItem) o;
				// Init guarantees both fields are non-null, so no null check is needed here.
				return mDescription.Equals(other.Description)
				       && mAmount.Equals(other.Amount);
			}
		}

		/*
      * @see java.lang.Object.GetHashCode()
      */
		public override int GetHashCode()
		{
			// Uses the same two fields as Equals, so equal items hash equally.
			return mDescription.GetHashCode() + mAmount.GetHashCode();
		}

		public static SpcfItem CreateInstance(String description, SpcfDecimal amount)
		{
			return SpcfFactory.Instance.CreateItem(description, amount);
		}

		public virtual String Description
		{
			get
			{
				return mDescription;
			}
		}

		public virtual SpcfDecimal Amount
		{
			get
			{
				return mAmount;
			}
		}
	}

}
