namespace Intuit.Jalrato.Foundations.Portability
{
	/// <summary>
	/// Returns a copy typed as T, so callers need no cast, unlike ICloneable.
	/// </summary>
	public interface ISpcfCloneable<T>
	{
		/// <summary>
		/// Clone a collection or other reference type
		/// </summary>
		T Clone();
	}
}
