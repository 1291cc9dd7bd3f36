/*
 * Keeps a rich-text primitive's text in step with the UserName bound value. _KrugScriptLoad stores
 * the module and client and looks up the bound value by its id. It then attaches
 * OnOnTransformationText to the Transformation_Text event through an EventProxy before running the
 * start hook. On each transformation the handler passes the current text, the bound value and an
 * output collection to AlgorithmBasicTransformString, and assigns the returned string to
 * Client.Text. _Stop detaches the handler again.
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

namespace Kruga5b9be7d53264982afed24ad08dc3d0f
{
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
        private Primitives.RtfText Client;
        private ScriptModule Module;
		/// <summary>
		/// Holding the proxy lets _Stop unsubscribe the exact delegate that was added. The field is
		/// cleared after detaching.
		/// </summary>
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
		private Primitives.RtfText _primitive;
		private Krug.GraphicEngine.Transformation Transformation_Text;
		private Krug.Tools.Binding.BoundValue _UserName;

		#region _Script_API
        public System.String UserName
        {
            get
            {
                // In the unbound case the getter returns the default string of a string-typed
                // AttributeValue.
                if (_UserName == null) return new AttributeValue(AttributeValue.TypeCode.TypeString).AsString;
                return _UserName.GetValue().AsString;
            }
            set
            {
                if (_UserName != null) _UserName.SetValue(new AttributeValue(value));
            }
        }
        #endregion
    
		#region _KrugScriptLoad
		public void _KrugScriptLoad(ScriptModule module)
		{
            Module = module;
			Client = (Primitives.RtfText)module.Client;
			// The cast requires an engine that supports bound values. The id selects which
			// argument backs UserName.
			_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9913b770-2372-413d-84ff-f902a1343931"));

			_OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationText);
			_primitive = (Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
			Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;

			_StartUserCode();
		}

		public void _Stop()
		{
			_StopUserCode();

			// Must run before the field is nulled, or the handler stays attached to the
			// transformation.
			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
			_OnOnTransformationText_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
		}
		#endregion
	
        private void OnOnTransformationText(object sender, EventArgs e)
        {
            try
            {
				InOutValuePairCollection _computed_outValues = new InOutValuePairCollection();
				// The Guid passed last is fixed for this handler and is forwarded unchanged to the
				// algorithm.
				string _computed_result_1 = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _UserName, _computed_outValues, (IScriptModuleClient)Client, new Guid("717ab27e-4bc6-410a-9456-df586c4f59e2"));
				Client.Text = _computed_result_1.ToString();
            }
            catch (Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

		#region _Methods
		/// <summary>
		/// Both hooks are empty. Any exception here would be logged as a warning rather than
		/// stopping the load or the stop.
		/// </summary>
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
