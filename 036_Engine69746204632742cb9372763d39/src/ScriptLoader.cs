/*
 * Registers factory delegates that build script loaders, keyed by the namespace name of each
 * loader, and defines those loaders. A loader is handed a ScriptModule. It casts the module's
 * client to the expected primitive type, looks up named event sources on that client, subscribes
 * handlers through EventProxy objects and then runs its start-up user code. Transformation
 * handlers pass the client's text and a bound value through
 * AlgorithmBasicTransformString.FunctionExpressionDiscret and write the result back. Reaction
 * handlers run an input-field routine on the client and then send an alarm-service event through
 * an ObjectModelBrowser created at start-up. _Stop must follow _KrugScriptLoad, because it
 * detaches the same proxies that load stored.
 */
using System;
using System.Collections.Generic;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools;
using Krug.Tools.Logging;
using Krug.Tools.Boolean;
using Krug.Tools.Collection;
using Krug.Tools.Scripting.Triggers;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Primitives.PrimitiveTable;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmService;
using Krug.ObjectModel.AlarmServiceInterfaces;
using System.Diagnostics;
using Binding = Krug.Tools.Binding;
using Tools = Krug.Tools;

namespace Engine69746204632742cb9372763d39b2aa8a
{
	/// <summary>
	/// Содержащит делегаты, создающие модули времени выполнения
	/// </summary>
	public static class ScriptAssembly
	{
		/// <summary>
		/// Коллекция методов классов, создающих менеджер скриптовых кодов
		/// </summary>
		public static readonly Dictionary<string,Tools.CreateAction<object>> ModuleFactories = new Dictionary<string,Tools.CreateAction<object>>();
		/// <summary>
		/// Runs once, before ScriptAssembly is first used. Assigning through the indexer means that
		/// a repeated key overwrites the earlier factory instead of throwing. A caller that knows a
		/// namespace name can look up its delegate and invoke it to get a loader.
		/// </summary>
		static ScriptAssembly()
		{
			ModuleFactories["Krug27eaedf9bbba40778985c14f074e3eba"] = Create_KrugScriptLoader_In_Krug27eaedf9bbba40778985c14f074e3eba;
			ModuleFactories["Krugacb32bdbc2e149e793ffd981b31c2c36"] = Create_KrugScriptLoader_In_Krugacb32bdbc2e149e793ffd981b31c2c36;
			ModuleFactories["Krugf475ecef04d74d97b0c38c54d2a4b756"] = Create_KrugScriptLoader_In_Krugf475ecef04d74d97b0c38c54d2a4b756;
			ModuleFactories["Krugb7b79d5c408d43c2a2b5022a9af02a29"] = Create_KrugScriptLoader_In_Krugb7b79d5c408d43c2a2b5022a9af02a29;
			ModuleFactories["Krug86d87df56ae8428a8c4ae835e85d2148"] = Create_KrugScriptLoader_In_Krug86d87df56ae8428a8c4ae835e85d2148;
			ModuleFactories["Krug26e44aafe61e4d44935fb236e9370946"] = Create_KrugScriptLoader_In_Krug26e44aafe61e4d44935fb236e9370946;
			ModuleFactories["Krugc59d579c67a14d9388c763e60b094925"] = Create_KrugScriptLoader_In_Krugc59d579c67a14d9388c763e60b094925;
			ModuleFactories["Krug8af607adcef34e2487a13c7ef5891d19"] = Create_KrugScriptLoader_In_Krug8af607adcef34e2487a13c7ef5891d19;
			ModuleFactories["Krug3ddde9f2b39946c2acf99db5f7cfbc52"] = Create_KrugScriptLoader_In_Krug3ddde9f2b39946c2acf99db5f7cfbc52;
		}

		/// <summary>
		/// Every call returns a new loader instance typed as object, so callers must cast it, for
		/// example to IStandartScript, before calling _KrugScriptLoad.
		/// </summary>
		private static object Create_KrugScriptLoader_In_Krug27eaedf9bbba40778985c14f074e3eba()
		{
			return new Krug27eaedf9bbba40778985c14f074e3eba._KrugScriptLoader();
		}

