namespace Intuit.Jalrato.Foundations.Portability.Text
{
    /// <summary>
    /// Standard date-time text forms that SpcfDateFormat.Parse understands without a pattern.
    /// </summary>
    public class SpcfDateTimeEnum : SpcfIdentifierEnum
    {
        /// <summary>
        /// ISO 8601, e.g. "2007-03-02T09:05:07.045Z" as SpcfCalendar.ToISO8601 writes it; an offset
        /// such as "+02:00" in place of the Z is accepted, and so is a date without a time.
        /// </summary>
        public static readonly SpcfDateTimeEnum Iso8601 = new SpcfDateTimeEnum(1);

        private SpcfDateTimeEnum(int id) : base(id) { }
    }
}
