/*
 * Shows the Hi bound argument, described as the upper warning limit, in an RtfText primitive and
 * reports reaction-driven edits to the alarm service. _KrugScriptLoad binds Hi and the user name
 * by GUID, looks up the transformation and reaction sources, subscribes both through EventProxy
 * objects and then creates the object-model browser used by MySendEvent. Transformations rewrite
 * the text from Hi; reactions run the input-field algorithm and then send the event. _Stop stops
 * user code, unsubscribes and clears the references, tracing failures with trace code 0.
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


namespace Krug948b8cec08f74ccbaaf5a1f33eee7530
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Holds the host's client as RtfText. Its Text is the handlers' input and output, and
		/// MySendEvent reports against it.
		/// </summary>
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		/// <summary>
		/// The proxies are kept so that _Stop removes delegates made from the very proxy instances
		/// subscribed at load.
		/// </summary>
		[ScriptRequired("TriggerArgumentOrder")] private EventProxy _OnOnTransformationText_Proxy;
		[ScriptRequired("TriggerArgumentOrder")] private EventProxy _OnReactiona14a85b171514523a0c4c496750cd933_Proxy;
		[ScriptRequired("Primitive")] private RtfText _primitive;
		[ScriptRequired("EventSource")] private Transformation Transformation_Text;
		[ScriptRequired("EventSource")] private Reaction Reactiona14a85b171514523a0c4c496750cd933;
		[ScriptRequired("ArgumentBind", Description = "Верхняя предупредительная граница")] private BoundValue _Hi;
		[ScriptRequired("DynamicArgument", Description = "Пользователь")] private BoundValue _Param_UserName;
		public float Hi
		{
			// If Hi is unbound, the getter yields AsSingle of a new Single-typed AttributeValue,
			// and the setter has no effect.
			get { return _Hi != null ? _Hi.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; }
			set { if (_Hi != null) _Hi.SetValue(new AttributeValue(value)); }
		}
		public string Param_UserName
		{
			// An unbound user-name argument reads as the AsString of a default String
			// AttributeValue.
			get { return _Param_UserName != null ? _Param_UserName.GetValue().AsString : new AttributeValue(AttributeValue.TypeCode.String).AsString; }
			set { if (_Param_UserName != null) _Param_UserName.SetValue(new AttributeValue(value)); }
		}
		/// <summary>
		/// The browser is only assigned in _StartUserCode. While it is null, browser.Node throws in
		/// MySendEvent, the exception is written to Trace, and no event goes out.
		/// </summary>
		[ScriptRequiredCode("MySendEvent")]
		private ObjectModelBrowser browser;
		private void MySendEvent()
		{
			try
			{
				ObjectTreeNode item = browser.Node;
				// An event is raised only for a node whose parent is not a folder. A null Parent
				// ends in the catch without an event.
				if (!item.Parent.IsFolder)
				{
					string fullName = item.FullName;
					// The message is built as the user name, a period and a fixed phrase about the
					// upper warning limit. The numbers 3 and 500 are forwarded as given.
					AlarmServiceHelper.SendSimpleEvent(Client, fullName, 3, 500, String.Format("{0}. Изменена верхняя предупредительная граница.", Param_UserName));
				}
			}
			catch (Exception x)
			{
				// This catch logs time, client full name and message through
				// System.Diagnostics.Trace rather than Log.System.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, x.Message));
			}
		}


		[ScriptRequiredModule]
		public void _KrugScriptLoad(ScriptModule module)
		{
			// Nothing before the first try is guarded. A client that is not RtfText, or a failing
			// argument or source lookup, escapes this method before any subscription.
			Module = module;
			// Защитить их нельзя, т.к. не известен тип клиента
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			// Утилита для работы с объявленными в модуле аргументами
			ArgumentEngineWithBoundValues _ArgumentEngine = (ArgumentEngineWithBoundValues)Module.ArgumentEngine;
			// Инициализация аргументов модуля крипта
			// Верхняя предупредительная граница
			_Hi = _ArgumentEngine.GetBoundValue(new System.Guid("6df3961b-b529-4933-8643-41bc0efa9e19"));
			// Пользователь
			_Param_UserName = _ArgumentEngine.GetBoundValue(new System.Guid("4fa85725-3126-4be5-8a0b-d17142f41159"));
			// Инициализация ссылок на объекты
			_OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
			_OnReactiona14a85b171514523a0c4c496750cd933_Proxy = new EventProxy(new EventHandler(OnReactiona14a85b171514523a0c4c496750cd933));
			// Explicit casts fail on another type. A null lookup result passes here and makes the
			// guarded += below throw and be traced.
			_primitive = (RtfText)module.Client.GetEventSourceInstance("_primitive");
			Transformation_Text = (Transformation)module.Client.GetEventSourceInstance("Transformation_Text");
			Reactiona14a85b171514523a0c4c496750cd933 = (Reaction)module.Client.GetEventSourceInstance("Reactiona14a85b171514523a0c4c496750cd933");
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
				Reactiona14a85b171514523a0c4c496750cd933.ReactionStart += new EventHandler(_OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent);
			}
			catch (Exception x)
			{
				_StartupExceptionProcessing(x);
			}
			try
			{
				// Runs after both subscriptions. If it fails, the handlers stay attached while
				// browser stays null.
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
				// Shutdown runs user code first, then each unsubscription in its own try, so one
				// failing step does not block the others.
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
				Reactiona14a85b171514523a0c4c496750cd933.ReactionStart -= new EventHandler(_OnReactiona14a85b171514523a0c4c496750cd933_Proxy.OnEvent);
			}
			catch (Exception x)
			{
				_StopExceptionProcessing(x);
			}
			// The fields cleared here are only proxies and event sources; Client, Module, browser
			// and bound values are kept. Calling _Stop twice makes the removals throw on null, and
			// those exceptions are traced.
			_OnOnTransformationText_Proxy = null;
			_OnReactiona14a85b171514523a0c4c496750cd933_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
			Reactiona14a85b171514523a0c4c496750cd933 = null;
		}
		[ScriptRequired("PropertyValue")]
		private void OnOnTransformationText(object sender, EventArgs e)
		{
			try
			{
				InOutValuePairCollection ptInputOutput = new InOutValuePairCollection();
				// Sends the current text, the Hi bound value, an empty in/out collection, the
				// client and a fixed GUID to the transformation algorithm. The returned string
				// replaces the text.
				string resultValue = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Hi,
				ptInputOutput, Client, new Guid(
				"a9a0f697-9ca5-4401-802e-ee28cd0ecf84"));
				// A null result throws on ToString. After the trace, the text is unchanged.
				Client.Text = resultValue.ToString();
			}
			catch (Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, x);
			}
		}
		[ScriptRequired("PropertyValue")]
		private void OnReactiona14a85b171514523a0c4c496750cd933(object sender, EventArgs e)
		{
			try
			{
				AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client, new Guid(
				"2e6e2255-7971-4213-a024-d40e90d19986"));
				// MySendEvent is reached only when FunctionExpressionDiscret2 did not throw.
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
		/// Traces stop-time failures with the same warning level and trace code 0 as start-up
		/// failures.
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
				// An exception here is traced and not rethrown, so the load continues with browser
				// left null.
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
