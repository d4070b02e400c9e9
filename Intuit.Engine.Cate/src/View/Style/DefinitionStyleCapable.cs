namespace Intuit.Engine.Cate.View.Style
{
	/// <summary>
	/// Provides interface for identifying a style.
	/// </summary>
	public interface DefinitionStyleCapable
	{
		/// <summary>
		/// When HasStyle returns false, StyleName is not expected to hold a value.
		/// </summary>
		bool HasStyle();
		string StyleName {get;}
	}
}
