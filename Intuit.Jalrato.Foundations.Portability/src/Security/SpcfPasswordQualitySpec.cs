/*
 * Stores password quality thresholds for subclasses to fill in. Each rule is a virtual property
 * with a protected setter, so only a subclass can change it. The class holds no checking logic of
 * its own. SpcfPCIPasswordQualitySpec sets a few values in its constructor and leaves the rest at
 * their declared defaults.
 */
namespace Intuit.Jalrato.Foundations.Portability.Security
{
    /// <summary> Abstract class for which  Password Quality specification objects should
    /// subclass.  This class has methods for setting a variety of password 
    /// quality methods.  
    /// 
    /// 
    /// </summary>
    public abstract class SpcfPasswordQualitySpec
    {
        public SpcfPasswordQualitySpec()
        {
        }

        virtual public int MinLowerCaseChars
        {
            get
            {
                return minLowerCaseChars;
            }

            protected set
            {
                minLowerCaseChars = value;
            }
        }

        virtual public int MinUpperCaseChars
        {
            get
            {
                return minUpperCaseChars;
            }

            protected set
            {
                minUpperCaseChars = value;
            }
        }

        virtual public int MinLetterChars
        {
            get
            {
                return minLetterChars;
            }

            protected set
            {
                minLetterChars = value;
            }
        }

        virtual public int MinNumericChars
        {
            get
            {
                return minNumericChars;
            }

            protected set
            {
                minNumericChars = value;
            }
        }

        virtual public int MinSymbolChars
        {
            get
            {
                return minSymbolChars;
            }

            protected set
            {
                minSymbolChars = value;
            }
        }

        virtual public int MinLength
        {
            get
            {
                return minLength;
            }

            protected set
            {
                minLength = value;
            }
        }

        /// <summary>
        /// The backing field has no initializer, so this reads 0 unless a subclass sets it.
        /// </summary>
        virtual public int MaxSequenceChars
        {
            get
            {
                return maxSequenceChars;
            }

            protected set
            {
                maxSequenceChars = value;
            }
        }

        /// <summary>
        /// Also reads 0 unless a subclass sets it.
        /// </summary>
        virtual public int MaxConsecutiveChars
        {
            get
            {
                return maxConsecutiveChars;
            }

            protected set
            {
                maxConsecutiveChars = value;
            }
        }

        /// <summary>
        /// Reads null unless a subclass sets it.
        /// </summary>
        virtual public System.String[] BlackListedRegex
        {
            get
            {
                return blackListedRegex;
            }

            protected set
            {
                blackListedRegex = value;
            }
        }

        virtual public char[] SymbolSet
        {
            get
            {
                return symbolSet;
            }

            protected set
            {
                symbolSet = value;
            }
        }


        private int minUpperCaseChars = 0;

        private int minLowerCaseChars = 0;

        private int minLetterChars = 0;

        private int minNumericChars = 0;

        private int minSymbolChars = 0;

        /// <summary>
        /// Base default length. SpcfPCIPasswordQualitySpec raises it to 7.
        /// </summary>
        private int minLength = 6;

        private int maxSequenceChars;

        private int maxConsecutiveChars;

        private System.String[] blackListedRegex;

        /// <summary>
        /// Default set of characters that count as symbols, built from the literal for each new
        /// instance.
        /// </summary>
        private char[] symbolSet = "~`?!@#$%^&*()_-+={}[]|\\:;<>,.?/?".ToCharArray();
    }

    /// <summary> Password Quality specification for something that must be PCI compliant</summary>
    public class SpcfPCIPasswordQualitySpec : SpcfPasswordQualitySpec
    {
        /// <summary> Constructor.</summary>
        public SpcfPCIPasswordQualitySpec()
        {
            // Runs after the base constructor and its field initializers, so these assignments
            // replace the base defaults.
            SetSpecValues();
        }

        /// <summary>
        /// Creates a SpcfPCIPasswordQualitySpec.
        /// </summary>
        /// <returns></returns>
        public static SpcfPCIPasswordQualitySpec CreateInstance()
        {
            // Same as calling the public constructor.
            return new SpcfPCIPasswordQualitySpec();
        }

        /// <summary> Sets the values of the spec.</summary>
        private void SetSpecValues()
        {
            // Net effect for this spec: at least 1 digit, 1 letter and a length of 7, with no
            // required symbols. The upper-case, lower-case, sequence and consecutive limits stay
            // at 0, and the symbol set stays the base one.
            MinNumericChars = 1;

            MinLetterChars = 1;

            MinLength = 7;

            MinSymbolChars = 0;

        }
    }
}
