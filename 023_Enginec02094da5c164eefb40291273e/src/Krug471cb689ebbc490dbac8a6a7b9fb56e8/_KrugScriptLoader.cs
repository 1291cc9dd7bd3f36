/*
 * Shows a bound DateTime as text on an RtfText primitive. Loading resolves one binding by Guid and
 * fetches the "Transformation_Text" event source from the client. Its OnTransformation event is
 * routed through an EventProxy to a handler that formats the time. _Stop needs a prior load; it
 * detaches that same proxy and clears the references.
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



namespace Krug471cb689ebbc490dbac8a6a7b9fb56e8
{
    /// <summary>
    /// The MarshalByRefObject base makes calls from another application domain reach this instance
    /// through a proxy rather than a copy.
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
    {
        private Krug.GraphicEngine.Primitives.RtfText Client;
        private ScriptModule Module;
        // Declaration event proxies
        private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
        private RtfText _primitive;
        /// <summary>
        /// Event source whose OnTransformation event triggers the text update; it is set on load
        /// and null after _Stop.
        /// </summary>
        private Krug.GraphicEngine.Transformation Transformation_Text;
        

        #region Variables

        #region Imported Variables
        /// <summary>
        /// Binding for the timestamp, resolved on load; the TimeStamp property checks it for null.
        /// </summary>
        private BoundValue _TimeStamp;
       	#endregion //Imported Variables
       	
       	#region Exported Variables
        public System.DateTime TimeStamp
        {
            get
            {
                // With no binding, the getter returns the DateTime held by a freshly created
                // DateTime-typed AttributeValue.
                return _TimeStamp == null ? 
                    new AttributeValue(AttributeValue.TypeCode.DateTime).AsDateTime : 
                    _TimeStamp.GetValue().AsDateTime;
            }

            set
            {
                
                // Writes to an unbound timestamp are discarded.
                if (_TimeStamp != null)
                    _TimeStamp.SetValue(new AttributeValue(value));
                
                
            }
        }
		#endregion //Exported Variables

        #endregion //Variables
       

        /// <summary>
        /// Module and Client are set first because later lines read them. The proxy is created
        /// before it is attached, and _StartUserCode runs only once the event is wired.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = (RtfText) module.Client;
            // Throws InvalidCastException if the argument engine is not an
            // ArgumentEngineWithBoundValues, before any event is hooked.
            _TimeStamp = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).
                GetBoundValue(new System.Guid("47ede7e4-57dd-4489-a463-6f99e362beb0"));
                        // Instantiating proxies
            this._OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(new System.EventHandler(this.OnOnTransformationText));
            this._primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
            this.Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");

            // Linking events with proxies
            this.Transformation_Text.OnTransformation += this._OnOnTransformationText_Proxy.OnEvent;
            
            _StartUserCode();
        }

        /// <summary>
        /// Removes the handler with the proxy stored on load, since only that instance's OnEvent
        /// delegate matches the one added. Without a prior load, Transformation_Text is null and
        /// this throws NullReferenceException.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            this.Transformation_Text.OnTransformation -= this._OnOnTransformationText_Proxy.OnEvent;
            this._OnOnTransformationText_Proxy = null;
            this._primitive = null;
            this.Transformation_Text = null;
        }

        /// <summary>
        /// Writes TimeStamp as a two-digit day, month and year followed by a 24-hour hour and
        /// minute, without seconds.
        /// </summary>
        private void OnOnTransformationText (object sender, EventArgs e)
		{
			// Errors are logged as a Warning with event id 0 and swallowed, leaving Text as it
			// was.
			try
			{
				// Only a Utc value is converted to local time first; Local and Unspecified values
				// are printed without any shift. In the format string "." is literal, while ":"
				// becomes the current culture's time separator. Each branch reads TimeStamp again,
				// fetching from the binding.
				if (TimeStamp.Kind != DateTimeKind.Utc)
				{	Client.Text = TimeStamp.ToString("dd.MM.yy HH:mm");}
				else
				{	Client.Text = TimeStamp.ToLocalTime().ToString("dd.MM.yy HH:mm");}
			}
			catch (Exception ex) { Log.System.TraceData(TraceEventType.Warning, 0, ex); }
        }
        
        /// <summary>
        /// Runs as the last step of loading; exceptions inside are logged as a Warning instead of
        /// escaping.
        /// </summary>
        private void _StartUserCode()
        {
			try
        		{}
        		catch (Exception ex)
        		{ Log.System.TraceData(TraceEventType.Warning,0,ex);}
        }
        /// <summary>
        /// Runs first in _Stop, while the event is still subscribed.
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
