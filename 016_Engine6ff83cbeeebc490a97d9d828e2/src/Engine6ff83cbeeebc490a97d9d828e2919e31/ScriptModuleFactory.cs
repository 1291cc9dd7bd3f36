/*
 * A static table maps string keys to delegates, and each delegate constructs one script loader
 * that binds script logic to a single graphic primitive supplied by a ScriptModule. The host calls
 * _KrugScriptLoad, which caches the module and its client, resolves bound argument values by Guid,
 * fetches named event sources from the client, subscribes event proxies, and then runs start code.
 * Handlers read the bound values and update the client, logging any exception as a warning instead
 * of throwing. _Stop must follow a successful load, because it runs stop code, unsubscribes the
 * same proxies and then clears the cached references.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Krug.Tools.Logging;
using Krug.Tools;
using Krug.Tools.Scripting;
using System.Diagnostics;
using System.Security.Permissions;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Serialization;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Core;
using Krug.GraphicEngine.Implementation;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Calculator;
namespace Engine6ff83cbeeebc490a97d9d828e2919e31
{	[SecurityPermission(SecurityAction.LinkDemand)]
	public static class ScriptAssembly
	{
/// <summary>
/// Each call through a delegate builds a new loader, so callers never share an instance. The keys
/// repeat the loader namespaces. A duplicate key in this initializer would make Add throw during
/// type initialization, and indexing with an unregistered key throws KeyNotFoundException.
/// </summary>
public static readonly Dictionary<string, CreateAction<object>> ModuleFactories = new Dictionary<string, CreateAction<object>>()
		{
			{ "Krug81230d302f2842149d4337089168844f", () =>  new Krug81230d302f2842149d4337089168844f._KrugScriptLoader()},{ "Krug7a99421feaf1442182063aef5b5e7d15", () =>  new Krug7a99421feaf1442182063aef5b5e7d15._KrugScriptLoader()},{ "Krug9b7ad6eae3ce4a3d8375abf6edfe984d", () =>  new Krug9b7ad6eae3ce4a3d8375abf6edfe984d._KrugScriptLoader()},{ "Krugf6f6d4293dd546d0a230ce768af9ac5c", () =>  new Krugf6f6d4293dd546d0a230ce768af9ac5c._KrugScriptLoader()},{ "Krug6acb7e29ae9c44d48234c5657a83bd90", () =>  new Krug6acb7e29ae9c44d48234c5657a83bd90._KrugScriptLoader()},{ "Kruge3d19fa5e21e4c3681ef387c6af8bc74", () =>  new Kruge3d19fa5e21e4c3681ef387c6af8bc74._KrugScriptLoader()},{ "Krug39f700e29b7c4c94bfb56c52a2da4563", () =>  new Krug39f700e29b7c4c94bfb56c52a2da4563._KrugScriptLoader()},{ "Krugbe6180a0e8784fa885d9e7b72bb12c3f", () =>  new Krugbe6180a0e8784fa885d9e7b72bb12c3f._KrugScriptLoader()},{ "Krug84dcaeb064304a77a0946bc3b7254b6a", () =>  new Krug84dcaeb064304a77a0946bc3b7254b6a._KrugScriptLoader()},{ "Krug8272e94ca6de48c7b491428b17fe955e", () =>  new Krug8272e94ca6de48c7b491428b17fe955e._KrugScriptLoader()},{ "Krug19d675c5a6f14efca61fcd33b43ab488", () =>  new Krug19d675c5a6f14efca61fcd33b43ab488._KrugScriptLoader()},{ "Krugf58bca7305844aa3b36da925fc9d8a3b", () =>  new Krugf58bca7305844aa3b36da925fc9d8a3b._KrugScriptLoader()},{ "Krug4c21b9e4ab7a468dbeee8966c331f2cb", () =>  new Krug4c21b9e4ab7a468dbeee8966c331f2cb._KrugScriptLoader()},{ "Krugeac941a0d34640df93a0f68913ee87ec", () =>  new Krugeac941a0d34640df93a0f68913ee87ec._KrugScriptLoader()}
			
		};
	}
	}
namespace Krug81230d302f2842149d4337089168844f
{	[PermissionSet(SecurityAction.LinkDemand, Unrestricted = true)]
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Typed view of module.Client. The cast at load throws InvalidCastException if the
		/// module's client is some other primitive type.
		/// </summary>
		Rectangle Client;
		ScriptModule Module;
		private Rectangle _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			// Module is assigned first because the lookup below reads Module.Client.
			Module = module;
			Client = (Rectangle)module.Client;
			
		// The named instance is fetched from the same client. A null result passes the cast
		// unchanged. An instance of another type makes the cast throw and aborts the load, because
		// this method has no try block.
		_primitive = (Rectangle)Module.Client.GetEventSourceInstance("_primitive");

			// Start code runs last so it can rely on every field above being set.
			this._StartUserCode();
		}
		
		public void _Stop()
		{
			// Stop code runs before the reference is cleared so it can still use the primitive.
			this._StopUserCode();
			_primitive = null;
		}
		
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				// Exceptions from this section are logged as warnings with event id 0 and
				// swallowed, so a failure here never aborts loading.
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				// The same rule applies on shutdown: a failure is logged and _Stop still goes on
				// to clear its fields.
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		}
	}
namespace Krug7a99421feaf1442182063aef5b5e7d15
{	[PermissionSet(SecurityAction.LinkDemand, Unrestricted = true)]
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Same lifecycle as the rectangle loader above, with Image as the client type.
		/// </summary>
		Image Client;
		ScriptModule Module;
		private Image _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Image)module.Client;
			
		_primitive = (Image)Module.Client.GetEventSourceInstance("_primitive");

			this._StartUserCode();
		}
		
		public void _Stop()
		{
			this._StopUserCode();
			_primitive = null;
		}
		
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		}
	}
namespace Krug9b7ad6eae3ce4a3d8375abf6edfe984d
{	[PermissionSet(SecurityAction.LinkDemand, Unrestricted = true)]
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// This loader adds one bound argument and two event subscriptions to the basic lifecycle.
		/// </summary>
		RtfText Client;
		ScriptModule Module;
		/// <summary>
		/// Null when GetBoundValue finds nothing for the Guid; the property below handles that
		/// case.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _Position;
		public string Position
		{
			// When unbound, the getter returns the string form of a freshly built String-typed
			// AttributeValue instead of throwing, so handlers always get a string to compare.
			get { return _Position != null ? _Position.GetValue().AsString : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; }
			// Writes are dropped without error while the argument is unbound.
			set { if (_Position != null) _Position.SetValue(new Krug.Tools.AttributeValue(value)); }
		}
		/// <summary>
		/// The proxy objects are kept so that _Stop can remove exactly the delegates added at load.
		/// Two delegates for OnEvent on the same proxy compare equal, so -= finds the earlier
		/// subscription.
		/// </summary>
		private EventProxy _OnReaction88db12941c594f5e8916e2d0ad04111e_Proxy;
		private EventProxy _OnOnTransformationText_Proxy;
		private RtfText _primitive;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction88db12941c594f5e8916e2d0ad04111e;
		private Krug.GraphicEngine.Transformation Transformation_Text;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (RtfText)module.Client;
			// The cast throws InvalidCastException if the module's argument engine is not an
			// ArgumentEngineWithBoundValues, and the load stops there.
			_Position = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b6f3ec64-0e0c-4b1f-a68e-25699f4de6bd"));
			// Proxies must exist before the subscription lines below read their OnEvent methods.
			_OnReaction88db12941c594f5e8916e2d0ad04111e_Proxy = new EventProxy(OnReaction88db12941c594f5e8916e2d0ad04111e);
			_OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
		_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
		// If either named source is missing, the null reaches the subscription lines and throws
		// NullReferenceException out of the load.
		Reaction88db12941c594f5e8916e2d0ad04111e = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction88db12941c594f5e8916e2d0ad04111e");
		Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
		// From here until _Stop, the reaction and transformation sources hold references to this
		// loader's proxies.
		Reaction88db12941c594f5e8916e2d0ad04111e.ReactionStart += _OnReaction88db12941c594f5e8916e2d0ad04111e_Proxy.OnEvent; 
		Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent; 

			this._StartUserCode();
		}
		
		public void _Stop()
		{
			this._StopUserCode();
		// Unsubscribing has to happen before the proxy fields are nulled, because reading OnEvent
		// from a null proxy would throw NullReferenceException.
		Reaction88db12941c594f5e8916e2d0ad04111e.ReactionStart -= _OnReaction88db12941c594f5e8916e2d0ad04111e_Proxy.OnEvent; 
		Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent; 
			_OnReaction88db12941c594f5e8916e2d0ad04111e_Proxy = null;
			_OnOnTransformationText_Proxy = null;
			_primitive = null;
			// After these fields are cleared, another _Stop would throw at the -= lines, so each
			// load pairs with exactly one stop.
			Reaction88db12941c594f5e8916e2d0ad04111e = null;
			Transformation_Text = null;
		}
		
		
		
		private void OnReaction88db12941c594f5e8916e2d0ad04111e(Object sender, EventArgs e)
				{
			try
			{
// Passes the client and a fixed Guid to InputField.FunctionExpressionDiscret2. Any exception it
// raises is logged below instead of reaching the reaction source.
AlgorithmInputField.InputField.FunctionExpressionDiscret2((IScriptModuleClient)Client, new Guid("f47daa22-d50c-4be5-8870-e22cc4dcc3bb"));
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		private void OnOnTransformationText(Object sender, EventArgs e)
				{
			try
			{
// This is ordinal string equality. Position "12" sets the text to "12", and Position "0" sets the
// fixed fallback caption. Values such as " 0" or "0.0" are shown as they are.
if (Position!="0") Client.Text=Position; else Client.Text="Место установки";
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		}
	}
namespace Krugf6f6d4293dd546d0a230ce768af9ac5c
{	[PermissionSet(SecurityAction.LinkDemand, Unrestricted = true)]
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Same lifecycle as the first rectangle loader, with no bound values or subscriptions.
		/// </summary>
		Rectangle Client;
		ScriptModule Module;
		private Rectangle _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Rectangle)module.Client;
			
		_primitive = (Rectangle)Module.Client.GetEventSourceInstance("_primitive");

			this._StartUserCode();
		}
		
		public void _Stop()
		{
			this._StopUserCode();
			_primitive = null;
		}
		
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		}
	}
namespace Krug6acb7e29ae9c44d48234c5657a83bd90
{	[PermissionSet(SecurityAction.LinkDemand, Unrestricted = true)]
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Plain RtfText loader with the basic lifecycle only.
		/// </summary>
		RtfText Client;
		ScriptModule Module;
		private RtfText _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (RtfText)module.Client;
			
		_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");

			this._StartUserCode();
		}
		
		public void _Stop()
		{
			this._StopUserCode();
			_primitive = null;
		}
		
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		}
	}
namespace Kruge3d19fa5e21e4c3681ef387c6af8bc74
{	[PermissionSet(SecurityAction.LinkDemand, Unrestricted = true)]
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Image loader that sets its visibility from a bound quality string each time its
		/// visibility transformation fires.
		/// </summary>
		Image Client;
		ScriptModule Module;
		private Krug.Tools.Binding.BoundValue _Active;
		public Boolean Active
		{
			// When unbound, the Boolean getter falls back to the value of a freshly built
			// Bool-typed AttributeValue, mirroring the string getters.
			get { return _Active != null ? _Active.GetValue().AsBoolean : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Bool).AsBoolean; }
			set { if (_Active != null) _Active.SetValue(new Krug.Tools.AttributeValue(value)); }
		}
		private Krug.Tools.Binding.BoundValue _Quality;
		public string Quality
		{
			get { return _Quality != null ? _Quality.GetValue().AsString : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; }
			set { if (_Quality != null) _Quality.SetValue(new Krug.Tools.AttributeValue(value)); }
		}
		private EventProxy _OnOnTransformationVisibility_Proxy;
		private Image _primitive;
		private Krug.GraphicEngine.Transformation Transformation_Visibility;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Image)module.Client;
			_Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("3f896b8b-a8d9-4e0d-b92b-5125a7b95917"));
			_Quality = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("0cfa4cb0-df4b-41b3-af46-547f1ec4e40b"));
			_OnOnTransformationVisibility_Proxy = new EventProxy(OnOnTransformationVisibility);
		_primitive = (Image)Module.Client.GetEventSourceInstance("_primitive");
		Transformation_Visibility = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Visibility");
		// Subscribed after the proxy is created and the transformation is fetched. A missing
		// transformation makes this line throw NullReferenceException.
		Transformation_Visibility.OnTransformation += _OnOnTransformationVisibility_Proxy.OnEvent; 

			this._StartUserCode();
		}
		
		public void _Stop()
		{
			this._StopUserCode();
		// Unsubscribed before the proxy field is nulled, for the same reason as in the RtfText
		// loader.
		Transformation_Visibility.OnTransformation -= _OnOnTransformationVisibility_Proxy.OnEvent; 
			_OnOnTransformationVisibility_Proxy = null;
			_primitive = null;
			Transformation_Visibility = null;
		}
		
		
		
		private void OnOnTransformationVisibility(Object sender, EventArgs e)
				{
			try
			{
// This is an exact, case-sensitive match. Quality "GOOD" casts 15 to Visible, while "good" or
// "BAD" take the else branch and cast 0. If the cast of Client to Primitive fails, the failure is
// logged below.
if (Quality=="GOOD") {((Primitive)Client).Visible = (Visible)15;}
else {((Primitive)Client).Visible = (Visible)0;}
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		}
	}
namespace Krug39f700e29b7c4c94bfb56c52a2da4563
{	[PermissionSet(SecurityAction.LinkDemand, Unrestricted = true)]
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Group loader with three bound values and the same visibility-transformation pattern.
		/// </summary>
		Group Client;
		ScriptModule Module;
		private Krug.Tools.Binding.BoundValue _Acked;
		public Boolean Acked
		{
			// Same null fallback as the other getters, so reading Acked before its value is bound
			// does not throw.
			get { return _Acked != null ? _Acked.GetValue().AsBoolean : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Bool).AsBoolean; }
			set { if (_Acked != null) _Acked.SetValue(new Krug.Tools.AttributeValue(value)); }
		}
		private Krug.Tools.Binding.BoundValue _Active;
		public Boolean Active
		{
			get { return _Active != null ? _Active.GetValue().AsBoolean : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Bool).AsBoolean; }
			set { if (_Active != null) _Active.SetValue(new Krug.Tools.AttributeValue(value)); }
		}
		private Krug.Tools.Binding.BoundValue _Quality;
		public string Quality
		{
			get { return _Quality != null ? _Quality.GetValue().AsString : new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString; }
			set { if (_Quality != null) _Quality.SetValue(new Krug.Tools.AttributeValue(value)); }
		}
		private EventProxy _OnOnTransformationVisibility_Proxy;
		private Group _primitive;
		private Krug.GraphicEngine.Transformation Transformation_Visibility;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Group)module.Client;
			// Each Guid selects one bound value. Any of them may come back null, which the
			// property getters and setters cover.
			_Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("634f9c3c-f1c4-4762-a797-16eb42eec4d7"));
			_Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("cc3efdf6-d59a-4aa7-9e55-c68e3fa440e4"));
			_Quality = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("8b2a0e86-8c72-4b2f-902a-efc1744b2939"));
			_OnOnTransformationVisibility_Proxy = new EventProxy(OnOnTransformationVisibility);
		_primitive = (Group)Module.Client.GetEventSourceInstance("_primitive");
		Transformation_Visibility = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Visibility");
		Transformation_Visibility.OnTransformation += _OnOnTransformationVisibility_Proxy.OnEvent; 

			this._StartUserCode();
		}
		
		public void _Stop()
		{
			this._StopUserCode();
		// Removing the handler first stops further visibility updates before the fields it relies
		// on are cleared.
		Transformation_Visibility.OnTransformation -= _OnOnTransformationVisibility_Proxy.OnEvent; 
			_OnOnTransformationVisibility_Proxy = null;
			_primitive = null;
			Transformation_Visibility = null;
		}
		
		
		
		private void OnOnTransformationVisibility(Object sender, EventArgs e)
				{
			try
			{
// The mapping is the opposite of the image loader's: "GOOD" casts 0 to Visible and any other
// string casts 12. A failing cast of Client to Primitive is logged, not thrown.
if (Quality=="GOOD") {((Primitive)Client).Visible = (Visible)0;}
else {((Primitive)Client).Visible = (Visible)12;}
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		}
	}
namespace Krugbe6180a0e8784fa885d9e7b72bb12c3f
{	[PermissionSet(SecurityAction.LinkDemand, Unrestricted = true)]
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Ellipse loader with the basic lifecycle only.
		/// </summary>
		Ellipse Client;
		ScriptModule Module;
		private Ellipse _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Ellipse)module.Client;
			
		_primitive = (Ellipse)Module.Client.GetEventSourceInstance("_primitive");

			this._StartUserCode();
		}
		
		public void _Stop()
		{
			this._StopUserCode();
			_primitive = null;
		}
		
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		}
	}
namespace Krug84dcaeb064304a77a0946bc3b7254b6a
{	[PermissionSet(SecurityAction.LinkDemand, Unrestricted = true)]
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Image loader with the basic lifecycle only.
		/// </summary>
		Image Client;
		ScriptModule Module;
		private Image _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Image)module.Client;
			
		_primitive = (Image)Module.Client.GetEventSourceInstance("_primitive");

			this._StartUserCode();
		}
		
		public void _Stop()
		{
			this._StopUserCode();
			_primitive = null;
		}
		
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		}
	}
namespace Krug8272e94ca6de48c7b491428b17fe955e
{	[PermissionSet(SecurityAction.LinkDemand, Unrestricted = true)]
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// StrightLine loader with the basic lifecycle only. Its _Stop runs stop code and then
		/// clears the primitive.
		/// </summary>
		StrightLine Client;
		ScriptModule Module;
		private StrightLine _primitive;
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (StrightLine)module.Client;
			
		_primitive = (StrightLine)Module.Client.GetEventSourceInstance("_primitive");

			this._StartUserCode();
		}
		
		public void _Stop()
		{
			this._StopUserCode();
			_primitive = null;
		}
		
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		
		}
	}
