// Stand-in for the native host (the tax program that embeds this client; it is not part of this project):
// its ITaxAppCore, the slot AppInteropShared.TaxAppInterface. It keeps what the client sends it and
// reports each call on standard error, as the native SendWtaError stand-in does.
using System;
using System.Collections.Generic;
using Intuit.Dalvevik.Wte.Kernel.Core;
using Intuit.Dalvevik.Wte.Kernel.TaxCore;

namespace Host.StandIn
{
    /// <summary>
    /// Receives the interview's result codes, the client's errors and the content's string callbacks, and
    /// keeps them in order of arrival, each also reported in one line on standard error. The host knows no
    /// callback actions: each one is answered with an empty string.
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
            Console.Error.WriteLine("SendEasyStepResultCode({0}): {1}", code, (EasyStepResultCodeType)code);
        }

        public void SendWtaError(int code, string message)
        {
            myErrors.Add(new KeyValuePair<int, string>(code, message));
            Console.Error.WriteLine("SendWtaError({0}): {1}", code, message);
        }

        public string CateStringCallback(string action, string[] parameters)
        {
            string callback = action + "(" + string.Join(",", parameters ?? new string[0]) + ")";
            myCallbacks.Add(callback);
            Console.Error.WriteLine("CateStringCallback: {0}", callback);
            return "";
        }
    }
}