		private static object Create_KrugScriptLoader_In_Krugacb32bdbc2e149e793ffd981b31c2c36()
		{
			return new Krugacb32bdbc2e149e793ffd981b31c2c36._KrugScriptLoader();
		}

		private static object Create_KrugScriptLoader_In_Krugf475ecef04d74d97b0c38c54d2a4b756()
		{
			return new Krugf475ecef04d74d97b0c38c54d2a4b756._KrugScriptLoader();
		}

		private static object Create_KrugScriptLoader_In_Krugb7b79d5c408d43c2a2b5022a9af02a29()
		{
			return new Krugb7b79d5c408d43c2a2b5022a9af02a29._KrugScriptLoader();
		}

		private static object Create_KrugScriptLoader_In_Krug86d87df56ae8428a8c4ae835e85d2148()
		{
			return new Krug86d87df56ae8428a8c4ae835e85d2148._KrugScriptLoader();
		}

		private static object Create_KrugScriptLoader_In_Krug26e44aafe61e4d44935fb236e9370946()
		{
			return new Krug26e44aafe61e4d44935fb236e9370946._KrugScriptLoader();
		}

		private static object Create_KrugScriptLoader_In_Krugc59d579c67a14d9388c763e60b094925()
		{
			return new Krugc59d579c67a14d9388c763e60b094925._KrugScriptLoader();
		}

		private static object Create_KrugScriptLoader_In_Krug8af607adcef34e2487a13c7ef5891d19()
		{
			return new Krug8af607adcef34e2487a13c7ef5891d19._KrugScriptLoader();
		}

		private static object Create_KrugScriptLoader_In_Krug3ddde9f2b39946c2acf99db5f7cfbc52()
		{
			return new Krug3ddde9f2b39946c2acf99db5f7cfbc52._KrugScriptLoader();
		}
	}
}

namespace Krug27eaedf9bbba40778985c14f074e3eba
{
	/// <summary>
	/// Loader for a Table client with no event handlers. Load caches the module, the client and the
	/// "_primitive" event source, and stop clears that reference.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		
		// Для внутренних обращений
		private Table Client;
		/// <summary>
		/// Kept so that load can reach Module.Client and Module.ArgumentEngine, the two sources
		/// every loader reads from.
		/// </summary>
		private ScriptModule Module;

		// Скриптовые разделы
		    private Table _primitive;


		// Обработчик Module загрузки
		public void _KrugScriptLoad(ScriptModule module)
		{
			// Module is assigned before any lookup, because the event-source lookups below go
			// through Module.Client.
			Module = module;
			Client = (Table)module.Client;
			    // If the "_primitive" source is not a Table, the cast throws InvalidCastException.
			    // Nothing catches it here, so the load fails before _StartUserCode runs.
			    _primitive = (Table)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}		
		

		// Обработчик Module выгрузки
		public void _Stop()
		{
			_StopUserCode();
			    _primitive = null;
		}

		// Действия с инициализацией Module
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				// Start-up failures are traced as warnings with event id 0 and are not rethrown,
				// so a throwing start-up never aborts the load.
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		// Действия с выгрузкой Module
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				// Shutdown failures are traced the same way, so _Stop still goes on to clear its
				// references.
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
	}
}

namespace Krugacb32bdbc2e149e793ffd981b31c2c36
{
	/// <summary>
	/// Loader for an RtfText client that rewrites the client's text each time the
	/// Transformation_Text source raises OnTransformation, using the bound UserName value.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		
		// Для внутренних обращений
		private RtfText Client;
		private ScriptModule Module;

		// Скриптовые разделы
		    private EventProxy _OnOnTransformationText_Proxy;
		    private RtfText _primitive;
		    private Transformation Transformation_Text;

		// Объекты скриптовых переменных
		       private Binding.BoundValue _UserName;
		
