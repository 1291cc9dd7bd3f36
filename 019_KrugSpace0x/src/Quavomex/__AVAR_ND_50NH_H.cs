/*
 * Five script classes, each in its own namespace, bind to their script module's arguments through
 * fixed Guids and share one lifecycle. _KrugScriptLoad stores the module and its client, resolves
 * every bound value, subscribes the instance as change callback on those whose argument is marked
 * IsStartScript, then runs its start code. _Stop runs the stop code, then unsubscribes under the
 * same test. The first four classes react to any change of a subscribed argument by sending a
 * simple event through AlarmServiceHelper, made of the current user name and a fixed message. The
 * last recomputes AbsValue as kU times Value on each change.
 */
using System;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using System.Diagnostics;
using Krug.Tools.Scripting;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Reports;

namespace Quavomex
{
	/// <summary>
	/// Sends an event for the browsed node whenever a subscribed argument changes. The new LowLow
	/// value is not part of the message; only the fact of the change and the current user name are.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		/// <summary>
		/// Client and Module are assigned only in _KrugScriptLoad, so every other member relies on
		/// that call having run first. Client is the module's client cast to ScriptDescriptor; it
		/// is the event source and the name written in trace lines.
		/// </summary>
		ScriptDescriptor Client;
		ScriptModule Module;

