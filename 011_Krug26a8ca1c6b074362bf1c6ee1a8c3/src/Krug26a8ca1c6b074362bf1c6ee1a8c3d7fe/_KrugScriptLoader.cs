/*
 * Keeps the text of an RtfText primitive driven by the LowLow bound argument, described as the
 * lower alarm limit, and reports edits of it to the alarm service. _KrugScriptLoad binds LowLow
 * and the user-name argument by GUID and fetches the primitive's transformation and reaction event
 * sources. It subscribes both sources through EventProxy wrappers and finally creates the
 * object-model browser that MySendEvent needs. A transformation rewrites Client.Text from LowLow,
 * while a reaction runs the input-field algorithm and then sends a simple event naming the user.
 * _Stop reverses start-up: user code first, then both unsubscriptions, then clearing the
 * references.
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


namespace Krug26a8ca1c6b074362bf1c6ee1a8c3d7fe
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Holds the same object as module.Client, cast to RtfText. Both handlers read and write
		/// its Text, and MySendEvent passes it as the event source.
		/// </summary>
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		/// <summary>
		/// The proxies are kept in fields so _Stop can remove a delegate built from the same proxy
		/// instance and method as the one added here. A delegate built from any other proxy would
		/// not match the one that was added.
		/// </summary>
		[ScriptRequired("TriggerArgumentOrder")] private EventProxy _OnOnTransformationText_Proxy;
		[ScriptRequired("TriggerArgumentOrder")] private EventProxy _OnReaction2afe8e9e85ec43babb24b02b9172d62c_Proxy;
		[ScriptRequired("Primitive")] private RtfText _primitive;
		[ScriptRequired("EventSource")] private Transformation Transformation_Text;
		[ScriptRequired("EventSource")] private Reaction Reaction2afe8e9e85ec43babb24b02b9172d62c;
		[ScriptRequired("ArgumentBind", Description = "Нижняя аварийная граница")] private BoundValue _LowLow;
		[ScriptRequired("DynamicArgument", Description = "Пользователь")] private BoundValue _Param_UserName;
		public float LowLow
		{
			// When the argument is unbound, the getter returns AsSingle of a fresh Single-typed
			// AttributeValue instead of throwing, and the setter does nothing.
			get { return _LowLow != null ? _LowLow.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; }
			set { if (_LowLow != null) _LowLow.SetValue(new AttributeValue(value)); }
		}
		public string Param_UserName
		{
			// When the argument is unbound, the getter falls back to AsString of an empty
			// String-typed AttributeValue. MySendEvent then formats that fallback as the user
			// name.
			get { return _Param_UserName != null ? _Param_UserName.GetValue().AsString : new AttributeValue(AttributeValue.TypeCode.String).AsString; }
			set { if (_Param_UserName != null) _Param_UserName.SetValue(new AttributeValue(value)); }
		}
		/// <summary>
		/// The browser is assigned in _StartUserCode, which runs after both subscriptions. If its
		/// creation failed, the field stays null, browser.Node throws in MySendEvent, and the
		/// failure is only traced.
		/// </summary>
		[ScriptRequiredCode("MySendEvent")]
		private ObjectModelBrowser browser;
		private void MySendEvent()
		{
			try
			{
				ObjectTreeNode item = browser.Node;
				// An event is sent only when the node's parent is not a folder. A null Parent
				// throws into the catch, so nothing is sent in that case.
				if (!item.Parent.IsFolder)
				{
					string fullName = item.FullName;
					// The message is the user name, a period and a fixed phrase about the changed
					// limit. The numbers 3 and 500 are passed to SendSimpleEvent as given.
					AlarmServiceHelper.SendSimpleEvent(Client, fullName, 3, 500, String.Format("{0}. Изменена нижняя предаварийная граница.", Param_UserName));
				}
			}
			catch (Exception x)
			{
				// This catch writes the time, the client's full name and the exception message to
				// System.Diagnostics.Trace, not to Log.System like the other handlers.
				Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, x.Message));
			}
		}


		[ScriptRequiredModule]
		public void _KrugScriptLoad(ScriptModule module)
		{
			// The steps up to the first try are unguarded. A client of another type, or a failing
			// argument or event-source lookup, propagates out of this method before anything is
			// subscribed.
			Module = module;
			// Защитить их нельзя, т.к. не известен тип клиента
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			// Утилита для работы с объявленными в модуле аргументами
			ArgumentEngineWithBoundValues _ArgumentEngine = (ArgumentEngineWithBoundValues)Module.ArgumentEngine;
			// Инициализация аргументов модуля крипта
			// Нижняя аварийная граница
			_LowLow = _ArgumentEngine.GetBoundValue(new System.Guid("2c6cc665-7095-4181-922c-def4bf010ae3"));
			// Пользователь
			_Param_UserName = _ArgumentEngine.GetBoundValue(new System.Guid("abfa0cca-28cf-4527-9e9f-98b13b021c6f"));
			// Инициализация ссылок на объекты
			_OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
			_OnReaction2afe8e9e85ec43babb24b02b9172d62c_Proxy = new EventProxy(new EventHandler(OnReaction2afe8e9e85ec43babb24b02b9172d62c));
			// The explicit casts throw if a lookup returns another type. A null result passes
			// through, and the matching += below then throws; that exception is traced and the
			// load continues.
			_primitive = (RtfText)module.Client.GetEventSourceInstance("_primitive");
			Transformation_Text = (Transformation)module.Client.GetEventSourceInstance("Transformation_Text");
			Reaction2afe8e9e85ec43babb24b02b9172d62c = (Reaction)module.Client.GetEventSourceInstance("Reaction2afe8e9e85ec43babb24b02b9172d62c");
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
				Reaction2afe8e9e85ec43babb24b02b9172d62c.ReactionStart += new EventHandler(_OnReaction2afe8e9e85ec43babb24b02b9172d62c_Proxy.OnEvent);
			}
			catch (Exception x)
			{
				_StartupExceptionProcessing(x);
			}
			try
			{
				// This call runs last, after both subscriptions, and its failure does not undo
				// them.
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
				// User code stops first. Each removal that follows has its own try, so a failure
				// in one still lets the next run.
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
				Reaction2afe8e9e85ec43babb24b02b9172d62c.ReactionStart -= new EventHandler(_OnReaction2afe8e9e85ec43babb24b02b9172d62c_Proxy.OnEvent);
			}
			catch (Exception x)
			{
				_StopExceptionProcessing(x);
			}
			// Only the proxies and event-source references are cleared; Client, Module, browser
			// and the bound values stay set. A second _Stop finds these fields null, so its
			// removals throw and are traced.
			_OnOnTransformationText_Proxy = null;
			_OnReaction2afe8e9e85ec43babb24b02b9172d62c_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
			Reaction2afe8e9e85ec43babb24b02b9172d62c = null;
		}
		[ScriptRequired("PropertyValue")]
		private void OnOnTransformationText(object sender, EventArgs e)
		{
			try
			{
				InOutValuePairCollection ptInputOutput = new InOutValuePairCollection();
				// Passes the current text, the LowLow bound value, an empty in/out collection, the
				// client and a fixed algorithm GUID, and gets back the new text.
				string resultValue = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _LowLow,
				ptInputOutput, Client, new Guid(
				"f5eb78e1-7537-4e0b-be57-c05dd74e7217"));
				// If the algorithm returns null, ToString throws. The catch traces it and the text
				// keeps its previous value.
				Client.Text = resultValue.ToString();
			}
			catch (Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, Constants.TraceCodeScriptRuntime, x);
			}
		}
		[ScriptRequired("PropertyValue")]
		private void OnReaction2afe8e9e85ec43babb24b02b9172d62c(object sender, EventArgs e)
		{
			try
			{
				AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client, new Guid(
				"210eea23-19dd-4c0c-ae57-c8a8b91b8ecf"));
				// This runs only if FunctionExpressionDiscret2 returned without throwing. An
				// exception there skips the alarm event for this reaction.
				MySendEvent();
			}
			catch (Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, Constants.TraceCodeScriptRuntime, x);
			}
		}
		/// <summary>
		/// A subscription or user code that failed at load or stop is traced; the others still run.
		/// </summary>
		private void _StartupExceptionProcessing(Exception x)
		{
			Log.System.TraceData(TraceEventType.Warning, Constants.TraceCodeScriptRuntime, x);
		}
		/// <summary>
		/// Traces stop-time failures at the same level and trace code as the start-up path.
		/// </summary>
		private void _StopExceptionProcessing(Exception x)
		{
			Log.System.TraceData(TraceEventType.Warning, Constants.TraceCodeScriptRuntime, x);
		}
		#region UserCode

		private void _StartUserCode()
		{
			try
			{
				// A failure here is traced and not rethrown. The outer catch in _KrugScriptLoad
				// never sees it, and browser stays null.
				browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, Constants.TraceCodeScriptRuntime, x);
			}
		} 
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, Constants.TraceCodeScriptRuntime, x);
			}
		} 
		#endregion
	}
}
