/*
 * Lists the states a field's value can be in, from missing topology through user-entered,
 * calculated, overridden, defaulted, itemized, converted and imported values.
 */
namespace Intuit.Engine.Cate.Datasource
{
    public enum CateFieldValueState
    {
        MISSING_TOPOLOGY,
        EMPTY_USER_ENTERED,
        NORMAL_USER_ENTERED,
        EMPTY_CALCULATED,
        CALCULATED,
        OVERRIDDEN,
        EMPTY_OVERRIDDEN,
        DEFAULT_ASSIGN,
        ITEMIZED,
        YEAR_TO_YEAR_CONVERTED,
        IMPORTED,
        // States the tax-core datasources report.
        CATE_VALUE_EXTERNAL_ERROR_SET,
        FVS_NO_ITEM_DEFAULT
    }
}
