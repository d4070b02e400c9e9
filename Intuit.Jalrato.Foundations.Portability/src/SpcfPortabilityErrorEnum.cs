/*
 * Defines the closed set of portability error ids as static instances, each built from a fixed
 * integer. The ids fall in two ranges: 1 to 38 for general portability errors and 101 to 114 for
 * password and key security errors, leaving 39 to 100 unassigned. Exceptions name their instance,
 * as SpcfInvocationTargetException does with InvocationTarget, and read its Id to look up a
 * default message. The password validator passes instances from the 101 range to
 * SpcfSecurityException.
 */
namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// Portability error identifiers. Each portability exception reports one of these as its error
    /// id, and its default message is the resource string keyed by the decimal id (see
    /// SpcfPortabilityExceptionStrings.resx).
    /// </summary>
    public class SpcfPortabilityErrorEnum : SpcfIdentifierEnum
    {
        /// <summary>
        /// Each id comes from the constructor argument, not from the line's position. Ids 1 to 36
        /// follow the alphabetical order of their names. Changing a number changes which resource
        /// string an exception reports.
        /// </summary>
        public static readonly SpcfPortabilityErrorEnum AlreadyInitialized = new SpcfPortabilityErrorEnum(1);
        public static readonly SpcfPortabilityErrorEnum ArgumentNull = new SpcfPortabilityErrorEnum(2);
        public static readonly SpcfPortabilityErrorEnum ArgumentOutOfRange = new SpcfPortabilityErrorEnum(3);
        public static readonly SpcfPortabilityErrorEnum ClassCast = new SpcfPortabilityErrorEnum(4);
        public static readonly SpcfPortabilityErrorEnum ClassCreateInstance = new SpcfPortabilityErrorEnum(5);
        public static readonly SpcfPortabilityErrorEnum ClassMethodInvoke = new SpcfPortabilityErrorEnum(6);
        public static readonly SpcfPortabilityErrorEnum ClassNotFound = new SpcfPortabilityErrorEnum(7);
        public static readonly SpcfPortabilityErrorEnum ConcurrentModification = new SpcfPortabilityErrorEnum(8);
        public static readonly SpcfPortabilityErrorEnum Eof = new SpcfPortabilityErrorEnum(9);
        public static readonly SpcfPortabilityErrorEnum FileAlreadyExists = new SpcfPortabilityErrorEnum(10);
        public static readonly SpcfPortabilityErrorEnum FileLock = new SpcfPortabilityErrorEnum(11);
        public static readonly SpcfPortabilityErrorEnum FileNotFound = new SpcfPortabilityErrorEnum(12);
        public static readonly SpcfPortabilityErrorEnum Format = new SpcfPortabilityErrorEnum(13);
        public static readonly SpcfPortabilityErrorEnum IllegalAccess = new SpcfPortabilityErrorEnum(14);
        public static readonly SpcfPortabilityErrorEnum IllegalArgument = new SpcfPortabilityErrorEnum(15);
        public static readonly SpcfPortabilityErrorEnum IllegalState = new SpcfPortabilityErrorEnum(16);
        public static readonly SpcfPortabilityErrorEnum IndexOutOfBounds = new SpcfPortabilityErrorEnum(17);
        public static readonly SpcfPortabilityErrorEnum Instantiation = new SpcfPortabilityErrorEnum(18);
        public static readonly SpcfPortabilityErrorEnum InvalidFactoryState = new SpcfPortabilityErrorEnum(19);
        public static readonly SpcfPortabilityErrorEnum InvalidOperation = new SpcfPortabilityErrorEnum(20);
        public static readonly SpcfPortabilityErrorEnum InvalidRegex = new SpcfPortabilityErrorEnum(21);
        public static readonly SpcfPortabilityErrorEnum InvalidTypeString = new SpcfPortabilityErrorEnum(22);
        public static readonly SpcfPortabilityErrorEnum Io = new SpcfPortabilityErrorEnum(23);
        public static readonly SpcfPortabilityErrorEnum MalformedUrl = new SpcfPortabilityErrorEnum(24);
        public static readonly SpcfPortabilityErrorEnum MissingResource = new SpcfPortabilityErrorEnum(25);
        public static readonly SpcfPortabilityErrorEnum NoSuchElement = new SpcfPortabilityErrorEnum(26);
        public static readonly SpcfPortabilityErrorEnum NoSuchField = new SpcfPortabilityErrorEnum(27);
        public static readonly SpcfPortabilityErrorEnum NoSuchMethod = new SpcfPortabilityErrorEnum(28);
        public static readonly SpcfPortabilityErrorEnum NotImplemented = new SpcfPortabilityErrorEnum(29);
        public static readonly SpcfPortabilityErrorEnum NotInitialized = new SpcfPortabilityErrorEnum(30);
        public static readonly SpcfPortabilityErrorEnum NullPointer = new SpcfPortabilityErrorEnum(31);
        public static readonly SpcfPortabilityErrorEnum NumberFormat = new SpcfPortabilityErrorEnum(32);
        /// <summary>
        /// Security (33) is a general id, separate from the 101-range ids that the password
        /// validator puts on SpcfSecurityException.
        /// </summary>
        public static readonly SpcfPortabilityErrorEnum Security = new SpcfPortabilityErrorEnum(33);
        public static readonly SpcfPortabilityErrorEnum ThreadInterruptedError = new SpcfPortabilityErrorEnum(34);
        public static readonly SpcfPortabilityErrorEnum UnsupportedEncoding = new SpcfPortabilityErrorEnum(35);
        public static readonly SpcfPortabilityErrorEnum Zip = new SpcfPortabilityErrorEnum(36);
        /// <summary>
        /// UnsupportedOperation (37) comes after Zip rather than in its alphabetical place, which
        /// is harmless because the argument alone sets the id.
        /// </summary>
        public static readonly SpcfPortabilityErrorEnum UnsupportedOperation = new SpcfPortabilityErrorEnum(37);
        /// <summary>
        /// SpcfInvocationTargetException reads InvocationTarget (38) for its static default message
        /// and for its SpcfPortabilityError override, so changing this number changes that
        /// exception's message lookup.
        /// </summary>
        public static readonly SpcfPortabilityErrorEnum InvocationTarget = new SpcfPortabilityErrorEnum(38);

        /// <summary>
        /// Security errors of the password-derived key and the password quality rules.
        /// </summary>
        public static readonly SpcfPortabilityErrorEnum PASSWORD_NULL = new SpcfPortabilityErrorEnum(101);
        public static readonly SpcfPortabilityErrorEnum PASSWORD_INVALID = new SpcfPortabilityErrorEnum(102);
        public static readonly SpcfPortabilityErrorEnum SALT_INVALID = new SpcfPortabilityErrorEnum(103);
        public static readonly SpcfPortabilityErrorEnum ITERATION_COUNT_INVALID = new SpcfPortabilityErrorEnum(104);
        public static readonly SpcfPortabilityErrorEnum KEY_SIZE_INVALID = new SpcfPortabilityErrorEnum(105);
        /// <summary>
        /// Ids 106 to 111 match the validator's minimum checks in the order it tests them: length,
        /// lower case, upper case, letters, digits, symbols.
        /// </summary>
        public static readonly SpcfPortabilityErrorEnum PASSWORD_TOO_SHORT = new SpcfPortabilityErrorEnum(106);
        public static readonly SpcfPortabilityErrorEnum PASSWORD_FEW_LOWER_CASE = new SpcfPortabilityErrorEnum(107);
        public static readonly SpcfPortabilityErrorEnum PASSWORD_FEW_UPPER_CASE = new SpcfPortabilityErrorEnum(108);
        public static readonly SpcfPortabilityErrorEnum PASSWORD_FEW_LETTERS = new SpcfPortabilityErrorEnum(109);
        public static readonly SpcfPortabilityErrorEnum PASSWORD_FEW_NUMERIC = new SpcfPortabilityErrorEnum(110);
        public static readonly SpcfPortabilityErrorEnum PASSWORD_FEW_SYMBOLS = new SpcfPortabilityErrorEnum(111);
        /// <summary>
        /// The validator raises 112 when a run of one repeated character exceeds MaxSequenceChars,
        /// and 113 when an ascending or descending run exceeds MaxConsecutiveChars. The enum names
        /// do not match the spec property names.
        /// </summary>
        public static readonly SpcfPortabilityErrorEnum PASSWORD_REPEATED_CHARS = new SpcfPortabilityErrorEnum(112);
        public static readonly SpcfPortabilityErrorEnum PASSWORD_SEQUENTIAL_CHARS = new SpcfPortabilityErrorEnum(113);
        /// <summary>
        /// The validator raises 114 when any blacklist regex matches. That is its last check, so a
        /// password failing an earlier rule never reports 114.
        /// </summary>
        public static readonly SpcfPortabilityErrorEnum PASSWORD_BLACKLISTED = new SpcfPortabilityErrorEnum(114);

        /// <summary>
        /// A private constructor keeps the set of errors closed to the instances declared here;
        /// new ids must not reuse an existing number.
        /// </summary>
        private SpcfPortabilityErrorEnum(int id) : base(id) { }
    }
}
