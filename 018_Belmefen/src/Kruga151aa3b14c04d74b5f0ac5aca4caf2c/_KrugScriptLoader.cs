/*
 * Runs as the script of an RtfText primitive and rewrites its text whenever the text
 * transformation fires. _KrugScriptLoad resolves two string bound values, Name and MeasureUnit, by
 * GUID. It then looks up "_primitive" and "Transformation_Text" by name, subscribes a proxied
 * handler to OnTransformation and runs the start hook. _Stop runs the stop hook, unsubscribes and
 * clears those references. The handler builds the text with string.Format and assigns it to
 * Client.Text, logging any exception as a warning.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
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

namespace Kruga151aa3b14c04d74b5f0ac5aca4caf2c
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
#region User Variables Definition
        Krug.GraphicEngine.Primitives.RtfText Client;
        ScriptModule Module;
#endregion

#region Registered Events Proxy Definition
        private EventProxy _OnOnTransformationText_Proxy;
#endregion

#region Primitives Definition
        private Krug.GraphicEngine.Primitives.RtfText _primitive;
#endregion

#region Transformations Definition
        private Krug.GraphicEngine.Transformation Transformation_Text;
#endregion

#region External Variables Definition
        /// <summary>
        /// While this handle is null, Name returns the default of a new String AttributeValue and a
        /// write is dropped.
        /// </summary>
        private BoundValue _Name;
        public string Name
        {
            get { return (_Name == null) ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _Name.GetValue().AsString; }
            set { if (_Name != null) _Name.SetValue(new AttributeValue(value)); }
        }
        /// <summary>
        /// Follows the same null rule as Name: the getter returns the default of a new String
        /// AttributeValue and the setter ignores the value until a bound value exists.
        /// </summary>
        private BoundValue _MeasureUnit;
        public string MeasureUnit
        {
            get { return (_MeasureUnit == null) ? new AttributeValue(AttributeValue.TypeCode.String).AsString : _MeasureUnit.GetValue().AsString; }
            set { if (_MeasureUnit != null) _MeasureUnit.SetValue(new AttributeValue(value)); }
        }
#endregion

#region Script Loader
        /// <summary>
        /// Both bound values are resolved before the transformation is subscribed, so they are in
        /// place before the handler can run. The cast to ArgumentEngineWithBoundValues throws
        /// InvalidCastException if the engine is another type.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (Krug.GraphicEngine.Primitives.RtfText)module.Client;
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("31232394-9774-403c-84a8-7aaa6f69f4af"));
            _MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("5185d65d-a9c9-4858-94e9-df8f0709a10d"));
            _OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
            _primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // The delegate is rebuilt over the same proxy instance, and delegate equality compares
            // target and method, so this removes the one added at load. The proxy is cleared only
            // afterwards.
            Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
            _OnOnTransformationText_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
        }
#endregion

#region Events Handlers Definition
        private void OnOnTransformationText(object sender, EventArgs e)
        {
			try
			{
			    // Runs on every OnTransformation. If Format or the Text setter throws, the catch
			    // logs a warning and the primitive keeps its previous text.
			    Client.Text = string.Format("Асум, кВт*ч",  Name, MeasureUnit);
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
        /// Runs first in _Stop, while the transformation is still hooked, with the same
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
