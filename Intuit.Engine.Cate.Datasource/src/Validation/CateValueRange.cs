namespace Intuit.Engine.Cate.Datasource.Validation
{
/// <summary> This class encapsulates a range of values, bounded by
/// a minimum and maximum value.
/// 
/// </summary>
public sealed class CateValueRange
{
    /// <summary>
    /// These codes are only defined here; this class neither sets nor checks them.
    /// </summary>
    public const int INSIDE_RANGE = 1;
    public const int OUTSIDE_RANGE = -1;
    public const int IS_RANGE = 0;
    public const int ONLY_MIN_IN_RANGE = 2;
    public const int ONLY_MAX_IN_RANGE = 3;
    
	private readonly string myMinimum;
	private readonly string myMaximum;
	
	/// <summary>
	/// Bounds are stored as raw strings, not checked or ordered; the format decides how they
	/// compare.
	/// </summary>
	public CateValueRange(string min, string max)
	{
		myMinimum = min;
		myMaximum = max;
	}
	
	public string Minimum
	{
		get { return myMinimum; }
	}

	public string Maximum
	{
		get { return myMaximum; }
	}
}
}
