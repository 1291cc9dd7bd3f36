/*
 * Drives the text of an RtfText primitive from DecimalSize, a float argument described as the
 * number of digits. Loading binds it by GUID, resolves Transformation_Text and subscribes
 * OnOnTransformationText through an EventProxy. Stopping removes the same proxy's delegate and
 * clears the references. Handler and guarded-step failures are traced as warnings with
 * Constants.TraceCodeScriptRuntime.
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


namespace Krugee022b120c5e4168a43e47f52ece05e7
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Holds module.Client cast to RtfText. Its Text feeds the transformation algorithm and
		/// receives the result.
		/// </summary>
		private Krug.GraphicEngine.Primitives.RtfText Client;
		private ScriptModule Module;
		/// <summary>
		/// Kept in a field so the delegate removed in _Stop is built from the same proxy instance
		/// that was subscribed.
		/// </summary>
		[ScriptRequired("TriggerArgumentOrder")] private EventProxy _OnOnTransformationText_Proxy;
		[ScriptRequired("Primitive")] private RtfText _primitive;
		[ScriptRequired("EventSource")] private Transformation Transformation_Text;
		[ScriptRequired("ArgumentBind", Description = "Кол-во знаков")] private BoundValue _DecimalSize;
		public float DecimalSize
		{
			// An unbound DecimalSize reads as AsSingle of a default Single AttributeValue, and
			// writes to it are ignored.
			get { return _DecimalSize != null ? _DecimalSize.GetValue().AsSingle : new AttributeValue(AttributeValue.TypeCode.Single).AsSingle; }
			set { if (_DecimalSize != null) _DecimalSize.SetValue(new AttributeValue(value)); }
		}
		[ScriptRequiredModule]
		public void _KrugScriptLoad(ScriptModule module)
		{
			// The cast and lookups before the first try are unguarded. A failure there ends the
			// load before the event is hooked.
			Module = module;
			// Защитить их нельзя, т.к. не известен тип клиента
			Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
			// Утилита для работы с объявленными в модуле аргументами
			ArgumentEngineWithBoundValues _ArgumentEngine = (ArgumentEngineWithBoundValues)Module.ArgumentEngine;
			// Инициализация аргументов модуля крипта
			// Кол-во знаков
			_DecimalSize = _ArgumentEngine.GetBoundValue(new System.Guid("9ca59415-8aba-4004-88cd-f2c3850e227d"));
			// Инициализация ссылок на объекты
			_OnOnTransformationText_Proxy = new EventProxy(new EventHandler(OnOnTransformationText));
			// A wrong type throws on these casts. A null source only fails at the guarded +=
			// below.
			_primitive = (RtfText)module.Client.GetEventSourceInstance("_primitive");
			Transformation_Text = (Transformation)module.Client.GetEventSourceInstance("Transformation_Text");
			try
			{
				// If this subscription fails, it is traced and the start hook still runs.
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
				// The removal matches only a delegate built from the same proxy. After one _Stop,
				// the nulled fields make a second call throw, and the exception is traced.
				Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
			}
			catch (Exception x)
			{
				_StopExceptionProcessing(x);
			}
			// Client, Module and _DecimalSize keep their values after stopping.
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
				// Passes the current text, the DecimalSize bound value, an empty in/out
				// collection, the client and a fixed GUID to the transformation algorithm.
				string resultValue = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _DecimalSize,
				ptInputOutput, Client, new Guid(
				"c1c86e5d-cb34-4ec0-acca-3bfe71368a75"));
				// A null result makes ToString throw. The catch traces it and the previous text
				// remains.
				Client.Text = resultValue.ToString();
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
		/// Stop-time failures get the same warning level and trace code as start-up failures.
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
