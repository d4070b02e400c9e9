/*
 * An embedded node that holds text.
 */
namespace Intuit.Engine.Cate.View.Style.Embedded
{
	public interface CateTextNode : CateNode
	{
		string Text {get;}
	}
}
