/*
 * Adds a style object to the style name and its presence check.
 */
namespace Intuit.Engine.Cate.View.Style
{
	public interface CateStyleCapable : DefinitionStyleCapable
	{
		CateStyle Style { get; }
	}
}
