/*
 * Declares a parameterless callback type, generic over key and value types.
 */
namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
	internal delegate void RBTreeModifiedHandler<K,V>();
}
