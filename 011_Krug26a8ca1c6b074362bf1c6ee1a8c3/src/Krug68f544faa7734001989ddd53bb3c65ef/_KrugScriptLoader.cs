/*
 * Shows the Low bound argument, described as the lower warning limit, in an RtfText primitive and
 * sends an alarm-service event when a reaction edits it. Loading binds Low and the user name by
 * GUID, resolves the transformation and reaction sources, hooks them through EventProxy objects
 * and creates the object-model browser last. Stopping undoes the hooks and clears those
 * references. Handlers and the guarded load and stop steps trace exceptions as warnings with trace
 * code 0.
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


namespace Krug68f544faa7734001989ddd53bb3c65ef
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Holds module.Client cast to RtfText. The transformation handler reads and writes its
		/// Text, and MySendEvent uses it as the event source.
		/// </summary>
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		/// <summary>
		/// The proxies stay in fields so _Stop can remove delegates equal to the ones added, built
		/// from the same proxy instance and method.
		/// </summary>
		[ScriptRequired("TriggerArgumentOrder")] private EventProxy _OnOnTransformationText_Proxy;
		[ScriptRequired("TriggerArgumentOrder")] private EventProxy _OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy;
		[ScriptRequired("Primitive")] private RtfText _primitive;
		[ScriptRequired("EventSource")] private Transformation Transformation_Text;
		[ScriptRequired("EventSource")] private Reaction Reaction188817be4bb04962a6f2b1fa86a2c76d;
		[ScriptRequired("ArgumentBind", Description = "Нижняя предупредительная граница")] private BoundValue _Low;
		[ScriptRequired("DynamicArgument", Description = "Пользователь")] private BoundValue _Param_UserName;
		public float Low
		{
			// With no binding, Low reads as AsSingle of a default Single AttributeValue, and
			// writes are dropped.
			get { return _Low != null ? _Low.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; }
			set { if (_Low != null) _Low.SetValue(new AttributeValue(value)); }
		}
		public string Param_UserName
		{
			// With no binding, the user name reads as AsString of a default String AttributeValue,
			// and that value still goes into the event text.
			get { return _Param_UserName != null ? _Param_UserName.GetValue().AsString : new AttributeValue(AttributeValue.TypeCode.String).AsString; }
			set { if (_Param_UserName != null) _Param_UserName.SetValue(new AttributeValue(value)); }
		}
		/// <summary>
		/// The browser field is filled by _StartUserCode after subscriptions. If that failed, the
		/// field stays null, browser.Node throws here, and the reaction sends nothing.
		/// </summary>
		[ScriptRequiredCode("MySendEvent")]
		private ObjectModelBrowser browser;
		private void MySendEvent()
		{
			try
			{
				ObjectTreeNode item = browser.Node;
				// Only nodes whose parent is not a folder produce an event. A null Parent throws
				// into the catch.
				if (!item.Parent.IsFolder)
				{
					string fullName = item.FullName;
					// The event text is the user name, a period and a fixed phrase about the lower
					// warning limit. The values 3 and 500 are passed to SendSimpleEvent unchanged.
					AlarmServiceHelper.SendSimpleEvent(Client, fullName, 3, 500, String.Format("{0}. Изменена нижняя предупредительная граница.", Param_UserName));
				}
			}
			catch (Exception x)
			{
				// Failures here go to System.Diagnostics.Trace as time, client full name and
				// message, unlike the Log.System warnings elsewhere in the class.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, x.Message));
			}
		}


		[ScriptRequiredModule]
		public void _KrugScriptLoad(ScriptModule module)
		{
			// These steps run before any try. An invalid client cast or a failing lookup aborts
			// the load with nothing subscribed.
			Module = module;
			// Защитить их нельзя, т.к. не известен тип клиента
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			// Утилита для работы с объявленными в модуле аргументами
			ArgumentEngineWithBoundValues _ArgumentEngine = (ArgumentEngineWithBoundValues)Module.ArgumentEngine;
			// Инициализация аргументов модуля крипта
			// Нижняя предупредительная граница
			_Low = _ArgumentEngine.GetBoundValue(new System.Guid("328ee32e-4b3c-4339-bdbc-aa012be4c46d"));
			// Пользователь
			_Param_UserName = _ArgumentEngine.GetBoundValue(new System.Guid("6ec84b5c-331a-49a8-8ffb-36362bdce659"));
			// Инициализация ссылок на объекты
			_OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
			_OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy = new EventProxy(new EventHandler(OnReaction188817be4bb04962a6f2b1fa86a2c76d));
			// The casts throw on a mismatched type. A null source is stored as is, and its +=
			// below throws into the guarded catch.
			_primitive = (RtfText)module.Client.GetEventSourceInstance("_primitive");
			Transformation_Text = (Transformation)module.Client.GetEventSourceInstance("Transformation_Text");
			Reaction188817be4bb04962a6f2b1fa86a2c76d = (Reaction)module.Client.GetEventSourceInstance("Reaction188817be4bb04962a6f2b1fa86a2c76d");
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
				Reaction188817be4bb04962a6f2b1fa86a2c76d.ReactionStart += new EventHandler(_OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy.OnEvent);
			}
			catch (Exception x)
			{
				_StartupExceptionProcessing(x);
			}
			try
			{
				// Start-up user code runs after both events are hooked. A failure here leaves
				// those subscriptions in place.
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
				// User code stops before the events are unhooked. Each step is guarded separately
				// so one failure does not skip the next.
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
				Reaction188817be4bb04962a6f2b1fa86a2c76d.ReactionStart -= new EventHandler(_OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy.OnEvent);
			}
			catch (Exception x)
			{
				_StopExceptionProcessing(x);
			}
			// Only proxies and event-source references are nulled; Client, Module, browser and the
			// bound values remain. A second call traces null-reference failures.
			_OnOnTransformationText_Proxy = null;
			_OnReaction188817be4bb04962a6f2b1fa86a2c76d_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
			Reaction188817be4bb04962a6f2b1fa86a2c76d = null;
		}
		[ScriptRequired("PropertyValue")]
		private void OnOnTransformationText(object sender, EventArgs e)
		{
			try
			{
				InOutValuePairCollection ptInputOutput = new InOutValuePairCollection();
				// Combines the current text with the Low bound value through the transformation
				// algorithm identified by a fixed GUID. An empty in/out collection is passed
				// along.
				string resultValue = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _Low,
				ptInputOutput, Client, new Guid(
				"b2f37bd7-bc9f-42bd-85b9-141e366d391c"));
				// If the algorithm returns null, ToString throws, and the text keeps its old value
				// after the trace.
				Client.Text = resultValue.ToString();
			}
			catch (Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, x);
			}
		}
		[ScriptRequired("PropertyValue")]
		private void OnReaction188817be4bb04962a6f2b1fa86a2c76d(object sender, EventArgs e)
		{
			try
			{
				AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client, new Guid(
				"ea0e65b7-fab8-4b52-9d80-7ac9b91ff501"));
				// The alarm event is sent only after FunctionExpressionDiscret2 completes without
				// throwing.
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
		/// Traces stop-time failures the same way the start-up helper does, with trace code 0.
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
				// Any failure is traced here and swallowed, so browser stays null and
				// _KrugScriptLoad's own catch is never reached.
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
