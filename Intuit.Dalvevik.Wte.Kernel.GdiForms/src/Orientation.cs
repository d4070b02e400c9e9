/*
 * Names two layout directions as enum values: horizontal and vertical.
 */
namespace Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation
{
	public enum Orientation
	{
		Horizontal,
		Vertical,
	}
}
