/*
 * Formats the text of an RtfText primitive from a single string argument, MeasureUnit, described
 * as the unit of measure. Loading binds that argument by GUID, resolves the Transformation_Text
 * source and subscribes OnOnTransformationText through an EventProxy. Stopping unsubscribes
 * through the same proxy and clears the references. There is no reaction handler, and failures in
 * the handler and in the guarded steps are traced with trace code 0.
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


namespace Kruga33437f1552c48d5b65c820980cfbf31
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Holds module.Client cast to RtfText. Its Text is both the input and the output of the
		/// transformation handler.
		/// </summary>
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		/// <summary>
		/// Stored so _Stop can remove a delegate built from this same proxy instance and method.
		/// </summary>
		[ScriptRequired("TriggerArgumentOrder")] private EventProxy _OnOnTransformationText_Proxy;
		[ScriptRequired("Primitive")] private RtfText _primitive;
		[ScriptRequired("EventSource")] private Transformation Transformation_Text;
		[ScriptRequired("ArgumentBind", Description = "Ед.Изм.")] private BoundValue _MeasureUnit;
		public string MeasureUnit
		{
			// An unbound MeasureUnit reads as AsString of a default String AttributeValue.
			// Assignments are ignored in that case.
			get { return _MeasureUnit != null ? _MeasureUnit.GetValue().AsString : new AttributeValue(AttributeValue.TypeCode.String).AsString; }
			set { if (_MeasureUnit != null) _MeasureUnit.SetValue(new AttributeValue(value)); }
		}
		[ScriptRequiredModule]
		public void _KrugScriptLoad(ScriptModule module)
		{
			// The cast and lookups before the first try are unguarded. A failure there ends the
			// load before the subscription.
			Module = module;
			// Защитить их нельзя, т.к. не известен тип клиента
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			// Утилита для работы с объявленными в модуле аргументами
			ArgumentEngineWithBoundValues _ArgumentEngine = (ArgumentEngineWithBoundValues)Module.ArgumentEngine;
			// Инициализация аргументов модуля крипта
			// Ед.Изм.
			_MeasureUnit = _ArgumentEngine.GetBoundValue(new System.Guid("4a202737-4c6c-4c16-bc35-abfe656e248d"));
			// Инициализация ссылок на объекты
			_OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
			// A mismatched type throws on the cast. A null source is stored and only fails at the
			// guarded += below.
			_primitive = (RtfText)module.Client.GetEventSourceInstance("_primitive");
			Transformation_Text = (Transformation)module.Client.GetEventSourceInstance("Transformation_Text");
			try
			{
				// A failing subscription is traced, and the start hook still runs afterwards.
				Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
			}
			catch (Exception x)
			{
				_StartupExceptionProcessing(x);
			}
			try
			{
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
				_StopUserCode();
			}
			catch (Exception x)
			{
				_StopExceptionProcessing(x);
			}
			try
			{
				// The removal needs the same proxy as the subscription. If _Stop runs twice, the
				// nulled fields make this throw, and the exception is traced.
				Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
			}
			catch (Exception x)
			{
				_StopExceptionProcessing(x);
			}
			// Client, Module and _MeasureUnit are not cleared here.
			_OnOnTransformationText_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
		}
		[ScriptRequired("PropertyValue")]
		private void OnOnTransformationText(object sender, EventArgs e)
		{
			try
			{
				InOutValuePairCollection ptInputOutput = new InOutValuePairCollection();
				// Hands the current text, the MeasureUnit bound value, an empty in/out collection,
				// the client and a fixed GUID to the transformation algorithm.
				string resultValue = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _MeasureUnit,
				ptInputOutput, Client, new Guid(
				"abe0cb6c-0ddf-4f47-b941-cf5ad4707f82"));
				// A null result makes ToString throw. The trace follows and the previous text
				// stays.
				Client.Text = resultValue.ToString();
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
		/// Stop-time failures are traced exactly like start-up failures: warning level, trace code
		/// 0.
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
