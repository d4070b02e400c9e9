namespace Intuit.Engine.Cate.View.Style
{
	/// <summary>
	/// Reads a direction name as written in a style sheet.
	/// </summary>
	public sealed class DirectionUtil
	{
		private DirectionUtil()
		{
		}

		/// <summary>
		/// "vertical" or "horizontal" in any case; anything else (including null) is NONE.
		/// </summary>
		public static CateDirection ValueOf(string direction)
		{
			string name = direction == null ? "" : direction.Trim().ToLowerInvariant();
			if (name.Equals("vertical"))
			{
				return CateDirection.VERTICAL;
			}
			if (name.Equals("horizontal"))
			{
				return CateDirection.HORIZONTAL;
			}
			return CateDirection.NONE;
		}
	}
}
