using System;
using Intuit.Engine.Cate.Datasource.Event;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Datasource.Validation;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
namespace Intuit.Engine.Cate.Datasource
{

/// <summary> Abstract datasource contract for datasources.<p>
/// Since most datasources behave similarly when receiving a local value change event, e.g. getting
/// the value, sending TDL value change event, and firing events to all its listeners, 
/// datasource should extend this abstract class for basic implementation.</p>
/// </summary>
/// <stereotype>           abstraction
/// </stereotype>
/// <concurrency>           Not thread safe, reentrant.
/// </concurrency>
public abstract class CateAbstractDatasource:CateValueDatasource
{
	private const System.String UNUSED = "unused";

	private System.String schema;
	private SpcfList < CateEventListener > listenerList;
	/// <summary>
	/// Listeners are keyed first by context, then by the field's local address within that context;
	/// a null context is stored under nullContext.
	/// </summary>
	private SpcfMap < CateContext, SpcfMap < System.String, SpcfList < CateChangedValueListener > > > contextMap;
	private CateContext nullContext;

	public abstract CateContext CreateContext(System.String a, CateContext b);
	public abstract void SetValue(System.String a, CateContext b, System.String c);
	public abstract CateField GetField(System.String a, CateContext b);
	public abstract System.String GetValue(System.String a, CateContext b);
	public abstract SpcfList < CateDiagnosticError > RunDiagnosticCheck(System.String a, CateContext b);
	public abstract CateOption[] GetCateOptionList(System.String a, CateContext b);
	public abstract CateContext[] ListContexts(System.String a, CateContext b);
	public abstract void DeleteContext(CateContext a);
	public abstract CateValueValidation GetValueValidation(System.String a, CateContext b);

	/// <param name="schemaParam">The datasource schema id
	/// </param>
	public CateAbstractDatasource(System.String schemaParam)
	
	{
		schema = schemaParam;
		listenerList = SpcfArrayList < Object >.CreateInstance < CateEventListener >();
		contextMap = SpcfFactory.Instance.CreateHashMap < CateContext, SpcfMap < System.String, SpcfList < CateChangedValueListener > > >();
		// Built once per datasource, so null-context listeners stay in one bucket for the
		// datasource's whole life.
		nullContext = new DefaultContext("NullContext", schemaParam);
	}

	/// <summary> Add a listener. <p>All system/app related (i.e. non cate-field specific, &amp; non context specific) event listeners add 
	/// themselves through this method.</p></summary>
	/// <param name="listener">The system/app level listener to be added
	/// </param>
	public virtual void  AddEventListener(CateEventListener listener)
	
	{
		// Duplicates are ignored, so a listener added twice is notified once and one removal
		// detaches it.
		if (!listenerList.Contains(listener))
			listenerList.Add(listener);
	}
	
	/// <summary>Removes an listener
	/// </summary>
	/// <param name="listener">The listener to be removed
	/// 
	/// </param>
	public virtual void  RemoveEventListener(CateEventListener listener)
	
	{
		if (listenerList.Contains(listener))
			listenerList.Remove(listener);
	}
	
	private CateContext CheckContext(CateContext context)
	{
		// Every listener method goes through this, so add, remove and notify with a null context
		// all reach the same nullContext bucket.
		return context == null?nullContext:context;
	}

	public virtual CateFieldValueState GetFieldValueState(System.String relativePath, CateContext context)
	{
		return CateFieldValueState.DEFAULT_ASSIGN;
	}

