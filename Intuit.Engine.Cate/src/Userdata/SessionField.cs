using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Datasource.Event;
using Intuit.Engine.Cate.Datasource.Validation;

namespace Intuit.Engine.Cate.Userdata
{
	/// <summary>
	/// A field of the session datasource: reads and writes go straight to the datasource, and
	/// change listeners are registered there.
	/// </summary>
	public class SessionField : CateField
	{
		private SessionDatasource mDatasource;
		private string mAddress;
		private CateContext mContext;

		public SessionField(SessionDatasource datasource, string relativePath, CateContext context)
		{
			mDatasource = datasource;
			mAddress = relativePath;
			mContext = context;
		}

		public virtual string Value
		{
			get
			{
				return mDatasource.GetValue(mAddress, mContext);
			}
			set
			{
				mDatasource.SetValue(mAddress, mContext, value);
			}
		}

		public virtual bool IsMultiValue()
		{
			return false;
		}

		/// <summary>
		/// The single value as a one-element array; setting takes the first element.
		/// </summary>
		public virtual string[] Values
		{
			get
			{
				return new string[] { Value };
			}
			set
			{
				Value = (value == null || value.Length == 0) ? null : value[0];
			}
		}

		public virtual string Address
		{
			get
			{
				return mAddress;
			}
		}

		public virtual CateContext Context
		{
			get
			{
				return mContext;
			}
		}

		public virtual CateFieldValueState FieldValueState
		{
			get
			{
				return mDatasource.GetFieldValueState(mAddress, mContext);
			}
		}

		public virtual CateValueValidation Validation
		{
			get
			{
				return mDatasource.GetValueValidation(mAddress, mContext);
			}
		}

		public virtual void AddChangedValueListener(CateChangedValueListener listener)
		{
			mDatasource.AddChangedValueListener(listener, mContext, mAddress);
		}

		public virtual void RemoveChangedValueListener(CateChangedValueListener listener)
		{
			mDatasource.RemoveChangedValueListener(listener, mContext, mAddress);
		}

		/// <summary>
		/// Session values are never stale, so stale-value listeners are never called.
		/// </summary>
		public virtual void AddStaleValueListener(CateStaleValueListener listener)
		{
		}

		public virtual void RemoveStaleValueListener(CateStaleValueListener listener)
		{
		}

		public virtual void Terminate()
		{
		}
	}
}
