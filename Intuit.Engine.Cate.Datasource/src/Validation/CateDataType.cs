/*
 * Data types that formats report; NumericFormat picks LONG or DOUBLE from its mask.
 */
namespace Intuit.Engine.Cate.Datasource.Validation
{
    public enum CateDataType
    {
        LONG,
        DOUBLE,
        DATE,
        TEXT,
        CUSTOM,
        UNKNOWN
    }
}