		// Интерфейс к свойствам модуля
		      public string UserName
		      {
		          // When no value is bound, the getter returns AsString of a fresh String-typed
		          // AttributeValue instead of dereferencing null, and the setter silently drops
		          // writes.
		          get {if (_UserName == null) return (new AttributeValue(AttributeValue.TypeCode.String)).AsString; else return _UserName.GetValue().AsString;}
		          set {if (_UserName != null) _UserName.SetValue(new AttributeValue(value));}
		      }
		// Обработчик Module загрузки
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (RtfText)module.Client;
			       // The cast requires the module's argument engine to be an
			       // ArgumentEngineWithBoundValues and throws otherwise. The bound value is looked
			       // up by a fixed Guid.
			       _UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9913b770-2372-413d-84ff-f902a1343931"));
		    // The proxy is stored in a field so that _Stop can remove exactly the OnEvent delegate
		    // it added. A new delegate to the same target and method compares equal, so removal
		    // succeeds.
		    _OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
		    _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
		    Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
		    // Subscription happens after every field is assigned, so a handler that fires straight
		    // away finds Client and the bound value already set.
		    Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
			_StartUserCode();
		}		
		

		// Обработчик Module выгрузки
		public void _Stop()
		{
			_StopUserCode();
		    // Unsubscribing must come before the proxy field is nulled. In the reverse order,
		    // _OnOnTransformationText_Proxy.OnEvent would throw NullReferenceException.
		    Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
		    _OnOnTransformationText_Proxy = null;
		    _primitive = null;
		    Transformation_Text = null;
		}

		// Обработчик событий 
		private void OnOnTransformationText(object sender, EventArgs e)
		{
			try
			{
				  // A fresh pair collection is built for each event, so no pairs carry over
				  // between transformations.
				  InOutValuePairCollection InOutValuePairs=new InOutValuePairCollection();
				  // Passes the current text, the bound value, the pair collection, the client and
				  // a fixed Guid. If Client.Text is not a string, the cast throws and the text
				  // stays unchanged.
				  String Text = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret((String)Client.Text,
				  _UserName, InOutValuePairs, Client, new Guid("717ab27e-4bc6-410a-9456-df586c4f59e2")); 
				  // If the transform returns null, ToString throws. The catch below logs it and
				  // the client's text is left as it was.
				  Client.Text = Text.ToString();
				 
			}
			catch (Exception e1)
			{
				// Any failure in the transform is traced as a warning and swallowed, so the
				// transformation event source never sees the exception.
				Log.System.TraceData(TraceEventType.Warning, 0, e1);
			}
		}
		
		// Действия с инициализацией Module
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		// Действия с выгрузкой Module
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
	}
}

namespace Krugf475ecef04d74d97b0c38c54d2a4b756
{
	/// <summary>
	/// Same text-transformation loader for an RtfText client, but the bound value passed to the
	/// transform is MeasureUnit, found by its own Guid.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		
		// Для внутренних обращений
		private RtfText Client;
		private ScriptModule Module;

		// Скриптовые разделы
		    private EventProxy _OnOnTransformationText_Proxy;
		    private RtfText _primitive;
		    private Transformation Transformation_Text;

		// Объекты скриптовых переменных
		       private Binding.BoundValue _MeasureUnit;
		
		// Интерфейс к свойствам модуля
		      public string MeasureUnit
		      {
		          // An unbound MeasureUnit reads as the AsString of an empty String-typed
		          // AttributeValue, and writes to it are ignored.
		          get {if (_MeasureUnit == null) return (new AttributeValue(AttributeValue.TypeCode.String)).AsString; else return _MeasureUnit.GetValue().AsString;}
		          set {if (_MeasureUnit != null) _MeasureUnit.SetValue(new AttributeValue(value));}
		      }
		// Обработчик Module загрузки
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (RtfText)module.Client;
			       // The Guid here and the one passed to the transform below are specific to this
			       // loader. Copying them between loaders would bind a different argument.
			       _MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4a202737-4c6c-4c16-bc35-abfe656e248d"));
		    _OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
		    _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
		    Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
		    Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
			_StartUserCode();
		}		
		

		// Обработчик Module выгрузки
		public void _Stop()
		{
			_StopUserCode();
		    // Detaches the handler before the proxy and source references are nulled. This depends
		    // on _KrugScriptLoad having run first.
		    Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
		    _OnOnTransformationText_Proxy = null;
		    _primitive = null;
		    Transformation_Text = null;
		}

		// Обработчик событий 
		private void OnOnTransformationText(object sender, EventArgs e)
		{
			try
			{
				  InOutValuePairCollection InOutValuePairs=new InOutValuePairCollection();
				  // The flow is the same as the other transformation handlers: the current text
				  // plus MeasureUnit go in, and the returned string replaces Client.Text.
				  String Text = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret((String)Client.Text,
				  _MeasureUnit, InOutValuePairs, Client, new Guid("abe0cb6c-0ddf-4f47-b941-cf5ad4707f82")); 
				  Client.Text = Text.ToString();
				 
			}
			catch (Exception e1)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e1);
			}
		}
		
		// Действия с инициализацией Module
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		// Действия с выгрузкой Module
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
	}
}

