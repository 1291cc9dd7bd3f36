/*
 * Four of these script classes are identical apart from the limit argument they watch. Each one
 * reports a low-priority event to the alarm service when that limit, or the bound user-name
 * argument, changes. The fifth class recomputes a product whenever any of its three arguments
 * changes. The host calls _KrugScriptLoad first: it fetches the bound values by Guid, subscribes
 * to the ones flagged IsStartScript and then runs the user start code. The host later calls _Stop,
 * which reverses this, and any change in between arrives through OnAttributeChanged.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.Model;
using Krug.ObjectModel.Alarms;
using Krug.ObjectModel.Archives;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.BindingEngine;
using Krug.ObjectModel.SystemManaging;
using Krug.ObjectModel.Reports;
using Krug.Tools;
using Krug.Tools.Collections;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Krug01d93709586d4201acb9aa5d0b7bb593 
{
#region KRUG:{01d9370958-6d42-01ac-b9-aa5d0b7bb593}
	//<Main>
	#region 
	
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        /// <summary>
        /// Float view of the bound limit argument; this class only reads it and never writes it.
        /// </summary>
        public float LowLow 
		{ 
			get
			{
				// When the Guid had no binding, the getter reads a freshly created Single
				// AttributeValue instead of touching the binding, so callers never see a null
				// reference.
				return (_LowLow == null) ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _LowLow.GetValue().AsSingle; 
			}
		} 		
		
		/// <summary>
		/// The current user name, placed at the start of every event text; the getter uses the same
		/// unbound fallback as the limit property.
		/// </summary>
		public string Value_UserName
		{ 
			get
			{
				return (_Value_UserName == null) ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Value_UserName.GetValue().AsString; 
			}
			
			set
			{
				// If the argument is unbound, the write is dropped silently and nothing is raised.
				if(_Value_UserName != null)
					_Value_UserName.SetValue(new AttributeValue(value));
			}
		} 		
		
		
		
		
		/// <summary>
		/// Builds and sends the change event for the object this script runs on; every failure
		/// inside is traced and swallowed, so a change callback never throws back to the host.
		/// </summary>
		void MySendEvent()
		{
			try
			{
				// browser is assigned only in _StartUserCode; if that step failed, or has not run
				// yet, this access throws and the catch below traces it.
				ObjectTreeNode node = browser.Node;
			
				// The event is sent only when the node's parent is not a folder; under a folder
				// the change passes silently.
				if(!node.Parent.IsFolder)
				{
					string txt_node = node.FullName;
					// The node's full name identifies the source, the priority is always Low with
					// the fixed value 500, and the text is the user name followed by the fixed
					// description of which limit changed.
					AlarmServiceHelper.SendSimpleEvent(Client, txt_node, ALARM_PRIORITY.Low, 500, string.Format("{0}. Изменена нижняя предаварийная граница.", Value_UserName));
				}
			}
			catch(Exception ex)
			{
				// Failures here go to System.Diagnostics.Trace with a timestamp and the script's
				// full name, not to Log.System as in the other handlers.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
		}
		
	
	#endregion

		/// <summary>
		/// Both are set at the start of _KrugScriptLoad and are needed by every later call,
		/// including _Stop.
		/// </summary>
		ScriptDescriptor Client;
		ScriptModule Module;
		
		/// <summary>
		/// Either field stays null when the argument engine has no bound value for the Guid; every
		/// access checks for null first.
		/// </summary>
		BoundValue _LowLow;
		BoundValue _Value_UserName;
		
		
		/// <summary>
		/// Entry point called by the host with the module that owns this script; it must run before
		/// _Stop or any callback.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            // The cast throws if the module's client is not a ScriptDescriptor, and the load then
            // fails before any subscription is made.
            Client = (ScriptDescriptor)module.Client;
			
			
			// The Guid here must match the one passed to GetArgument below and in _Stop, or the
			// subscribe and unsubscribe checks would look at a different argument.
			_LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35") );
			
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid("01df5b50-825d-4db8-97a3-610b272d99e2") );
				
			
			
			// Subscribes only to arguments flagged IsStartScript that are also bound, so a change
			// to either watched argument calls OnAttributeChanged.
			if(Module.ArgumentEngine.GetArgument( new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35") ).IsStartScript && _LowLow != null)
				_LowLow.Advise( this );
			
			if(Module.ArgumentEngine.GetArgument( new Guid("01df5b50-825d-4db8-97a3-610b272d99e2") ).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise( this );
				
				
				
			
            // Runs after subscribing, so a change delivered before this call finds browser unset
            // and is only traced.
            _StartUserCode();
        }
		
        /// <summary>
        /// Teardown called by the host; user stop code runs first, then the same IsStartScript and
        /// null checks as the load ensure only subscribed values are unadvised.
        /// </summary>
        public void _Stop()
        {
			_StopUserCode();
			
			//Отключение от аргументов
			if(Module.ArgumentEngine.GetArgument( new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35") ).IsStartScript && _LowLow != null)
				_LowLow.Unadvise( this );
		
			if(Module.ArgumentEngine.GetArgument( new Guid("01df5b50-825d-4db8-97a3-610b272d99e2") ).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise( this );
				
				
        }
		
		/// <summary>
		/// Holds the object-model view of this script's own node; it is created once at start and
		/// read by every event send.
		/// </summary>
		ObjectModelBrowser browser;
		
		#region
        //<UserCode>

        void _StartUserCode()
        {
            try
            {
				// If creation fails, the warning below is logged, browser stays null, and later
				// event sends fail inside their own catch.
				browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

		/// <summary>
		/// Nothing to release yet; the try/catch is kept so any stop logic added here cannot break
		/// the unsubscribe steps that follow.
		/// </summary>
		void _StopUserCode()
        {
            try
            {
				
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
        //</UserCode>
        #endregion

		public void OnAttributeChanged(BoundValue sender)
        {
            // Whichever advised argument fired, the sender is ignored and the same event is sent.
            try
            {
				#region
				//<CodeOfArgumentChangedCallback>
				
				MySendEvent();
				
				//</CodeOfArgumentChangedCallback>
				#endregion
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
		
		
    }
	
	#endregion
}


namespace Krug3d75ad53c4f9447aac9f3e9ad2ace315 
{
#region KRUG:{3d75ad53-c4f9-447a-ac9f-3e9ad2ace315}
	//<Main>
	#region 
	
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        /// <summary>
        /// Same scheme as the first class, but here the limit property also has a setter and the
        /// user name is read-only.
        /// </summary>
        public float Low 
		{ 
			get
			{
				return (_Low == null) ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Low.GetValue().AsSingle; 
			}
			
			set
			{
				// Writes go to the binding only when it exists; an unbound limit ignores the
				// assignment.
				if(_Low != null)
					_Low.SetValue(new AttributeValue(value));
			}
		} 		
		
		public string Value_UserName
		{ 
			get
			{
				return (_Value_UserName == null) ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Value_UserName.GetValue().AsString; 
			}
		} 		
		
		
		
		
		void MySendEvent()
		{
			try
			{
				ObjectTreeNode node = browser.Node;
			
				if(!node.Parent.IsFolder)
				{
					string txt_node = node.FullName;
					// Same event path as before; only the fixed description of the changed limit
					// differs.
					AlarmServiceHelper.SendSimpleEvent(Client, txt_node, ALARM_PRIORITY.Low, 500, string.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
				}
			}
			catch(Exception ex)
			{
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
		}
		
	
	#endregion

		ScriptDescriptor Client;
		ScriptModule Module;
		
		BoundValue _Low;
		BoundValue _Value_UserName;
		
		
		public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
			
			
			// The load, subscribe and unsubscribe steps below all use these two Guids and must
			// stay paired.
			_Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107") );
			
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid("87625f0f-4653-4e42-a2c3-d64415c83300") );
				
			
			
			if(Module.ArgumentEngine.GetArgument( new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107") ).IsStartScript && _Low != null)
				_Low.Advise( this );
			
			if(Module.ArgumentEngine.GetArgument( new Guid("87625f0f-4653-4e42-a2c3-d64415c83300") ).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise( this );
				
				
				
			
            _StartUserCode();
        }
		
        /// <summary>
        /// Same teardown order as the first class: user stop code, then unsubscribe only what the
        /// load subscribed.
        /// </summary>
        public void _Stop()
        {
			_StopUserCode();
			
			//Отключение от аргументов
			if(Module.ArgumentEngine.GetArgument( new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107") ).IsStartScript && _Low != null)
				_Low.Unadvise( this );
		
			if(Module.ArgumentEngine.GetArgument( new Guid("87625f0f-4653-4e42-a2c3-d64415c83300") ).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise( this );
				
				
        }
		
		ObjectModelBrowser browser;
		
		#region
        //<UserCode>

        void _StartUserCode()
        {
            try
            {
				browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

		void _StopUserCode()
        {
            try
            {
				
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
        //</UserCode>
        #endregion

		public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
				#region
				//<CodeOfArgumentChangedCallback>
				
				MySendEvent();
				
				//</CodeOfArgumentChangedCallback>
				#endregion
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
		
		
    }
	
	#endregion
}


namespace Krug7eba72d40f2b4deead3cc7090ef2ac6e 
{
#region KRUG:{7eba72d4-0f2b-4dee-ad3c-c7090ef2ac6e}
	//<Main>
	#region 
	
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        /// <summary>
        /// Read-only float view of this class's limit; together with the writable user name it
        /// mirrors the layout of the first class.
        /// </summary>
        public float Hi 
		{ 
			get
			{
				return (_Hi == null) ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Hi.GetValue().AsSingle; 
			}
		} 		
		
		public string Value_UserName
		{ 
			get
			{
				return (_Value_UserName == null) ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Value_UserName.GetValue().AsString; 
			}
			
			set
			{
				if(_Value_UserName != null)
					_Value_UserName.SetValue(new AttributeValue(value));
			}
		} 		
		
		
		
		
		void MySendEvent()
		{
			try
			{
				ObjectTreeNode node = browser.Node;
			
				if(!node.Parent.IsFolder)
				{
					string txt_node = node.FullName;
					// Sends with the same priority and value as the other limit scripts; the text
					// names the user and the upper limit that changed.
					AlarmServiceHelper.SendSimpleEvent(Client, txt_node, ALARM_PRIORITY.Low, 500, string.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName));
				}
			}
			catch(Exception ex)
			{
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
		}
		
	
	#endregion

		ScriptDescriptor Client;
		ScriptModule Module;
		
		BoundValue _Hi;
		BoundValue _Value_UserName;
		
		
		public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
			
			
			// As in the other classes, a missing binding leaves the field null and every later
			// step checks for that.
			_Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid("7034db88-d786-4ab4-82a4-8de0937accc4") );
			
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid("9681034f-4769-41c5-9e68-7ce1083ff179") );
				
			
			
			if(Module.ArgumentEngine.GetArgument( new Guid("7034db88-d786-4ab4-82a4-8de0937accc4") ).IsStartScript && _Hi != null)
				_Hi.Advise( this );
			
			if(Module.ArgumentEngine.GetArgument( new Guid("9681034f-4769-41c5-9e68-7ce1083ff179") ).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise( this );
				
				
				
			
            _StartUserCode();
        }
		
        public void _Stop()
        {
			_StopUserCode();
			
			//Отключение от аргументов
			if(Module.ArgumentEngine.GetArgument( new Guid("7034db88-d786-4ab4-82a4-8de0937accc4") ).IsStartScript && _Hi != null)
				_Hi.Unadvise( this );
		
			if(Module.ArgumentEngine.GetArgument( new Guid("9681034f-4769-41c5-9e68-7ce1083ff179") ).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise( this );
				
				
        }
		
		/// <summary>
		/// Same per-script browser as the other limit classes; it is created in _StartUserCode and
		/// null if that step failed.
		/// </summary>
		ObjectModelBrowser browser;
		
		#region
        //<UserCode>

        void _StartUserCode()
        {
            try
            {
				browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

		void _StopUserCode()
        {
            try
            {
				
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
        //</UserCode>
        #endregion

		public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
				#region
				//<CodeOfArgumentChangedCallback>
				
				MySendEvent();
				
				//</CodeOfArgumentChangedCallback>
				#endregion
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
		
		
    }
	
	#endregion
}


namespace Krug9bea7631640045a6808d3126b814bc64 
{
#region KRUG:{9bea7631-6400-45a6-808d-3126b814bc64}
	//<Main>
	#region 
	
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        /// <summary>
        /// Readable and writable float view of this class's limit; the user name beside it is
        /// read-only.
        /// </summary>
        public float HiHi 
		{ 
			get
			{
				return (_HiHi == null) ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _HiHi.GetValue().AsSingle; 
			}
			
			set
			{
				if(_HiHi != null)
					_HiHi.SetValue(new AttributeValue(value));
			}
		} 		
		
		public string Value_UserName
		{ 
			get
			{
				return (_Value_UserName == null) ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Value_UserName.GetValue().AsString; 
			}
		} 		
		
		
		
		
		void MySendEvent()
		{
			try
			{
				ObjectTreeNode node = browser.Node;
			
				if(!node.Parent.IsFolder)
				{
					string txt_node = node.FullName;
					// Event send for this limit; it is skipped under a folder parent and swallows
					// and traces any failure.
					AlarmServiceHelper.SendSimpleEvent(Client, txt_node, ALARM_PRIORITY.Low, 500, string.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName));
				}
			}
			catch(Exception ex)
			{
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
		}
		
	
	#endregion

		ScriptDescriptor Client;
		ScriptModule Module;
		
		BoundValue _HiHi;
		BoundValue _Value_UserName;
		
		
		public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
			
			
			// These Guids tie this instance to its two arguments and are looked up again on stop.
			_HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1") );
			
			_Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f") );
				
			
			
			if(Module.ArgumentEngine.GetArgument( new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1") ).IsStartScript && _HiHi != null)
				_HiHi.Advise( this );
			
			if(Module.ArgumentEngine.GetArgument( new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f") ).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise( this );
				
				
				
			
            _StartUserCode();
        }
		
        public void _Stop()
        {
			// Stop code runs before unsubscribing, matching the other classes.
			_StopUserCode();
			
			//Отключение от аргументов
			if(Module.ArgumentEngine.GetArgument( new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1") ).IsStartScript && _HiHi != null)
				_HiHi.Unadvise( this );
		
			if(Module.ArgumentEngine.GetArgument( new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f") ).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise( this );
				
				
        }
		
		ObjectModelBrowser browser;
		
		#region
        //<UserCode>

        void _StartUserCode()
        {
            try
            {
				browser = ObjectModelBrowser.CreateOnClient(Client);
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

		void _StopUserCode()
        {
            try
            {
				
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
        //</UserCode>
        #endregion

		public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
				#region
				//<CodeOfArgumentChangedCallback>
				
				MySendEvent();
				
				//</CodeOfArgumentChangedCallback>
				#endregion
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
		
		
    }
	
	#endregion
}


namespace Krugb9277c29da3046febf5d0fe972abcd55 
{
#region KRUG:{b9277c29-da30-46fe-bf5d-0fe972abcd55}
	//<Main>
	#region 
	
    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        /// <summary>
        /// Input value read as float; only this class computes, with no browser or event sending.
        /// </summary>
        public float Value 
		{ 
			get
			{
				return (_Value == null) ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _Value.GetValue().AsSingle; 
			}
		} 		
		
		/// <summary>
		/// Output argument that holds the product computed in OnAttributeChanged; writes are
		/// dropped when it is unbound.
		/// </summary>
		public float AbsValue 
		{ 
			get
			{
				return (_AbsValue == null) ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _AbsValue.GetValue().AsSingle; 
			}
			
			set
			{
				if(_AbsValue != null)
					_AbsValue.SetValue(new AttributeValue(value));
			}
		} 		
		
		/// <summary>
		/// Coefficient read as float; with Value it forms the product written to AbsValue.
		/// </summary>
		public float kI 
		{ 
			get
			{
				return (_kI == null) ? new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : _kI.GetValue().AsSingle; 
			}
		} 		
		
		
		
	
	#endregion

		ScriptDescriptor Client;
		ScriptModule Module;
		
		BoundValue _Value;
		BoundValue _AbsValue;
		BoundValue _kI;
		
		
		public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
			
			
			// Three bound values are fetched, and each may be null if its Guid has no binding.
			_Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid("b715b04d-21bb-4212-9394-c4cea9224c78") );
			
			_AbsValue = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae") );
			
			_kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue( new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d") );
				
			
			
			// Any of the three arguments flagged IsStartScript triggers a recompute, including
			// AbsValue itself when it is flagged.
			if(Module.ArgumentEngine.GetArgument( new Guid("b715b04d-21bb-4212-9394-c4cea9224c78") ).IsStartScript && _Value != null)
				_Value.Advise( this );
			
			if(Module.ArgumentEngine.GetArgument( new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae") ).IsStartScript && _AbsValue != null)
				_AbsValue.Advise( this );
			
			if(Module.ArgumentEngine.GetArgument( new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d") ).IsStartScript && _kI != null)
				_kI.Advise( this );
				
				
				
			
            _StartUserCode();
        }
		
        /// <summary>
        /// Unsubscribes the same three arguments under the same conditions used at load.
        /// </summary>
        public void _Stop()
        {
			_StopUserCode();
			
			//Отключение от аргументов
			if(Module.ArgumentEngine.GetArgument( new Guid("b715b04d-21bb-4212-9394-c4cea9224c78") ).IsStartScript && _Value != null)
				_Value.Unadvise( this );
		
			if(Module.ArgumentEngine.GetArgument( new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae") ).IsStartScript && _AbsValue != null)
				_AbsValue.Unadvise( this );
		
			if(Module.ArgumentEngine.GetArgument( new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d") ).IsStartScript && _kI != null)
				_kI.Unadvise( this );
				
				
        }
		
		#region
        //<UserCode>

        void _StartUserCode()
        {
            // Start code is empty for this class, so the load ends right after subscribing.
            try
            {
				
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

		void _StopUserCode()
        {
            try
            {
				
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
        //</UserCode>
        #endregion

		public void OnAttributeChanged(BoundValue sender)
        {
            // Reads kI and Value at the moment of the call and stores their product. For example,
            // kI 2.5 and Value 4 give AbsValue 10. An unbound input uses its getter's fallback
            // value, and any exception is logged as a warning.
            try
            {
				#region
				//<CodeOfArgumentChangedCallback>
				
				
				AbsValue	= kI * Value;
				
				
				
				//</CodeOfArgumentChangedCallback>
				#endregion
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }
		
		
    }
	
	#endregion
}
