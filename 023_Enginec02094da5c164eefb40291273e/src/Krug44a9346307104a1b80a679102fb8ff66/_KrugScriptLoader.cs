/*
 * Binds a script to a Mnemoscheme client that has no bound values and no event handlers. Loading
 * stores the module, the client and the "_primitive" event source, then runs the start hook.
 * Stopping runs the stop hook and then clears that event source reference.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Krug.ObjectModel;
using Krug.Tools;
using Krug.Tools.AlgorithmsService;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Serialization.SerializationLibrary;
using Krug.Tools.AlgorithmsService.PredefinedFunctions;
using Krug.Tools.AlgorithmsService.Transformers;
using Krug.Tools.Messages.ApplicationServicesMessages;
using Krug.Tools.Messages.PersonDataMessages;
using Krug.Tools.Serialization;
using Krug.Tools.Messages;
using Krug.Tools.Binding;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.TransientObjectModel;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Scales;
using Krug.SCADA.Client.CommonTemplates;
using Krug.SCADA.Client.CommonTemplates.AGNodeTemplate;
using Krug.SCADA.Client.CommonTemplates.AlarmInfoTemplates;
using Krug.SCADA.Client.CommonTemplates.AlarmTemplates;
using Krug.SCADA.Client.CommonTemplates.Arguments;
using Krug.SCADA.Client.CommonTemplates.BUTemplates;
using Krug.SCADA.Client.CommonTemplates.CtoAITemplates;
using Krug.SCADA.Client.CommonTemplates.CtoDITemplates;
using Krug.SCADA.Client.CommonTemplates.DITemplates;
using Krug.SCADA.Client.CommonTemplates.DOTemplates;
using Krug.SCADA.Client.CommonTemplates.DriverOperationalDataTemplates;
using Krug.SCADA.Client.CommonTemplates.EKRANTemplates;
using Krug.SCADA.Client.CommonTemplates.EKRANTemplates.InfoTemplates;
using Krug.SCADA.Client.CommonTemplates.EResourceTemplates;
using Krug.SCADA.Client.CommonTemplates.GroupTemplates;
using Krug.SCADA.Client.CommonTemplates.HistogramTemplates;
using Krug.SCADA.Client.CommonTemplates.HTemplates;
using Krug.SCADA.Client.CommonTemplates.KBTTemplates;
using Krug.SCADA.Client.CommonTemplates.ModuleTemplates;
using Krug.SCADA.Client.CommonTemplates.NodeTemplates;
using Krug.SCADA.Client.CommonTemplates.PGTemplates;
using Krug.SCADA.Client.CommonTemplates.PSVTemplates;
using Krug.SCADA.Client.CommonTemplates.PUTemplates;
using Krug.SCADA.Client.CommonTemplates.RDDATemplates;
using Krug.SCADA.Client.CommonTemplates.ReportTemplates;
using Krug.SCADA.Client.CommonTemplates.SAPTemplates;
using Krug.SCADA.Client.CommonTemplates.SettingsTemplates;
using Krug.SCADA.Client.CommonTemplates.TelemechanicsTemplates;
using Krug.SCADA.Client.CommonTemplates.VLTemplates;
using Krug.SCADA.Client.CommonTemplates.TLTemplates;



namespace Krug44a9346307104a1b80a679102fb8ff66
{
    /// <summary>
    /// The MarshalByRefObject base makes calls from another application domain reach this instance
    /// through a proxy rather than a copy.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
    {
        /// <summary>
        /// Cast from module.Client on load; loading throws InvalidCastException if the client is
        /// not a Mnemoscheme.
        /// </summary>
        private Krug.GraphicEngine.Mnemoscheme Client;
        private ScriptModule Module;
        private Mnemoscheme _primitive;
        

        #region Variables

        #region Imported Variables
       	#endregion //Imported Variables
        #endregion //Variables
       

        /// <summary>
        /// Must precede _Stop. Module is set before the event source lookup because that line reads
        /// Module.Client.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = (Mnemoscheme) module.Client;
                        // Looks up the "_primitive" event source by name and requires it to be a
                        // Mnemoscheme.
                        this._primitive = (Krug.GraphicEngine.Mnemoscheme)Module.Client.GetEventSourceInstance("_primitive");

            
            _StartUserCode();
        }

        /// <summary>
        /// Runs the stop hook before _primitive is cleared.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            this._primitive = null;
        }

        /// <summary>
        /// Runs as the final step of loading; an exception inside the try is logged as a Warning
        /// with event id 0 rather than reaching the caller.
        /// </summary>
        private void _StartUserCode()
        {
			try
        		{}
        		catch (Exception ex)
        		{ Log.System.TraceData(TraceEventType.Warning,0,ex);}
        }
        /// <summary>
        /// Runs first in _Stop, and its exceptions are logged the same way.
        /// </summary>
        private void _StopUserCode()
        {
        	try
        		{}
        		catch (Exception ex)
        		{ Log.System.TraceData(TraceEventType.Warning,0,ex);}
        }
	}
					
}
