/*
 * Actions that CustomFormat maps from '<', '>', '|' and backslash: the two case shifts and
 * switching escaping on and off.
 */
namespace Intuit.Engine.Cate.Datasource.Validation
{
    public enum MaskAction
    {
		SHIFT_UP, SHIFT_DOWN, ESCAPE, DISABLE_ESCAPE
   }
}
