// Stand-in for the native host (the tax program that embeds this client; it is not part of this project):
// its ITaxAppCore, the slot AppInteropShared.TaxAppInterface. It keeps what the client sends it.
using System.Collections.Generic;
using Intuit.Dalvevik.Wte.Kernel.TaxCore;

namespace Host.StandIn
{
    /// <summary>
    /// Receives the interview's result codes, the client's errors and the content's string callbacks, and
    /// keeps them in order of arrival. The host knows no callback actions: each one is answered with an
    /// empty string.
    /// </summary>
    public class TaxAppStandIn : ITaxAppCore
    {
        private readonly List<int> myResultCodes = new List<int>();
        private readonly List<KeyValuePair<int, string>> myErrors = new List<KeyValuePair<int, string>>();
        private readonly List<string> myCallbacks = new List<string>();

        public IList<int> ResultCodes
        {
            get { return myResultCodes; }
        }

        public IList<KeyValuePair<int, string>> Errors
        {
            get { return myErrors; }
        }

        /// <summary>Each callback as action(parameter,parameter...).</summary>
        public IList<string> Callbacks
        {
            get { return myCallbacks; }
        }

        public void SendEasyStepResultCode(int code)
        {
            myResultCodes.Add(code);
        }

        public void SendWtaError(int code, string message)
        {
            myErrors.Add(new KeyValuePair<int, string>(code, message));
        }

        public string CateStringCallback(string action, string[] parameters)
        {
            myCallbacks.Add(action + "(" + string.Join(",", parameters ?? new string[0]) + ")");
            return "";
        }
    }
}
