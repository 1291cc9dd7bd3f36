/*
 * Minimal script for a VolumeRectangle primitive, with no events, transformations or bound values.
 * _KrugScriptLoad stores the module, casts its client to VolumeRectangle, fetches the "_primitive"
 * event source and calls the empty start hook. _Stop calls the empty stop hook and clears only the
 * primitive reference.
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

namespace Krugc21698d9761b413aa0c2cb375f2ca063
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
#region User Variables Definition
        Krug.GraphicEngine.Primitives.VolumeRectangle Client;
        ScriptModule Module;
#endregion

#region Primitives Definition
        private Krug.GraphicEngine.Primitives.VolumeRectangle _primitive;
#endregion

#region Script Loader
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (Krug.GraphicEngine.Primitives.VolumeRectangle)module.Client;
            // If the named source is a non-null object of another type, this cast throws
            // InvalidCastException before the start hook runs.
            _primitive = (Krug.GraphicEngine.Primitives.VolumeRectangle)Module.Client.GetEventSourceInstance("_primitive");
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            _primitive = null;
        }
#endregion

#region User Code Definition
        /// <summary>
        /// The try block is empty. Any exception would be logged as a warning instead of reaching
        /// the host.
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
        /// Called first from _Stop, before _primitive is released, and handles exceptions the same
        /// way.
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
