/*
 * Binds a rich-text primitive to one bound value and rewrites its text whenever the
 * Transformation_Text event source raises OnTransformation. _KrugScriptLoad must run first: it
 * stores the module and client, resolves the bound value by id, and subscribes the handler through
 * an EventProxy. _Stop reverses that wiring. The handler passes the current text and the bound
 * value through AlgorithmBasicTransformString and writes the result back to Client.Text.
 */
using System;
using System.Diagnostics;
using Krug.Tools;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.Tools.Scripting.EventsBasedScripting;

using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Primitives = Krug.GraphicEngine.Primitives;
using PrimitivesStd = Krug.GraphicEngine.Primitives.Standard;
using PrimitivesTree = Krug.GraphicEngine.Primitives.DataInterfaces.Prototypes.Trees;

namespace Krug237f57a7f42c431da4eee3a590e5229d
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
        private Primitives.RtfText Client;
        private ScriptModule Module;
		/// <summary>
		/// Kept in a field so that _Stop can detach the same proxy's OnEvent that was attached.
		/// </summary>
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
		private Primitives.RtfText _primitive;
		private Krug.GraphicEngine.Transformation Transformation_Text;
		private Krug.Tools.Binding.BoundValue _MeasureUnit;

		#region _Script_API
        public System.String MeasureUnit
        {
            get
            {
                // With no bound value, the getter returns the string held by a fresh string-typed
                // AttributeValue instead of throwing.
                if (_MeasureUnit == null) return new AttributeValue(AttributeValue.TypeCode.TypeString).AsString;
                return _MeasureUnit.GetValue().AsString;
            }
            set
            {
                // Writes are dropped when the value is not bound.
                if (_MeasureUnit != null) _MeasureUnit.SetValue(new AttributeValue(value));
            }
        }
        #endregion
    
		#region _KrugScriptLoad
		public void _KrugScriptLoad(ScriptModule module)
		{
            Module = module;
			// This cast and the ArgumentEngine cast below both throw if the module supplies a
			// different type, which aborts the load before any event is subscribed.
			Client = (Primitives.RtfText)module.Client;
			_MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4a202737-4c6c-4c16-bc35-abfe656e248d"));

			_OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationText);
			_primitive = (Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
			Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;

			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();

			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
			_OnOnTransformationText_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
		}
		#endregion
	
        /// <summary>
        /// Errors from the algorithm are logged as warnings and Client.Text stays unchanged,
        /// because the assignment runs only after a successful result.
        /// </summary>
        private void OnOnTransformationText(object sender, EventArgs e)
        {
            try
            {
				InOutValuePairCollection _computed_outValues = new InOutValuePairCollection();
				string _computed_result_1 = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _MeasureUnit, _computed_outValues, (IScriptModuleClient)Client, new Guid("abe0cb6c-0ddf-4f47-b941-cf5ad4707f82"));
				Client.Text = _computed_result_1.ToString();
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

		#region _Methods
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}

		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception ex)
			{
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
		}
		#endregion
	}
}
