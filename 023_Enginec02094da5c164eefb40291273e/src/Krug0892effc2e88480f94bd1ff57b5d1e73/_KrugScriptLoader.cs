/*
 * Drives one RtfText primitive from three bound values: an acknowledgement flag, an active
 * sub-condition string and a Single value. _KrugScriptLoad resolves those values by Guid from the
 * module's argument engine. It then fetches three named Transformation objects from the client and
 * routes each one's OnTransformation event through an EventProxy to a handler here. The handlers
 * set the text color from the sub-condition, the text from Value, and the visibility from the
 * acknowledgement and sub-condition. _Stop needs a prior load; it detaches the same proxy
 * instances and clears the references.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Krug.ObjectModel;
using Krug.Tools;
using Krug.Tools.AlgorithmsService;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using EventsBasedScripting = Krug.Tools.Scripting.EventsBasedScripting;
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



namespace Krug0892effc2e88480f94bd1ff57b5d1e73
{
    /// <summary>
    /// Implements IStandartScript; the MarshalByRefObject base means calls from another application
    /// domain reach this instance through a proxy rather than a copy.
    /// </summary>
    public sealed class _KrugScriptLoader: MarshalByRefObject, Krug.Tools.Scripting.IStandartScript
    {
        /// <summary>
        /// The primitive this script controls, cast from module.Client on load; all three handlers
        /// write to it.
        /// </summary>
        private Krug.GraphicEngine.Primitives.RtfText Client;
        private ScriptModule Module;
        // Declaration event proxies
        private EventsBasedScripting.EventProxy _OnOnTransformationTextColor_Proxy;
        /// <summary>
        /// Each proxy wraps one handler, and the instance is kept so _Stop can remove the identical
        /// OnEvent delegate it added.
        /// </summary>
        private EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
        private EventsBasedScripting.EventProxy _OnOnTransformationVisibility_Proxy;
        private RtfText _primitive;
        /// <summary>
        /// Event sources looked up by name on the client during load; they are null before load and
        /// again after _Stop.
        /// </summary>
        private Krug.GraphicEngine.Transformation Transformation_TextColor;
        private Krug.GraphicEngine.Transformation Transformation_Text;
        private Krug.GraphicEngine.Transformation Transformation_Visibility;
        

        #region Variables

        #region Imported Variables
        /// <summary>
        /// Bindings resolved by Guid on load; the properties below check each one for null before
        /// using it.
        /// </summary>
        private BoundValue _Acked;
        private BoundValue _ActiveSubCondition;
        private BoundValue _Value;
       	#endregion //Imported Variables
       	
       	#region Exported Variables
        public System.Boolean Acked
        {
            get
            {
                // With no binding, the getter reads a freshly created Boolean-typed AttributeValue
                // instead of a bound one.
                return _Acked == null ? 
                    new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : 
                    _Acked.GetValue().AsBoolean;
            }

            set
            {
                
                // Writes are dropped silently when unbound; otherwise the value is wrapped in an
                // AttributeValue and pushed to the binding.
                if (_Acked != null)
                    _Acked.SetValue(new AttributeValue(value));
                
                
            }
        }
        /// <summary>
        /// Uses the same null-guarded pattern as Acked, for the string that both the color and
        /// visibility handlers read.
        /// </summary>
        public System.String ActiveSubCondition
        {
            get
            {
                return _ActiveSubCondition == null ? 
                    new AttributeValue(AttributeValue.TypeCode.String).AsString : 
                    _ActiveSubCondition.GetValue().AsString;
            }

            set
            {
                
                if (_ActiveSubCondition != null)
                    _ActiveSubCondition.SetValue(new AttributeValue(value));
                
                
            }
        }
        /// <summary>
        /// Single value that feeds the text transformation.
        /// </summary>
        public System.Single Value
        {
            get
            {
                return _Value == null ? 
                    new AttributeValue(AttributeValue.TypeCode.Single).AsSingle : 
                    _Value.GetValue().AsSingle;
            }

            set
            {
                
                if (_Value != null)
                    _Value.SetValue(new AttributeValue(value));
                
                
            }
        }
		#endregion //Exported Variables

        #endregion //Variables
       

        /// <summary>
        /// Order matters: Module and Client are set first because every later step reads them, each
        /// proxy exists before it is attached, and _StartUserCode runs only after all three events
        /// are wired.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
            Module = module;
            Client = (RtfText) module.Client;
            // The cast requires the module's argument engine to be an
            // ArgumentEngineWithBoundValues; any other type throws InvalidCastException here and
            // aborts loading before any event is hooked.
            _Acked = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).
                GetBoundValue(new System.Guid("4a13e0ec-d457-4fc6-aba4-cc78949cd738"));
            _ActiveSubCondition = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).
                GetBoundValue(new System.Guid("3de17bcd-9187-4833-b52d-d378363b0d9e"));
            _Value = ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).
                GetBoundValue(new System.Guid("a5636fe9-8191-4b0e-b483-f746f794442b"));
                        // Instantiating proxies
            this._OnOnTransformationTextColor_Proxy = new EventsBasedScripting.EventProxy(new System.EventHandler(this.OnOnTransformationTextColor));
            this._OnOnTransformationText_Proxy = new EventsBasedScripting.EventProxy(new System.EventHandler(this.OnOnTransformationText));
            this._OnOnTransformationVisibility_Proxy = new EventsBasedScripting.EventProxy(new System.EventHandler(this.OnOnTransformationVisibility));
            // Each cast requires the object that the client returns for that name to be of the
            // stated type.
            this._primitive = (Krug.GraphicEngine.Primitives.RtfText)Module.Client.GetEventSourceInstance("_primitive");
            this.Transformation_TextColor = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_TextColor");
            this.Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            this.Transformation_Visibility = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Visibility");

            // Linking events with proxies
            this.Transformation_TextColor.OnTransformation += this._OnOnTransformationTextColor_Proxy.OnEvent;
            this.Transformation_Text.OnTransformation += this._OnOnTransformationText_Proxy.OnEvent;
            this.Transformation_Visibility.OnTransformation += this._OnOnTransformationVisibility_Proxy.OnEvent;
            
            _StartUserCode();
        }

        /// <summary>
        /// Tears down in reverse order: the user stop hook runs first, then the handlers are
        /// removed using the proxy instances stored on load. A delegate built from a different
        /// proxy object would not match, and the handler would stay attached. Calling this before
        /// _KrugScriptLoad, or twice, dereferences null Transformation fields and throws
        /// NullReferenceException.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            this.Transformation_TextColor.OnTransformation -= this._OnOnTransformationTextColor_Proxy.OnEvent;
            this.Transformation_Text.OnTransformation -= this._OnOnTransformationText_Proxy.OnEvent;
            this.Transformation_Visibility.OnTransformation -= this._OnOnTransformationVisibility_Proxy.OnEvent;
            // Clearing the fields after unsubscribing drops this instance's hold on the proxies
            // and transformations.
            this._OnOnTransformationTextColor_Proxy = null;
            this._OnOnTransformationText_Proxy = null;
            this._OnOnTransformationVisibility_Proxy = null;
            this._primitive = null;
            this.Transformation_TextColor = null;
            this.Transformation_Text = null;
            this.Transformation_Visibility = null;
        }

        /// <summary>
        /// Maps the active sub-condition to a new TextColor through a discrete lookup table.
        /// </summary>
        private void OnOnTransformationTextColor (object sender, EventArgs e)
		{
			// Any exception is logged as a Warning with event id 0 and not rethrown, so if the
			// transform throws, TextColor keeps its previous value.
			try
			{
				// The table is rebuilt on every event. Each pair links an Enum-typed input string
				// to an Int32 output: for example "ВПГ" goes to 3, "Bad" to 6, and the empty
				// string to 0.
				InOutValuePairCollection Pairs_TextColor = new InOutValuePairCollection();;
				
				Pairs_TextColor.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Enum){AsObject = ""}, new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 0}));
				
				Pairs_TextColor.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Enum){AsObject = "НАГ"}, new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 1}));
				
				Pairs_TextColor.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Enum){AsObject = "НПГ"}, new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 2}));
				
				Pairs_TextColor.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Enum){AsObject = "ВПГ"}, new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 3}));
				
				Pairs_TextColor.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Enum){AsObject = "ВАГ"}, new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 4}));
				
				Pairs_TextColor.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Enum){AsObject = "Uncertain"}, new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 5}));
				
				Pairs_TextColor.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Enum){AsObject = "Bad"}, new AttributeValue(AttributeValue.TypeCode.Int32){AsInt32 = 6}));
				

        			// FunctionExpressionDiscret receives the current TextColor, the bound
        			// sub-condition, the table, the client and a fixed Guid, and its result
        			// replaces TextColor; how the Int32 outputs become colors is decided inside
        			// that call.
        			Client.TextColor = (Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformColor.FunctionExpressionDiscret(Client.TextColor,_ActiveSubCondition,Pairs_TextColor,(Krug.Tools.Scripting.IScriptModuleClient) Client,new Guid("9eeffc60-2f74-44d1-b171-fb3724994a70")));
        		
			}
			catch (Exception ex) { Log.System.TraceData(TraceEventType.Warning, 0, ex); }
        }
        
        /// <summary>
        /// Sets Text from the bound Single value through the discrete string transform, converting
        /// the result with ToString.
        /// </summary>
        private void OnOnTransformationText (object sender, EventArgs e)
		{
			try
			{
				// No pairs are added, so the transform receives an empty table.
				InOutValuePairCollection Pairs_Text = new InOutValuePairCollection();;
				

        			Client.Text = (Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,_Value,Pairs_Text,(Krug.Tools.Scripting.IScriptModuleClient) Client,new Guid("745d8b32-b1d8-4593-b4d2-99f404517bd8"))).ToString();
        		
			}
			catch (Exception ex) { Log.System.TraceData(TraceEventType.Warning, 0, ex); }
        }
        
        /// <summary>
        /// If Acked is true, the primitive is hidden, and an unacknowledged empty sub-condition
        /// also hides it. Otherwise "НАГ" and "ВАГ" give ShowNow, and "НПГ", "ВПГ", "Uncertain" and
        /// "Bad" give HideNow. Any other string, null included (it passes the empty check), falls
        /// to default and leaves Visible unchanged.
        /// </summary>
        private void OnOnTransformationVisibility (object sender, EventArgs e)
		{
			try
			{
				// Each property read here goes back to its binding, so ActiveSubCondition is
				// fetched once for the empty check and again for the switch.
				if (Acked == false)
				{	if(ActiveSubCondition != "")
        			{	switch (ActiveSubCondition) {
        				case "НАГ":
        					Client.Visible = Krug.Tools.Scripting.Primitive.PrimitiveVisibility.ShowNow;
        					break;
        				case "НПГ":
        					Client.Visible = Krug.Tools.Scripting.Primitive.PrimitiveVisibility.HideNow;
        					break;
        				case "ВПГ":
        					Client.Visible = Krug.Tools.Scripting.Primitive.PrimitiveVisibility.HideNow;
        					break;
        				case "ВАГ":
        					Client.Visible = Krug.Tools.Scripting.Primitive.PrimitiveVisibility.ShowNow;
        					break;
        				case "Uncertain":
        					Client.Visible = Krug.Tools.Scripting.Primitive.PrimitiveVisibility.HideNow;
        					break;
        				case "Bad":
        					Client.Visible = Krug.Tools.Scripting.Primitive.PrimitiveVisibility.HideNow;
        					break;
        				default:
        					break;
        			}}
        			else
        			{	Client.Visible = Krug.Tools.Scripting.Primitive.PrimitiveVisibility.Hide;}}
        			else
				{	Client.Visible = Krug.Tools.Scripting.Primitive.PrimitiveVisibility.Hide;}
			}
			catch (Exception ex) { Log.System.TraceData(TraceEventType.Warning, 0, ex); }
        }
        
        /// <summary>
        /// Runs as the last step of _KrugScriptLoad; anything thrown inside is logged as a Warning
        /// instead of aborting the load.
        /// </summary>
        private void _StartUserCode()
        {
			try
        		{}
        		catch (Exception ex)
        		{ Log.System.TraceData(TraceEventType.Warning,0,ex);}
        }
        /// <summary>
        /// Runs first in _Stop, while all three transformations are still subscribed.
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
