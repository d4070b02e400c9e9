using System;
using System.Collections.Generic;

namespace Intuit.Dalvevik.Wte.Kernel.Core
{
    /// <summary>
    /// The tax core as the rest of the program sees it: its data sources, the flows the host
    /// starts, the result codes sent back to the host, and the host's string callbacks.
    /// </summary>
    public interface ITaxCoreService
    {
        /// <summary>
        /// Raised when the host asks for an interview flow.
        /// </summary>
        event EventHandler<EasyStepStartFlowEventArgs> EasyStepStartFlowEvent;

        event EventHandler CalcsStartedEvent;

        event EventHandler CalcsCompletedEvent;

        IEnumerable<object> GetDataSources();

        string InvokeStringCallback(string action, ICollection<string> parameters);

        void SendEasyStepResultCode(EasyStepResultCodeType code);

        /// <summary>
        /// Sends the result code named by the string; an unknown name sends ERC_Unknown.
        /// </summary>
        void SendEasyStepResultCodeString(string resultCode);

        void EasyStepStartFlow(string flow);

        void CalcsStarted();

        void CalcsCompleted();
    }

    /// <summary>
    /// How an interview step ended, as sent to the host (the host gets the number).
    /// </summary>
    public enum EasyStepResultCodeType
    {
        ERC_None = 0,
        ERC_Button1 = 1,
        ERC_Button2 = 2,
        ERC_Button3 = 3,
        ERC_Done = 4,
        ERC_Enter = 5,
        ERC_Yes = 6,
        ERC_No = 7,
        ERC_Back = 8,
        ERC_Unknown = 9,
        Exit_Generic = 10,
        Abandon = 11
    }

    /// <summary>
    /// The host asks for an interview flow.
    /// </summary>
    public class EasyStepStartFlowEventArgs : EventArgs
    {
        private string myFlow;

        public EasyStepStartFlowEventArgs(string flow)
        {
            myFlow = flow;
        }

        public string Flow
        {
            get { return myFlow; }
        }
    }
}