		#region Script Alias Properties
		public float LowLow
		{
			get
			{
				// An unresolved argument yields a freshly built Single AttributeValue, so the
				// getter returns that type's default instead of throwing.
				if (_LowLow == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _LowLow.GetValue().AsSingle;
			}
		}

		public string Value_UserName
		{
			get
			{
				if (_Value_UserName == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Value_UserName.GetValue().AsString;
			}
			set
			{
				// A write to an unbound argument is dropped without notice.
				if (_Value_UserName != null)
					_Value_UserName.SetValue(new AttributeValue(value));
			}
		}

		#endregion

		#region Script Binding Values

		/// <summary>
		/// Each holds whatever GetBoundValue returned for its Guid, possibly null. The accessors
		/// and the Advise and Unadvise steps check for that.
		/// </summary>
		BoundValue _LowLow;
		BoundValue _Value_UserName;

		#endregion

		#region User Members

		/// <summary>
		/// Set by _StartUserCode from the client. MySendEvent reads its Node to decide which object
		/// the event concerns.
		/// </summary>
		ObjectModelBrowser browser;

		/// <summary>
		/// Any exception here, from the browser, the node or the alarm helper, is caught and traced
		/// as timestamp, client full name and message. So OnAttributeChanged's own handler is not
		/// reached from this path.
		/// </summary>
		void MySendEvent()
		{
			try
			{
				var node = browser.Node;
				// An event is sent only when the node's parent is not a folder. For a node
				// directly under a folder, a change produces nothing.
				if (!node.Parent.IsFolder)
				{
					string parameterName = node.FullName;
					// The node's full name becomes the parameter name. Value_UserName is read at
					// send time, so the message carries the user name current when the change is
					// handled.
					AlarmServiceHelper.SendSimpleEvent(Client, parameterName, 3, 500,  Value_UserName + ". Изменена нижняя предаварийная граница.");
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
		}

		#endregion

		#region Script Body

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			// If the module's client is not a ScriptDescriptor, this cast throws out of load
			// before anything is subscribed.
			Client = (ScriptDescriptor)module.Client;

			// GetBoundValue lives on ArgumentEngineWithBoundValues, hence the cast. The same Guid
			// is used below for the IsStartScript test, so binding and subscription refer to one
			// argument.
			_LowLow = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35"));
			_Value_UserName = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2"));

			// Only arguments flagged IsStartScript subscribe this instance. A change on any
			// subscribed argument calls OnAttributeChanged.
			if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
				_LowLow.Advise(this);

			if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);

			// Start code runs last, after all bindings are resolved.
			_StartUserCode();
		}

		public void _Stop()
		{
			// Stop code runs before unsubscribing, the reverse of the order used in load.
			_StopUserCode();

			// This repeats load's IsStartScript and null test, so exactly the values advised in
			// load are unadvised here.
			if (Module.ArgumentEngine.GetArgument(new Guid("d3f2f816-6f6f-478f-8b4a-01220ad96d35")).IsStartScript && _LowLow != null)
				_LowLow.Unadvise(this);

			if (Module.ArgumentEngine.GetArgument(new Guid("01df5b50-825d-4db8-97a3-610b272d99e2")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
		}
		#endregion

		#region Script Events Processing
		void _StartUserCode()
		{
			try
			{
                // If creating the browser fails, the error is logged as a warning and load still
                // completes.
                browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (Exception e)
			{
                Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
                Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		/// <summary>
		/// The sender is ignored, so a change to the limit and a change to the user name send the
		/// same event.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				MySendEvent();
			}
			catch (Exception e)
			{
                Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		#endregion
	}
}
namespace Melriza
{
	/// <summary>
	/// Follows the Quavomex loader's lifecycle and event flow, with its own argument Guids and its
	/// own fixed message text.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		ScriptDescriptor Client;
		ScriptModule Module;

		#region Script Alias Properties
		public float Low
		{
			get
			{
				if (_Low == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Low.GetValue().AsSingle;
			}
			// Writes back through the bound value; the write is dropped when the argument is
			// unbound.
			set
			{
				if (_Low != null)
					_Low.SetValue(new AttributeValue(value));
			}
		}

		public string Value_UserName
		{
			get
			{
				if (_Value_UserName == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Value_UserName.GetValue().AsString;
			}
		}

		#endregion

		#region Script Binding Values

		BoundValue _Low;
		BoundValue _Value_UserName;

		#endregion

		#region User Members

		ObjectModelBrowser browser;

		void MySendEvent()
		{
			try
			{
				var node = browser.Node;
				// Uses the same parent-folder test as the other loaders, so nodes placed directly
				// under a folder send nothing.
				if (!node.Parent.IsFolder)
				{
					string parameterName = node.FullName;
                    AlarmServiceHelper.SendSimpleEvent(Client, parameterName, 3, 500,  Value_UserName + ". Изменена нижняя предупредительная граница.");
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
		}

		#endregion

		#region Script Body

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;

			_Low = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
			_Value_UserName = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300"));

			// As in the other loaders, the instance is advised only for start arguments with a
			// resolved binding.
			if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null)
				_Low.Advise(this);

			if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);

			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();

			if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null)
				_Low.Unadvise(this);

			if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
		}
		#endregion

		#region Script Events Processing
		void _StartUserCode()
		{
			try
			{
                browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (Exception e)
			{
                Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
                Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		/// <summary>
		/// Any change of a subscribed argument, whichever it is, leads to the same call.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				MySendEvent();
			}
			catch (Exception e)
			{
                Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		#endregion
	}
}
namespace Dalronor
{
	/// <summary>
	/// Follows the same flow as the Quavomex loader, for the Hi value. The bound Hi is read-only
	/// here, while Value_UserName can be written.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		ScriptDescriptor Client;
		ScriptModule Module;

		#region Script Alias Properties
		public float Hi
		{
			get
			{
				if (_Hi == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Hi.GetValue().AsSingle;
			}
		}

		public string Value_UserName
		{
			get
			{
				if (_Value_UserName == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Value_UserName.GetValue().AsString;
			}
			set
			{
				if (_Value_UserName != null)
					_Value_UserName.SetValue(new AttributeValue(value));
			}
		}

		#endregion

		#region Script Binding Values

		BoundValue _Hi;
		BoundValue _Value_UserName;

		#endregion

		#region User Members

		ObjectModelBrowser browser;

		void MySendEvent()
		{
			try
			{
				var node = browser.Node;
				if (!node.Parent.IsFolder)
				{
					string parameterName = node.FullName;
                    // The message is the current user name followed by this loader's fixed text.
                    AlarmServiceHelper.SendSimpleEvent(Client, parameterName, 3, 500,  Value_UserName + ". Изменена верхняя предупредительная граница.");
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
		}

		#endregion

		#region Script Body

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;

			_Hi = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
			_Value_UserName = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179"));

			if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
				_Hi.Advise(this);

			if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);

			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();

			if (Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi != null)
				_Hi.Unadvise(this);

			if (Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
		}
		#endregion

		#region Script Events Processing
		void _StartUserCode()
		{
			try
			{
                browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (Exception e)
			{
                Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
                Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				MySendEvent();
			}
			catch (Exception e)
			{
                Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		#endregion
	}
}
namespace Calnezo
{
	/// <summary>
	/// Follows the same flow for the HiHi value. HiHi has a setter, and the user name is read-only.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		ScriptDescriptor Client;
		ScriptModule Module;

		#region Script Alias Properties
		public float HiHi
		{
			get
			{
				if (_HiHi == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _HiHi.GetValue().AsSingle;
			}
			set
			{
				if (_HiHi != null)
					_HiHi.SetValue(new AttributeValue(value));
			}
		}

		public string Value_UserName
		{
			get
			{
				if (_Value_UserName == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Value_UserName.GetValue().AsString;
			}
		}

		#endregion

		#region Script Binding Values

		BoundValue _HiHi;
		BoundValue _Value_UserName;

		#endregion

		#region User Members

		ObjectModelBrowser browser;

		void MySendEvent()
		{
			try
			{
				var node = browser.Node;
				if (!node.Parent.IsFolder)
				{
					string parameterName = node.FullName;
                    AlarmServiceHelper.SendSimpleEvent(Client, parameterName, 3, 500,  Value_UserName + ". Изменена верхняя предаварийная граница.");
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
			}
		}

		#endregion

		#region Script Body

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;

			_HiHi = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
			_Value_UserName = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));

			// The same Guid must appear in the bind step above and in this test, or subscription
			// would refer to a different argument.
			if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)
				_HiHi.Advise(this);

			if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Advise(this);

			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();

			if (Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi != null)
				_HiHi.Unadvise(this);

			if (Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName != null)
				_Value_UserName.Unadvise(this);
		}
		#endregion

		#region Script Events Processing
		void _StartUserCode()
		{
			try
			{
                browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (Exception e)
			{
                Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
                Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				MySendEvent();
			}
			catch (Exception e)
			{
                Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		#endregion
	}
}
namespace Solrono
{
	/// <summary>
	/// Keeps AbsValue equal to kU times Value: each change of a subscribed argument recomputes the
	/// product and writes it back. This loader creates no browser and sends no events.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		ScriptDescriptor Client;
		ScriptModule Module;

		#region Script Alias Properties
		public float Value
		{
			get
			{
				if (_Value == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _Value.GetValue().AsSingle;
			}
		}

		/// <summary>
		/// Written by OnAttributeChanged. When the argument is unbound the getter returns the
		/// Single default, and the setter drops the computed product.
		/// </summary>
		public float AbsValue
		{
			get
			{
				if (_AbsValue == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _AbsValue.GetValue().AsSingle;
			}
			set
			{
				if (_AbsValue != null)
					_AbsValue.SetValue(new AttributeValue(value));
			}
		}

		/// <summary>
		/// An unbound kU reads as the Single default, and that default then enters the product.
		/// </summary>
		public float kU
		{
			get
			{
				if (_kU == null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				return _kU.GetValue().AsSingle;
			}
		}

		#endregion

		#region Script Binding Values

		BoundValue _Value;
		BoundValue _AbsValue;
		BoundValue _kU;

		#endregion

		#region Script Body

		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (ScriptDescriptor)module.Client;

			// Three bindings are resolved here, each by its own Guid, and each is advised below
			// only when its argument is a start argument.
			_Value = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));
			_AbsValue = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));
			_kU = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));

			if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null)
				_Value.Advise(this);

			if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null)
				_AbsValue.Advise(this);

			if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kU != null)
				_kU.Advise(this);

			// The start code has nothing to set up; it runs only after every subscription.
			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();

			if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript && _Value != null)
				_Value.Unadvise(this);

			if (Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript && _AbsValue != null)
				_AbsValue.Unadvise(this);

			if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript && _kU != null)
				_kU.Unadvise(this);
		}
		#endregion

		#region Script Events Processing
		void _StartUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
                Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		void _StopUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
                Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		/// <summary>
		/// The sender is not inspected, so a change to Value, to kU or to AbsValue itself each
		/// triggers a full recomputation.
		/// </summary>
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				// Both inputs are read at call time. For example, kU 2.5 and Value 4 give AbsValue
				// 10. The product is float arithmetic, so very large inputs give infinity rather
				// than an exception.
				AbsValue = kU * Value;
			}
			catch (Exception e)
			{
                // Errors from reading or writing the bound values are logged as warnings and do
                // not propagate to the caller.
                Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		#endregion
	}
}
