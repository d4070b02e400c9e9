using System.Collections;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>A queue of objects</summary>
	public interface ISpcfQueue
	{
		/// <summary>adds item treating Queue as FIFO</summary>
		bool EnqueueObject(object o);

		/// <summary>returns item treating Queue as FIFO</summary>
		object DequeueObject();

		/// <summary>
		/// Returns the head like DequeueObject does, but leaves it in the queue.
		/// </summary>
		object PeekObject();

		object[] ToArray();

		int Size
		{
			get;
		}

		bool Equals(object o);

		int GetHashCode();
	}
}
