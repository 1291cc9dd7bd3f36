/*
 * Runs as the script of an Image primitive and sets the image's visibility from a Boolean bound
 * value each time the visibility transformation fires. _KrugScriptLoad resolves IsFilled by GUID,
 * looks up "_primitive" and "Transformation_Visibility" by name, subscribes a proxied handler to
 * OnTransformation and runs the start hook. _Stop undoes these steps in the opposite order. The
 * handler builds a two-entry table pairing true with 0 and false with 1. It passes that table, the
 * current visibility and the bound value to FunctionExpression, then writes the returned
 * VisibilityX back to the client.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Binding;
using Krug.Tools;

using Krug.GraphicEngine;
using Krug.GraphicEngine.Core;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Style;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Validation;

namespace Krugdebfd9fee8c04ee99c2350d2cc0750ff
{
    /// <summary>
    /// Because it derives from MarshalByRefObject, callers in another application domain use this
    /// instance through a proxy. The host must call _KrugScriptLoad before any transformation can
    /// reach the handler, and _Stop to unhook it.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
#region User Variables Definition
        Krug.GraphicEngine.Primitives.Image Client;
        ScriptModule Module;
#endregion

#region Registered Events Proxy Definition
        private EventProxy _OnOnTransformationVisibility_Proxy;
#endregion

#region Primitives Definition
        private Krug.GraphicEngine.Primitives.Image _primitive;
#endregion

#region Transformations Definition
        private Krug.GraphicEngine.Transformation Transformation_Visibility;
#endregion

#region External Variables Definition
        /// <summary>
        /// The handler passes this handle directly to the visibility algorithm. While it is null,
        /// IsFilled returns the default of a new Boolean AttributeValue and a write is dropped.
        /// </summary>
        private BoundValue _IsFilled;
        public bool IsFilled
        {
            get { return (_IsFilled == null) ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _IsFilled.GetValue().AsBoolean; }
            set { if (_IsFilled != null) _IsFilled.SetValue(new AttributeValue(value)); }
        }
#endregion

#region Script Loader
        /// <summary>
        /// The bound value and the proxy are set up before the subscription, and _StartUserCode
        /// runs last. The cast to ArgumentEngineWithBoundValues throws InvalidCastException if the
        /// module's engine is another type.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (Krug.GraphicEngine.Primitives.Image)module.Client;
            _IsFilled = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("04d9293b-2287-40a4-b6b5-ac38387d19d4"));
            _OnOnTransformationVisibility_Proxy = new EventProxy(OnOnTransformationVisibility);
            _primitive = (Krug.GraphicEngine.Primitives.Image)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Visibility = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Visibility");
            Transformation_Visibility.OnTransformation += new EventHandler(_OnOnTransformationVisibility_Proxy.OnEvent);
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // Removal builds its delegate from the same proxy instance, which matches the delegate
            // added at load because equality compares target and method. That is why the proxy is
            // nulled only after this line.
            Transformation_Visibility.OnTransformation -= new EventHandler(_OnOnTransformationVisibility_Proxy.OnEvent);
            _OnOnTransformationVisibility_Proxy = null;
            _primitive = null;
            Transformation_Visibility = null;
        }
#endregion

#region Events Handlers Definition
        /// <summary>
        /// The table is rebuilt on every call. Its keys true and false are stored as ObjectInstance
        /// values, and its indexes 0 and 1 as Integer values.
        /// </summary>
        private void OnOnTransformationVisibility(object sender, EventArgs e)
        {
			try
			{
			InOutValuePairCollection Parameters_6b6a2d82305b4a79860b081fbba39a44 = new InOutValuePairCollection();
			AttributeValue AttributeValue_ebe104b2987244fa8c4aaf8e97c1c73a = new AttributeValue(AttributeValue.TypeCode.ObjectInstance);
			AttributeValue_ebe104b2987244fa8c4aaf8e97c1c73a.AsObject = true;
			AttributeValue AttributeValue_79fb778d30ed4ecd977c7acf884e13cf = new AttributeValue(AttributeValue.TypeCode.Integer);
			AttributeValue_79fb778d30ed4ecd977c7acf884e13cf.AsInt32 = 0;
			Parameters_6b6a2d82305b4a79860b081fbba39a44.Add(new InOutValuePair(AttributeValue_ebe104b2987244fa8c4aaf8e97c1c73a, AttributeValue_79fb778d30ed4ecd977c7acf884e13cf));
			AttributeValue AttributeValue_19dc1664880f4d0d82f03f981cc332b0 = new AttributeValue(AttributeValue.TypeCode.ObjectInstance);
			AttributeValue_19dc1664880f4d0d82f03f981cc332b0.AsObject = false;
			AttributeValue AttributeValue_7a441ec80b42473ebdc38ba6aab0432e = new AttributeValue(AttributeValue.TypeCode.Integer);
			AttributeValue_7a441ec80b42473ebdc38ba6aab0432e.AsInt32 = 1;
			Parameters_6b6a2d82305b4a79860b081fbba39a44.Add(new InOutValuePair(AttributeValue_19dc1664880f4d0d82f03f981cc332b0, AttributeValue_7a441ec80b42473ebdc38ba6aab0432e));
			    // Client is cast to Primitive to reach Visibility, for both the input and the
			    // assignment. The result is written only after the call returns, so if the call
			    // throws, the catch logs a warning and the visibility stays unchanged.
			    Krug.GraphicEngine.VisibilityX result_cc533595_73bc_4980_a149_98ee680c0a73 = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformVisibilityX.FunctionExpression(((Primitive)Client).Visibility, _IsFilled, (Krug.GraphicEngine.Algorithms.InOutValuePairCollection)Parameters_6b6a2d82305b4a79860b081fbba39a44, (Krug.Tools.Scripting.IScriptModuleClient)Client, new Guid("cc533595-73bc-4980-a149-98ee680c0a73"));
				((Primitive)Client).Visibility = (Krug.GraphicEngine.VisibilityX)result_cc533595_73bc_4980_a149_98ee680c0a73;
			}
			catch(Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
        }
#endregion

#region User Code Definition
        /// <summary>
        /// The try is empty. Its catch would log any exception at Warning level with id 0.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
            }
            catch(Exception e) 
		    {
			    Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
		    }
        }

        /// <summary>
        /// Runs first in _Stop, while the transformation is still subscribed, with the same
        /// warning-only handling.
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch(Exception e) 
		    {
			    Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
		    }
        }
#endregion
    }
}
