namespace Intuit.Jalrato.Foundations.Primary.Xml
{
    /// <summary>
    /// One attribute of an element, by its local name.
    /// </summary>
    public class SpcfXmlAttribute
    {
        private readonly string mName;
        private readonly string mValue;

        public SpcfXmlAttribute(string name, string value)
        {
            mName = name;
            mValue = value;
        }

        public string Name
        {
            get { return mName; }
        }

        public string Value
        {
            get { return mValue; }
        }
    }
}
