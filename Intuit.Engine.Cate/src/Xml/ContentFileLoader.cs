using Intuit.Jalrato.Foundations.Portability.Io;

namespace Intuit.Engine.Cate.Xml
{
	/// <summary>
	/// Reads a single content file (a style sheet or a control-template file) with a given
	/// handler; in a directory every file is read.
	/// </summary>
	internal class ContentFileLoader : AbstractContentLoader
	{
		protected override bool AcceptFile(SpcfFileSystemEntry file)
		{
			return true;
		}

		protected override void FinishedReading()
		{
		}
	}
}
