namespace Intuit.Engine.Cate.Navigation
{
	/// <summary>Constants used for storing url paths as strings.</summary>
	public class PathConstants
	{
		/// <summary>
		/// Separator For all path elements in a url path
		/// </summary>
        public const string PATH_ELEMENT_SEPARATOR = "/";
		/// <summary>
		/// Separator For flow followed by node
		/// </summary>
        public const string FLOW_NODE_SEPARATOR = ":";
	}
}
