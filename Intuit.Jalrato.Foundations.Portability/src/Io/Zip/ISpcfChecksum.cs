/*
 * Declares a running checksum that takes bytes through Update and reports Value.
 */
namespace Intuit.Jalrato.Foundations.Portability.Io.Zip
{
	public interface ISpcfChecksum
	{
		void Reset();
		void Update(byte[] buffer);
		void Update(byte[] buffer, int off, int len);
		void Update(int bval);
		long Value
		{
			get;
		}
	}
}