namespace Krugb7b79d5c408d43c2a2b5022a9af02a29
{
	/// <summary>
	/// Loader for an RtfText client with two handlers. OnTransformation rewrites the text using the
	/// float HiHi. ReactionStart runs an input-field routine and then reports the change through
	/// the alarm service, naming Param_UserName.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		
		// Для внутренних обращений
		private RtfText Client;
		private ScriptModule Module;

		// Скриптовые разделы
		    private EventProxy _OnOnTransformationText_Proxy;
		    private EventProxy _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy;
		    private RtfText _primitive;
		    private Transformation Transformation_Text;
		    private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction733956c041684465894f0fa9a6c54ca0;

		// Объекты скриптовых переменных
		       private Binding.BoundValue _HiHi;
		       private Binding.BoundValue _Param_UserName;
		       /// <summary>
		       /// Created in _StartUserCode and read by MySendEvent on every reaction.
		       /// </summary>
		       private Krug.ObjectModel.ObjectModelBrowser browser;
		
		// Интерфейс к свойствам модуля
		      public float HiHi
		      {
		          // When unbound, HiHi reads as AsSingle of a fresh Float-typed AttributeValue,
		          // and assignments are ignored.
		          get {if (_HiHi == null) return (new AttributeValue(AttributeValue.TypeCode.Float)).AsSingle; else return _HiHi.GetValue().AsSingle;}
		          set {if (_HiHi != null) _HiHi.SetValue(new AttributeValue(value));}
		      }
		      public string Param_UserName
		      {
		          get {if (_Param_UserName == null) return (new AttributeValue(AttributeValue.TypeCode.String)).AsString; else return _Param_UserName.GetValue().AsString;}
		          set {if (_Param_UserName != null) _Param_UserName.SetValue(new AttributeValue(value));}
		      }
		/// <summary>
		/// Takes the client's node from browser and sends an event only when that node's parent is
		/// not a folder. The node's FullName is used as the event source identifier, and 3 and 500
		/// are passed through as given.
		/// </summary>
		private void MySendEvent()
		{
			try
			{
                var x = browser.Node;
                // If the node or its parent is null, the resulting NullReferenceException is
                // caught below, so no event is sent.
                if (!x.Parent.IsFolder)
                {
                    var eventSourceIdentifier = x.FullName;
                    // The message is Param_UserName followed by a fixed sentence. For example,
                    // "Pump1" yields "Pump1. Изменена верхняя предаварийная граница.".
                    AlarmServiceHelper.SendSimpleEvent(Client, eventSourceIdentifier, 3, 500, string.Format("{0}. Изменена верхняя предаварийная граница.", Param_UserName));
                }		
			}
			catch(Exception ex)
			{
               // Unlike the other handlers, this one writes to System.Diagnostics.Trace and not to
               // Log.System. The line holds the current time, the client's FullName and only the
               // exception message.
               System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, ((Krug.GraphicEngine.Primitive)Client).FullName, ex.Message));
			}
		}
		// Обработчик Module загрузки
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (RtfText)module.Client;
			    _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9a01eb4c-4a16-4dd5-ab48-0538a02ef84e"));
			    _Param_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("abfa0cca-28cf-4527-9e9f-98b13b021c6f"));
		    _OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
		    // Each event source gets its own proxy so that each subscription can be removed
		    // independently in _Stop.
		    _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = new EventProxy(new EventHandler(OnReaction733956c041684465894f0fa9a6c54ca0));
		    _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
		    Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
		    // The reaction is fetched by its own name as an event source. A missing or wrongly
		    // typed source makes the load throw here, before anything is subscribed.
		    Reaction733956c041684465894f0fa9a6c54ca0 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction733956c041684465894f0fa9a6c54ca0");
		    Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
		    // Subscribes to ReactionStart, so the input-field routine and the alarm event run when
		    // the reaction begins.
		    Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart += new EventHandler(_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent);
			_StartUserCode();
		}		
		

		// Обработчик Module выгрузки
		public void _Stop()
		{
			_StopUserCode();
		    Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
		    // The reaction handler is removed through the same proxy instance, mirroring the
		    // subscription made at load.
		    Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart -= new EventHandler(_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent);
		    _OnOnTransformationText_Proxy = null;
		    _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = null;
		    _primitive = null;
		    Transformation_Text = null;
		    Reaction733956c041684465894f0fa9a6c54ca0 = null;
		}

		// Обработчик событий 
		private void OnOnTransformationText(object sender, EventArgs e)
		{
			try
			{
				  InOutValuePairCollection InOutValuePairs=new InOutValuePairCollection();
				  // The flow is the same as the other transformation handlers, with the float HiHi
				  // bound value passed to the transform.
				  String Text = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret((String)Client.Text,
				  _HiHi, InOutValuePairs, Client, new Guid("bd8f0ab0-70ac-4473-93c6-be1ce044e552")); 
				  Client.Text = Text.ToString();
				 
			}
			catch (Exception e1)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e1);
			}
		}
		private void OnReaction733956c041684465894f0fa9a6c54ca0(object sender, EventArgs e)
		{
			try
			{
                    // The input-field routine runs on the client with a fixed Guid before the
                    // event is sent. If it throws, MySendEvent is skipped and the failure is only
                    // logged.
                    Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField
    .FunctionExpressionDiscret2(Client, new Guid("a374d62a-d507-4dbc-88a5-2737707dc7cf"));
                    // MySendEvent handles its own exceptions, so a failed alarm send never reaches
                    // the catch below.
                    MySendEvent();
			}
			catch (Exception e1)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e1);
			}
		}
		
		// Действия с инициализацией Module
		private void _StartUserCode()
		{
			try
			{
                 // The browser is created once, when the module starts, and is reused for every
                 // reaction after that. A creation failure is traced as a warning and the load
                 // still completes.
                 browser = ObjectModelBrowser.CreateOnClient(Client);		
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		// Действия с выгрузкой Module
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
	}
}

