/*
 * Shows the HiHi bound argument, described as the upper alarm limit, in an RtfText primitive and
 * sends an alarm-service event when a reaction changes it. _KrugScriptLoad binds HiHi and the user
 * name by GUID, fetches the transformation and reaction sources, hooks both through EventProxy
 * objects and creates the object-model browser last. Transformations rewrite the text from HiHi;
 * reactions run the input-field algorithm and then MySendEvent. _Stop unhooks and clears
 * references, and failures are traced with trace code 0.
 */
using System;
using System.Windows.Forms;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.ExternalPostLoad;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine;
using PrimitiveChartWave = Krug.GraphicEngine.Primitives.TrendGraph;
using PrimitiveValueLog = Krug.GraphicEngine.Primitives.ValueLog;
using Krug.GraphicEngine.Primitives.ProcessGraphics;
using LibraryCommonClasses.OPC;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Behavior;
using Krug.ObjectModel;
using Krug.Tools.ApplicationEventService;
using Krug.Tools.Logging;
using Krug.Tools.Maps;
using Krug.Tools.MathL;
using Uvm.OpcDa;
using Uvm.Standard;
using Uvm.Tools;
using Krug.Tools.MessageDialog;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.AlarmServiceInterfaces;
using LibraryCommonClasses.FuturesPrices;
using System.Diagnostics;
using Kortex.Library.Graphics;
using Krug.Tools.PrimitiveProperties;
using Krug.GraphicEngine.Primitives.Everdesk;
using LibraryCommonClasses.Historical;
using LibraryCommonClasses.Graphic;
using LibraryCommonClasses.Workplace;
using LibraryCommonClasses.SpecializedScripts;