	/// <summary> Adds a field value listener. <p>
	/// Field value listeners are added and removed by other listener implementaiton objects. Afte added, a listener watches value
	/// change events of the corresponding cate-field and execute special code in response.</p>
	/// </summary>
	/// <param name="cateFieldEventListener">The listener</param>
	/// <param name="contextParam">The cate-field object, corresponding to relativeAddress</param>
	/// <param name="localAddress">The relative address to context</param>
	public virtual void AddChangedValueListener(CateChangedValueListener cateFieldEventListener, CateContext contextParam, System.String localAddress)
	{
		CateContext context = CheckContext(contextParam);
		// The per-context map and the per-address list are created lazily on first add, so lookups
		// elsewhere must allow for null.
		SpcfMap<System.String, SpcfList<CateChangedValueListener>> fieldEventListenerMap = contextMap.GetItem(context);
        
		if (fieldEventListenerMap == null)
		{
			fieldEventListenerMap = SpcfFactory.Instance.CreateHashMap<string, SpcfList<CateChangedValueListener>>();
			contextMap.Add(context, fieldEventListenerMap);
		}
        
		SpcfList<CateChangedValueListener> addressListeners = fieldEventListenerMap.GetItem(localAddress);
        
		if (addressListeners == null)
		{
			addressListeners = SpcfFactory.Instance.CreateArrayList<CateChangedValueListener>();
			fieldEventListenerMap.Add(localAddress, addressListeners);
		}
        
		// Same listener on the same context and address is kept once; the same listener on another
		// address is a separate entry.
		if (!addressListeners.Contains(cateFieldEventListener))
		{
			addressListeners.Add(cateFieldEventListener);
		}
	}
	
	/// <summary> Removes field value listener. <p>After this listener is removed, the field value change event will not cause
	/// a response.</p>
	/// </summary>
	/// <param name="cateFieldEventListener">The listener</param>
	/// <param name="contextParam">The cate-field object, corresponding to relativeAddress</param>
	/// <param name="localAddress">The relative address to context</param>
	public virtual void  RemoveChangedValueListener(CateChangedValueListener cateFieldEventListener, CateContext contextParam, System.String localAddress)
	{
		CateContext context = CheckContext(contextParam);
		SpcfMap<System.String, SpcfList<CateChangedValueListener>> fieldEventListenerMap = contextMap.GetItem(context);
        
		if (fieldEventListenerMap != null)
		{
			SpcfList<CateChangedValueListener> addressListeners = fieldEventListenerMap.GetItem(localAddress);
            
			if (addressListeners != null)
			{
				// Emptied lists and maps are left in place; nothing here prunes a context, so
				// entries stay until the datasource is dropped.
				addressListeners.Remove(cateFieldEventListener);
			}
		}
	}

	/// <summary> Notify all field event listener for a given field. <p>Upon local value change event, field value change event
	/// is sent to TDL kernel. To ensure the field change from kernel is ignored in datasource implementation,
	/// each datasource implementation should call this method directly. If not, the TDL kernel might receive 
	/// field change event. </p>
	/// </summary>
	/// <param name="contextParam">The context of the cate-field</param>
	/// <param name="localAddress">Relative address of the cate-field that has event to be notified to its listeners</param>
	/// <param name="cateEvent">The event to be notified</param>
	public virtual void  NotifyFieldEventListeners(CateContext contextParam, System.String localAddress, CateEvent cateEvent)
	{
		CateContext context = CheckContext(contextParam);
		SpcfMap<System.String, SpcfList<CateChangedValueListener>> contextFieldEventListenerMap = contextMap.GetItem(context);
        
		if (contextFieldEventListenerMap != null)
		{
             
			SpcfList<CateChangedValueListener> addressListeners = contextFieldEventListenerMap.GetItem(localAddress);
            
			if (addressListeners != null)
			{
				// Listeners run in the order they were added. A listener that adds or removes on
				// the same field while being notified changes the list during iteration.
				foreach (CateChangedValueListener listener in addressListeners)
				{
					listener.ReceivedChangedValue(cateEvent);
				}
			}
		}
	}
	
	/// <summary>Notifies app/system level listeners of a particular event
	/// </summary>
	/// <param name="valueChangedEvent">The event to be notified</param>
	public virtual void  NotifyValueChangeListeners(CateEvent valueChangedEvent)
	
	{
		
		// Iterates the live list; a handler that adds or removes a system listener while handling
		// changes the list during iteration.
		foreach (CateEventListener listener in listenerList)
		{
			listener.HandleEvent(valueChangedEvent);
		}
	}
	
	/// <summary> Terminate the datasource. <p>Subclasses should override this method to do more and then do this."super.terminate()"
	/// at the beginning.</p></summary>
	public virtual void  Terminate()
	{
	}
	
	/// <returns>the id
	/// </returns>
	public virtual System.String Schema
	{
		get
		{
			return schema;
		}
		
	}
}
}
