/*
 * Maps a string property value to its transformed string.
 */
namespace Intuit.Engine.Cate.View
{
	public interface CatePropertyTransformer
	{
		string TransformStringProperty(string propertyValue);
	}
}
