/*
 * Binds an RtfText primitive to SP, a bound argument stored as an array whose elements 1 to 10 are
 * addressed one at a time, and to the user name. It keeps the primitive's text transformed from
 * SP. Loading binds both arguments by GUID, resolves the transformation and reaction sources plus
 * the MinRecSP and MaxRecSP broadcasters, and then subscribes the two handlers through EventProxy
 * objects. Stopping unsubscribes and clears all of those references. GetSPValue and SetSPValue
 * read and write one 1-based element of the SP array, and SendSPEvents forwards a value to both
 * broadcasters.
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


namespace Krugc7d2d075b44a4ad687394014f13f3214
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Holds module.Client cast to RtfText. Both handlers pass it to their algorithms, and the
		/// transformation handler rewrites its Text.
		/// </summary>
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		/// <summary>
		/// Kept so _Stop can detach delegates built from the same proxy instances that were
		/// attached.
		/// </summary>
		[ScriptRequired("TriggerArgumentOrder")] private EventProxy _OnOnTransformationText_Proxy;
		[ScriptRequired("TriggerArgumentOrder")] private EventProxy _OnReaction7583bed59c7b48d4918c011f7c8a48347_Proxy;
		[ScriptRequired("Primitive")] private RtfText _primitive;
		[ScriptRequired("EventSource")] private Transformation Transformation_Text;
		[ScriptRequired("EventSource")] private Reaction Reaction7583bed59c7b48d4918c011f7c8a48347;
		[ScriptRequired("ArgumentBind", Description = "Задание")] private BoundValue _SP;
		[ScriptRequired("DynamicArgument", Description = "Пользователь")] private BoundValue _Param_UserName;
		public float SP
		{
			get { return _SP != null ? _SP.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; }
			set { if (_SP != null) _SP.SetValue(new AttributeValue(value)); }
		}
		public string Param_UserName
		{
			get { return _Param_UserName != null ? _Param_UserName.GetValue().AsString : new AttributeValue(AttributeValue.TypeCode.String).AsString; }
			set { if (_Param_UserName != null) _Param_UserName.SetValue(new AttributeValue(value)); }
		}
		/// <summary>
		/// Returns one element of the SP array as Single, with dimension counted from 1 (dimension
		/// 3 reads index 2). An unbound SP gives the default Single, and a dimension outside 1..10
		/// gives -1. There is no try here, so a stored array shorter than the index throws to the
		/// caller.
		/// </summary>
		[ScriptRequiredCode("GetSPValue")]
		private float GetSPValue(int dimension)
		{
			if ((dimension >= 1) && (dimension <= 10))
				return _SP != null
							? ((AttributeValue[])new AttributeArrayValue(_SP.GetValue()).AsArray)[dimension - 1].AsSingle
							: new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
			else
				return -1;
		}
		/// <summary>
		/// Writes one Single element of the SP array, again counted from 1. Nothing happens when SP
		/// is unbound or the dimension is outside 1..10.
		/// </summary>
		[ScriptRequiredCode("SetSPValue")]
		private void SetSPValue(float value, int dimension)
		{
			if (_SP != null)
				if ((dimension >= 1) && (dimension <= 10))
				{
					// A null stored value is first replaced by ten zero floats typed Single.
					// SetSPValue(5.5f, 1) on an empty SP therefore stores 5.5 followed by nine
					// zeros.
					if (_SP.GetValue().Object == null)
						_SP.SetValue(AttributeValue.ApplyTypeCode(AttributeArrayValue.ArrayFrom(new float[10]), AttributeValue.TypeCode.Single));
					// The whole array is read, one element changed and the whole array written
					// back. Every call is a full read-modify-write of SP.
					AttributeValue[] array = (AttributeValue[])new AttributeArrayValue(_SP.GetValue()).AsArray;
					array[dimension - 1] = AttributeValue.ApplyTypeCode(new AttributeValue(value), AttributeValue.TypeCode.Single);
					_SP.SetValue(new AttributeArrayValue(array));
				}
		}
		/// <summary>
		/// These fields are filled at load with an as cast, so a broadcaster that is missing or of
		/// another type leaves them null.
		/// </summary>
		[ScriptRequiredCode("MinRecSP")]
		ParameterSelectionEventBroadcaster psebMinRecSP;
		[ScriptRequiredCode("MaxRecSP")]
		ParameterSelectionEventBroadcaster psebMaxRecSP;
		/// <summary>
		/// Broadcasts the value to MinRecSP first and MaxRecSP second. Each call has its own try,
		/// so a null or failing first broadcaster still lets the second one receive the value.
		/// </summary>
		[ScriptRequiredCode("SendSPEvents")]
		private void SendSPEvents(object value)
		{
			try
			{
				psebMinRecSP.Broadcast(value);
			}
			catch (Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, Constants.TraceCodeScriptRuntime, x);
			}
			try
			{
				psebMaxRecSP.Broadcast(value);
			}
			catch (Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, Constants.TraceCodeScriptRuntime, x);
			}
		}
		/// <summary>
		/// The getter creates no value and always returns null.
		/// </summary>
		[ScriptRequiredCode("DimensionCount")]
		private object DimensionCount
		{
			get
			{
				object value = null;
				return value;
			}
		}


		[ScriptRequiredModule]
		public void _KrugScriptLoad(ScriptModule module)
		{
			// The client cast and the lookups up to the first try are unguarded. A failure there
			// leaves this method before anything is subscribed.
			Module = module;
			// Защитить их нельзя, т.к. не известен тип клиента
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			// Утилита для работы с объявленными в модуле аргументами
			ArgumentEngineWithBoundValues _ArgumentEngine = (ArgumentEngineWithBoundValues)Module.ArgumentEngine;
			// Инициализация аргументов модуля крипта
			// Задание
			_SP = _ArgumentEngine.GetBoundValue(new System.Guid("4c7eeb8b-994d-4bc0-8974-6fc6d052d702"));
			// Пользователь
			_Param_UserName = _ArgumentEngine.GetBoundValue(new System.Guid("abfa0cca-28cf-4527-9e9f-98b13b021c6f"));
			// Инициализация ссылок на объекты
			_OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
			_OnReaction7583bed59c7b48d4918c011f7c8a48347_Proxy = new EventProxy(new EventHandler(OnReaction7583bed59c7b48d4918c011f7c8a48347));
			_primitive = (RtfText)module.Client.GetEventSourceInstance("_primitive");
			Transformation_Text = (Transformation)module.Client.GetEventSourceInstance("Transformation_Text");
			Reaction7583bed59c7b48d4918c011f7c8a48347 = (Reaction)module.Client.GetEventSourceInstance("Reaction7583bed59c7b48d4918c011f7c8a48347");
			// The as cast yields null instead of throwing when the broadcaster is absent or of
			// another type. SendSPEvents then traces the resulting failure.
			psebMinRecSP = module.Client.GetEventBroadcaster("MinRecSP") as ParameterSelectionEventBroadcaster;
			psebMaxRecSP = module.Client.GetEventBroadcaster("MaxRecSP") as ParameterSelectionEventBroadcaster;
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
				Reaction7583bed59c7b48d4918c011f7c8a48347.ReactionStart += new EventHandler(_OnReaction7583bed59c7b48d4918c011f7c8a48347_Proxy.OnEvent);
			}
			catch (Exception x)
			{
				_StartupExceptionProcessing(x);
			}
			try
			{
				// Runs after both subscriptions. A failure here is traced and does not undo them.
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
				// User code stops first. The two unsubscriptions follow, each guarded separately.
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
				Reaction7583bed59c7b48d4918c011f7c8a48347.ReactionStart -= new EventHandler(_OnReaction7583bed59c7b48d4918c011f7c8a48347_Proxy.OnEvent);
			}
			catch (Exception x)
			{
				_StopExceptionProcessing(x);
			}
			// The broadcasters are cleared along with the proxies and sources; Client, Module and
			// the bound values remain. A second _Stop throws on the null fields and only traces.
			_OnOnTransformationText_Proxy = null;
			_OnReaction7583bed59c7b48d4918c011f7c8a48347_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
			Reaction7583bed59c7b48d4918c011f7c8a48347 = null;
			psebMinRecSP = null;
			psebMaxRecSP = null;
		}
		[ScriptRequired("PropertyValue")]
		private void OnOnTransformationText(object sender, EventArgs e)
		{
			try
			{
				InOutValuePairCollection ptInputOutput = new InOutValuePairCollection();
				// Passes the current text, the SP bound value, an empty in/out collection, the
				// client and a fixed GUID to the transformation algorithm.
				string resultValue = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _SP,
				ptInputOutput, Client, new Guid(
				"3fba1c99-6969-4648-9a0b-125126fa4cee"));
				// If the result is null, ToString throws, and the text stays as it was after the
				// trace.
				Client.Text = resultValue.ToString();
			}
			catch (Exception x)
			{
				Log.System.TraceData(TraceEventType.Warning, Constants.TraceCodeScriptRuntime, x);
			}
		}
		[ScriptRequired("PropertyValue")]
		private void OnReaction7583bed59c7b48d4918c011f7c8a48347(object sender, EventArgs e)
		{
			try
			{
				// This reaction runs the input-field algorithm only. Unlike the limit scripts, it
				// sends no alarm event and calls none of the SP helpers.
				AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client, new Guid(
				"c84ab7fe-c7d1-45ea-8b69-68ad151de748"));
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
		/// Stop-time failures are traced with the same level and trace code as start-up ones.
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
