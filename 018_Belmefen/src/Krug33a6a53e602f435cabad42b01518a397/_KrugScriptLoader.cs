/*
 * Minimal script for a VolumeRectangle primitive, with no events, transformations or bound values.
 * _KrugScriptLoad keeps the module, casts its client to VolumeRectangle and fetches the
 * "_primitive" event source, then calls the empty start hook. _Stop calls the empty stop hook and
 * releases only the primitive reference.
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

namespace Krug33a6a53e602f435cabad42b01518a397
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
            // A non-null source of another type makes this cast throw InvalidCastException, so the
            // start hook below is skipped.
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
        /// The try block is empty. Its catch would log any exception as a warning with id 0 instead
        /// of propagating it.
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
        /// Called first from _Stop, before _primitive is cleared, with the same warning-only
        /// handling of exceptions.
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
