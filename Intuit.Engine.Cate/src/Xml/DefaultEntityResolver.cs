/*
 * Resolves no external entity: every public and system identifier yields a null stream.
 */
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Primary.Xml;
namespace Intuit.Engine.Cate.Xml {

	public class DefaultEntityResolver : ISpcfXmlResolver {

		public virtual SpcfStream ResolveEntity(string publicId, string systemId) {
			return null;
		}
	}
}
