/*
 * Style category that holds free-form string keys and values.
 */
namespace Intuit.Engine.Cate.View.Style
{
	public interface CateKeyValues : CateStyleCategory
	{
		string GetItem(string key);
		bool ContainsKey(string key);
		
		string[] Keys{get;}
		int Size {get;}
	}
}
