using System;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Datasource.Event;
using Intuit.Engine.Cate.Datasource.Validation;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Userdata
{
	/// <summary>
	/// The session's own datasource, schema "cate": string values stored by context and relative
	/// path, with contexts created under a parent context and a path. Save writes everything as
	/// one line of ASCII text, which the constructor reads back.
	/// </summary>
	public class SessionDatasource : CateAbstractDatasource
	{
		public const string SCHEMA = "cate";

		private const string RECORD_SEPARATOR = ";";
		private const string FIELD_SEPARATOR = ":";
		private const string VALUE_RECORD = "V";
		private const string CONTEXT_RECORD = "C";
		// Key of the values and child contexts that belong to no context.
		private const string ROOT = "";

		// escaped context key + FIELD_SEPARATOR + escaped relative path -> value
		private SpcfMap<string, string> mValues = SpcfFactory.Instance.CreateHashMap<string, string>();
		// context id -> context, and context id -> the key (as above) of its parent and path
		private SpcfMap<string, CateContext> mContexts = SpcfFactory.Instance.CreateHashMap<string, CateContext>();
		private SpcfMap<string, string> mContextOwners = SpcfFactory.Instance.CreateHashMap<string, string>();
		// In creation order, so ListContexts returns the contexts in the order they were made.
		private SpcfList<string> mContextOrder = SpcfFactory.Instance.CreateArrayList<string>();
		private int mNextContextId = 0;

		/// <summary>
		/// Reads the data written by Save; null or empty data gives an empty datasource.
		/// </summary>
		public SessionDatasource(string savedData) : base(SCHEMA)
		{
			if (savedData == null || savedData.Length == 0)
			{
				return;
			}
			foreach (string record in savedData.Split(RECORD_SEPARATOR[0]))
			{
				string[] parts = record.Split(FIELD_SEPARATOR[0]);
				if (parts.Length == 4 && VALUE_RECORD.Equals(parts[0]))
				{
					mValues.Add(Key(Unescape(parts[1]), Unescape(parts[2])), Unescape(parts[3]));
				}
				else if (parts.Length == 4 && CONTEXT_RECORD.Equals(parts[0]))
				{
					AddContext(Unescape(parts[1]), Key(Unescape(parts[2]), Unescape(parts[3])));
				}
				else if (record.Trim().Length > 0)
				{
					throw new FormatException("Unreadable session data: " + record);
				}
			}
		}

		/// <summary>
		/// Writes the contexts (in creation order) and then the values, escaped so that the text
		/// holds only ASCII characters and no line breaks.
		/// </summary>
		public virtual string Save()
		{
			SpcfStringBuilder buffer = SpcfStringBuilder.CreateInstance();
			foreach (string id in mContextOrder)
			{
				string owner = mContextOwners.GetItem(id);
				int separator = owner.IndexOf(FIELD_SEPARATOR);
				AppendRecord(buffer, CONTEXT_RECORD, Escape(id), owner.Substring(0, separator), owner.Substring(separator + 1));
			}
			foreach (string key in mValues.KeyList)
			{
				int separator = key.IndexOf(FIELD_SEPARATOR);
				AppendRecord(buffer, VALUE_RECORD, key.Substring(0, separator), key.Substring(separator + 1), Escape(mValues.GetItem(key)));
			}
			return buffer.ToString();
		}

		public override string GetValue(string relativePath, CateContext context)
		{
			string key = Key(ContextKey(context), relativePath);
			return mValues.ContainsKey(key) ? mValues.GetItem(key) : null;
		}

		/// <summary>
		/// A null value removes the field. The field's listeners and the datasource's listeners are
		/// told of the change.
		/// </summary>
		public override void SetValue(string relativePath, CateContext context, string inValue)
		{
			string key = Key(ContextKey(context), relativePath);
			if (inValue == null)
			{
				if (mValues.ContainsKey(key))
				{
					mValues.Remove(key);
				}
			}
			else
			{
				mValues.Add(key, inValue);
			}
			CateEvent changed = new CateEvent(new SessionField(this, relativePath, context));
			NotifyFieldEventListeners(context, relativePath, changed);
			NotifyValueChangeListeners(changed);
		}

		public override CateField GetField(string relativePath, CateContext context)
		{
			return new SessionField(this, relativePath, context);
		}

		/// <summary>
		/// Session data has no validation rules.
		/// </summary>
		public override CateValueValidation GetValueValidation(string relativePath, CateContext context)
		{
			return null;
		}

		public override CateContext CreateContext(string relativePath, CateContext parentContext)
		{
			string id = ContextKey(parentContext) + "/" + relativePath + "#" + mNextContextId;
			return AddContext(id, Key(ContextKey(parentContext), relativePath));
		}

		/// <summary>
		/// Removes the context with its values and its child contexts.
		/// </summary>
		public override void DeleteContext(CateContext targetContext)
		{
			string id = ContextKey(targetContext);
			if (!mContexts.ContainsKey(id))
			{
				return;
			}
			foreach (CateContext child in ListChildren(id, null))
			{
				DeleteContext(child);
			}
			SpcfList<string> keys = SpcfFactory.Instance.CreateArrayList<string>();
			foreach (string key in mValues.KeyList)
			{
				if (key.StartsWith(Escape(id) + FIELD_SEPARATOR))
				{
					keys.Add(key);
				}
			}
			foreach (string key in keys)
			{
				mValues.Remove(key);
			}
			mContexts.Remove(id);
			mContextOwners.Remove(id);
			mContextOrder.Remove(id);
		}

		public override CateContext[] ListContexts(string relativePath, CateContext parentContext)
		{
			SpcfList<CateContext> result = ListChildren(ContextKey(parentContext), relativePath);
			CateContext[] contexts = new CateContext[result.Size];
			for (int i = 0; i < contexts.Length; i++)
			{
				contexts[i] = result.GetItem(i);
			}
			return contexts;
		}

		/// <summary>
		/// Session fields have no option lists.
		/// </summary>
		public override CateOption[] GetCateOptionList(string relativePath, CateContext context)
		{
			return new CateOption[0];
		}

		/// <summary>
		/// No diagnostics are defined for session data, so no check finds an error.
		/// </summary>
		public override SpcfList<CateDiagnosticError> RunDiagnosticCheck(string diagnosticId, CateContext context)
		{
			return SpcfFactory.Instance.CreateArrayList<CateDiagnosticError>();
		}

		#region Helpers
		private CateContext AddContext(string id, string owner)
		{
			CateContext context = new DefaultContext(id, SCHEMA);
			mContexts.Add(id, context);
			mContextOwners.Add(id, owner);
			mContextOrder.Add(id);
			int hash = id.LastIndexOf('#');
			int number;
			if (hash >= 0 && Int32.TryParse(id.Substring(hash + 1), out number) && number >= mNextContextId)
			{
				mNextContextId = number + 1;
			}
			return context;
		}

		// Children of the context with the given key; a null path lists the children of any path.
		private SpcfList<CateContext> ListChildren(string parentKey, string relativePath)
		{
			SpcfList<CateContext> result = SpcfFactory.Instance.CreateArrayList<CateContext>();
			foreach (string id in mContextOrder)
			{
				string owner = mContextOwners.GetItem(id);
				if (relativePath == null ? owner.StartsWith(Escape(parentKey) + FIELD_SEPARATOR) : owner.Equals(Key(parentKey, relativePath)))
				{
					result.Add(mContexts.GetItem(id));
				}
			}
			return result;
		}

		private static string ContextKey(CateContext context)
		{
			return context == null ? ROOT : context.Id;
		}

		private static string Key(string contextKey, string relativePath)
		{
			return Escape(contextKey) + FIELD_SEPARATOR + Escape(relativePath);
		}

		private static void AppendRecord(SpcfStringBuilder buffer, string type, string first, string second, string third)
		{
			if (buffer.Length > 0)
			{
				buffer.Append(RECORD_SEPARATOR);
			}
			// The parts come escaped.
			buffer.Append(type + FIELD_SEPARATOR + first + FIELD_SEPARATOR + second + FIELD_SEPARATOR + third);
		}

		private static string Escape(string text)
		{
			return Uri.EscapeDataString(text == null ? "" : text);
		}

		private static string Unescape(string text)
		{
			return Uri.UnescapeDataString(text);
		}
		#endregion
	}
}
