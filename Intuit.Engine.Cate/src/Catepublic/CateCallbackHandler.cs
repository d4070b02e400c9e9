using Intuit.Engine.Cate.Datasource;

namespace Intuit.Engine.Cate.Catepublic
{
	/// <summary>
	/// Callback hooks a host registers on a user session so the engine can hand option and string
	/// requests out to the host and get a string result back.
	/// </summary>
	public interface CateCallbackHandler
	{

		// handle the CATE option processing call.  This will return
		// a string (url) which was obtained from a third party intermediary that
		// will be used to either load or navigate to.
		string OptionCallback(string action, CateOption option);
		/// <summary>
		/// Array overloads carry several options or parameters in one call under the same action
		/// name.
		/// </summary>
		string OptionCallback(string action, CateOption[] options);
		string StringCallback(string action, string param);
		string StringCallback(string action, string[] param);
	}
}
