namespace Intuit.Engine.Cate.Util
{
	/// <summary>
	/// A data address split into the schema of its datasource and the path relative to it:
	/// "Product/CurrentData.EstQ4Revenue" gives schema "Product" and relative address
	/// "CurrentData.EstQ4Revenue". Without a '/', the first '.' separates them ("tps.Taxpayer.Name").
	/// An address with neither is all schema, with an empty relative address.
	/// </summary>
	public class DataAddress
	{
		private const char SCHEMA_SEPARATOR = '/';
		private const char ALTERNATE_SEPARATOR = '.';

		private string mSchema;
		private string mRelativeAddress;

		public DataAddress(string address)
		{
			string text = address == null ? "" : address;
			int separator = text.IndexOf(SCHEMA_SEPARATOR);
			if (separator < 0)
			{
				separator = text.IndexOf(ALTERNATE_SEPARATOR);
			}
			if (separator < 0)
			{
				mSchema = text;
				mRelativeAddress = "";
			}
			else
			{
				mSchema = text.Substring(0, separator);
				mRelativeAddress = text.Substring(separator + 1);
			}
		}

		public virtual string Schema
		{
			get
			{
				return mSchema;
			}
		}

		public virtual string RelativeAddress
		{
			get
			{
				return mRelativeAddress;
			}
		}
	}
}
