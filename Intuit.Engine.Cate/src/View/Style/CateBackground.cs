/*
 * Background style category with color, image, position and repeat direction, each paired with a
 * presence check.
 */
namespace Intuit.Engine.Cate.View.Style
{
	public interface CateBackground : CateStyleCategory
	{
		bool HasColor();
		bool HasImage();
		bool HasPosition();
		bool HasRepeatDirection();
		
		string Color {get;}
		string Image {get;}
		string Position {get;}
		CateDirection RepeatDirection {get;}
	}
}