namespace Krug86d87df56ae8428a8c4ae835e85d2148
{
	/// <summary>
	/// Loader shaped like the HiHi one, using the float Hi for text transformation. Its reaction
	/// sends an alarm event whose fixed text refers to the upper warning border instead of the
	/// upper pre-alarm one.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		
		// Для внутренних обращений
		private RtfText Client;
		private ScriptModule Module;

		// Скриптовые разделы
		    private EventProxy _OnOnTransformationText_Proxy;
		    private EventProxy _OnReactiona14a85b171514523a0c4c496750cd933_Proxy;
		    private RtfText _primitive;
		    private Transformation Transformation_Text;
		    private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactiona14a85b171514523a0c4c496750cd933;

		// Объекты скриптовых переменных
		       private Binding.BoundValue _Hi;
		       private Binding.BoundValue _Param_UserName;
		       private Krug.ObjectModel.ObjectModelBrowser browser;
		
		// Интерфейс к свойствам модуля
		      public float Hi
		      {
		          // When unbound, Hi reads as AsSingle of a new Float-typed AttributeValue, and
		          // the setter discards values.
		          get {if (_Hi == null) return (new AttributeValue(AttributeValue.TypeCode.Float)).AsSingle; else return _Hi.GetValue().AsSingle;}
		          set {if (_Hi != null) _Hi.SetValue(new AttributeValue(value));}
		      }
		      public string Param_UserName
		      {
		          get {if (_Param_UserName == null) return (new AttributeValue(AttributeValue.TypeCode.String)).AsString; else return _Param_UserName.GetValue().AsString;}
		          set {if (_Param_UserName != null) _Param_UserName.SetValue(new AttributeValue(value));}
		      }
		private void MySendEvent()
		{
			try
			{
                var x = browser.Node;
                // An event goes out only when the node's parent is not a folder; in every other
                // case this method does nothing.
                if (!x.Parent.IsFolder)
                {
                    var eventSourceIdentifier = x.FullName;
                    // The message is Param_UserName followed by a fixed sentence. For example,
                    // "Tank" yields "Tank. Изменена верхняя предупредительная граница.".
                    AlarmServiceHelper.SendSimpleEvent(Client, eventSourceIdentifier, 3, 500, string.Format("{0}. Изменена верхняя предупредительная граница.", Param_UserName));
                }		
			}
			catch(Exception ex)
			{
               System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, ((Krug.GraphicEngine.Primitive)Client).FullName, ex.Message));
			}
		}
		// Обработчик Module загрузки
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (RtfText)module.Client;
			    _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("6df3961b-b529-4933-8643-41bc0efa9e19"));
			    // Both bound values are read through the same engine cast. Each uses its own Guid,
			    // and each may be absent, which the property guards handle.
			    _Param_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4fa85725-3126-4be5-8a0b-d17142f41159"));
		    _OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
		    _OnReactiona14a85b171514523a0c4c496750cd933_Proxy = new EventProxy(new EventHandler(OnReactiona14a85b171514523a0c4c496750cd933));
		    _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
		    Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
		    Reactiona14a85b171514523a0c4c496750cd933 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactiona14a85b171514523a0c4c496750cd933");
		    Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
		    // Subscriptions are made only after all sources are resolved, so a failed lookup
		    // leaves neither handler attached.
		    Reactiona14a85b171514523a0c4c496750cd933.ReactionStart += new EventHandler(_OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent);
			_StartUserCode();
		}		
		

		// Обработчик Module выгрузки
		public void _Stop()
		{
			_StopUserCode();
		    Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
		    // Detaches the reaction handler before its fields are cleared. Clearing them first
		    // would make this line throw.
		    Reactiona14a85b171514523a0c4c496750cd933.ReactionStart -= new EventHandler(_OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent);
		    _OnOnTransformationText_Proxy = null;
		    _OnReactiona14a85b171514523a0c4c496750cd933_Proxy = null;
		    _primitive = null;
		    Transformation_Text = null;
		    Reactiona14a85b171514523a0c4c496750cd933 = null;
		}

		// Обработчик событий 
		private void OnOnTransformationText(object sender, EventArgs e)
		{
			try
			{
				  InOutValuePairCollection InOutValuePairs=new InOutValuePairCollection();
				  // The current text and the Hi bound value go into the transform with this
				  // loader's Guid, and the returned string replaces Client.Text.
				  String Text = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret((String)Client.Text,
				  _Hi, InOutValuePairs, Client, new Guid("a9a0f697-9ca5-4401-802e-ee28cd0ecf84")); 
				  Client.Text = Text.ToString();
				 
			}
			catch (Exception e1)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e1);
			}
		}
		private void OnReactiona14a85b171514523a0c4c496750cd933(object sender, EventArgs e)
		{
			try
			{
                     // The input-field routine runs with this loader's own Guid, and the alarm
                     // event follows only if the routine returns normally.
                     Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField
        .FunctionExpressionDiscret2(Client, new Guid("2e6e2255-7971-4213-a024-d40e90d19986"));
                     MySendEvent();
			}
			catch (Exception e1)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e1);
			}
		}
		
		// Действия с инициализацией Module
		private void _StartUserCode()
		{
			try
			{
                 // The browser is built from the client when the module starts. MySendEvent relies
                 // on it to resolve the node that gives the event source identifier.
                 browser = ObjectModelBrowser.CreateOnClient(Client);		
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		// Действия с выгрузкой Module
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
	}
}