namespace Kruge45e344b4cee4c7daad000bbffefb3ac
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Holds the client as RtfText. The transformation handler reads and writes its Text, and
		/// MySendEvent uses it as the event source.
		/// </summary>
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		/// <summary>
		/// The proxies are stored so _Stop removes delegates made from the same instances and
		/// methods it added.
		/// </summary>
		[ScriptRequired("TriggerArgumentOrder")] private EventProxy _OnOnTransformationText_Proxy;
		[ScriptRequired("TriggerArgumentOrder")] private EventProxy _OnReaction733956c041684465894f0fa9a6c54ca0_Proxy;
		[ScriptRequired("Primitive")] private RtfText _primitive;
		[ScriptRequired("EventSource")] private Transformation Transformation_Text;
		[ScriptRequired("EventSource")] private Reaction Reaction733956c041684465894f0fa9a6c54ca0;
		[ScriptRequired("ArgumentBind", Description = "Верхняя аварийная граница")] private BoundValue _HiHi;
		[ScriptRequired("DynamicArgument", Description = "Пользователь")] private BoundValue _Param_UserName;
		public float HiHi
		{
			// When HiHi is unbound, the getter returns AsSingle of a fresh Single AttributeValue,
			// and the setter is a no-op.
			get { return _HiHi != null ? _HiHi.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; }
			set { if (_HiHi != null) _HiHi.SetValue(new AttributeValue(value)); }
		}
		public string Param_UserName
		{
			// When the user-name argument is unbound, the getter returns AsString of a fresh
			// String AttributeValue, which still goes into the event text.
			get { return _Param_UserName != null ? _Param_UserName.GetValue().AsString : new AttributeValue(AttributeValue.TypeCode.String).AsString; }
			set { if (_Param_UserName != null) _Param_UserName.SetValue(new AttributeValue(value)); }
		}
		/// <summary>
		/// The browser field stays null until _StartUserCode succeeds. While it is null,
		/// MySendEvent fails on browser.Node and only writes a trace line.
		/// </summary>
		[ScriptRequiredCode("MySendEvent")]
		private ObjectModelBrowser browser;
		private void MySendEvent()
		{
			try
			{
				ObjectTreeNode item = browser.Node;
				// Events are sent only for nodes whose parent is not a folder. A null Parent
				// throws and is caught without sending.
				if (!item.Parent.IsFolder)
				{
					string fullName = item.FullName;
					// The text is the user name, a period and a fixed phrase about the upper alarm
					// limit. The numbers 3 and 500 are forwarded unchanged.
					AlarmServiceHelper.SendSimpleEvent(Client, fullName, 3, 500, String.Format("{0}. Изменена верхняя предаварийная граница.", Param_UserName));
				}
			}
			catch (Exception x)
			{
				// This catch writes the time, client full name and message to
				// System.Diagnostics.Trace instead of Log.System.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, x.Message));
			}
		}


		[ScriptRequiredModule]
		public void _KrugScriptLoad(ScriptModule module)
		{
			// Steps before the first try have no handler. An invalid cast or a failing lookup
			// propagates out with nothing subscribed.
			Module = module;
			// Защитить их нельзя, т.к. не известен тип клиента
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			// Утилита для работы с объявленными в модуле аргументами
			ArgumentEngineWithBoundValues _ArgumentEngine = (ArgumentEngineWithBoundValues)Module.ArgumentEngine;
			// Инициализация аргументов модуля крипта
			// Верхняя аварийная граница
			_HiHi = _ArgumentEngine.GetBoundValue(new System.Guid("9a01eb4c-4a16-4dd5-ab48-0538a02ef84e"));
			// Пользователь
			_Param_UserName = _ArgumentEngine.GetBoundValue(new System.Guid("abfa0cca-28cf-4527-9e9f-98b13b021c6f"));
			// Инициализация ссылок на объекты
			_OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
			_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = new EventProxy(new EventHandler(OnReaction733956c041684465894f0fa9a6c54ca0));
			// The casts throw on a mismatched type. A null source is stored and later fails inside
			// the guarded += below.
			_primitive = (RtfText)module.Client.GetEventSourceInstance("_primitive");
			Transformation_Text = (Transformation)module.Client.GetEventSourceInstance("Transformation_Text");
			Reaction733956c041684465894f0fa9a6c54ca0 = (Reaction)module.Client.GetEventSourceInstance("Reaction733956c041684465894f0fa9a6c54ca0");
			try
			{
				Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
			}
			catch (Exception x)
			{
				_StartupExceptionProcessing(x);
			}
			try
			{
				Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart += new EventHandler(_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent);
			}
			catch (Exception x)
			{
				_StartupExceptionProcessing(x);
			}
			try
			{
				// Runs after both subscriptions. If it fails, browser stays null while the
				// handlers remain attached.
				_StartUserCode();
			}
			catch (Exception x)
			{
				_StartupExceptionProcessing(x);
			}
		}
		[ScriptRequiredModule]
		public void _Stop()
		{
			try
			{
				// User code stops before the events are detached. Each step has its own try.
				_StopUserCode();
			}
			catch (Exception x)
			{
				_StopExceptionProcessing(x);
			}
			try
			{
				Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
			}
			catch (Exception x)
			{
				_StopExceptionProcessing(x);
			}
			try
			{
				Reaction733956c041684465894f0fa9a6c54ca0.ReactionStart -= new EventHandler(_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy.OnEvent);
			}
			catch (Exception x)
			{
				_StopExceptionProcessing(x);
			}
			// Only proxies and event sources are nulled here. Repeating _Stop makes the removals
			// throw on those nulls, and the exceptions are traced.
			_OnOnTransformationText_Proxy = null;
			_OnReaction733956c041684465894f0fa9a6c54ca0_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
			Reaction733956c041684465894f0fa9a6c54ca0 = null;
		}
		[ScriptRequired("PropertyValue")]
		private void OnOnTransformationText(object sender, EventArgs e)
		{
			try
			{
				InOutValuePairCollection ptInputOutput = new InOutValuePairCollection();
				// Sends the current text, the HiHi bound value, an empty in/out collection, the
				// client and a fixed GUID to the transformation algorithm.
				string resultValue = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _HiHi,
				ptInputOutput, Client, new Guid(
				"bd8f0ab0-70ac-4473-93c6-be1ce044e552"));
				// A null result throws on ToString. The catch traces it and the text is left
				// unchanged.
				Client.Text = resultValue.ToString();
			}
			catch (Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, x);
			}
		}
		[ScriptRequired("PropertyValue")]
		private void OnReaction733956c041684465894f0fa9a6c54ca0(object sender, EventArgs e)
		{
			try
			{
				AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client, new Guid(
				"a374d62a-d507-4dbc-88a5-2737707dc7cf"));
				// Reached only when FunctionExpressionDiscret2 returns normally, so an algorithm
				// failure suppresses the event.
				MySendEvent();
			}
			catch (Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, x);
			}
		}
		/// <summary>
		/// A subscription or user code that failed at load or stop is traced; the others still run.
		/// </summary>
		private void _StartupExceptionProcessing(Exception x)
		{
			Log.System.TraceData(TraceEventType.Warning, 0, x);
		}
		/// <summary>
		/// Traces stop-time failures at warning level with trace code 0, like the start-up helper.
		/// </summary>
		private void _StopExceptionProcessing(Exception x)
		{
			Log.System.TraceData(TraceEventType.Warning, 0, x);
		}
		#region UserCode

		private void _StartUserCode()
		{
			try
			{
				// A failure is traced and swallowed here, leaving browser null for every later
				// MySendEvent call.
				browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, x);
			}
		} 
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, x);
			}
		} 
		#endregion
	}
}
