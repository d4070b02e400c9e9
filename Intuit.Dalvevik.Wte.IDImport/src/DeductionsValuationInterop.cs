/*
 * Keeps one shared instance, created eagerly, whose settable interface property holds the backend
 * that the static DeductionsValuationService forwards each of its calls to.
 */
namespace Intuit.Dalvevik.Wte.IDImport
{
    public class DeductionsValuationInterop
    {
        private static readonly DeductionsValuationInterop instance = new DeductionsValuationInterop();

        #region Members

        private IDeductionsValuationInterface myDVInterface;

        #endregion    


        #region Properties

        public static DeductionsValuationInterop Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Must be assigned before any DeductionsValuationService call, since those calls
        /// dereference it with no null check.
        /// </summary>
        public IDeductionsValuationInterface DeductionsValuationInterface
        {
            get
            {
                return myDVInterface;
            }
            set
            {
                myDVInterface = value;
            }
        }
        #endregion


    }
}
