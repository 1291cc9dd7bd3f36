/*
 * Shows a computed number in an RtfText element. Loading resolves three bound arguments by fixed
 * GUID keys and wraps OnOnTransformationText in an EventProxy. It subscribes that proxy to the
 * OnTransformation event of the "Transformation_Text" source. Each time the event fires, the
 * handler reads the bindings through the float properties and writes ki*ku*Value/1000 into the
 * client's text. _Stop must follow a load, because it unsubscribes through the same proxy before
 * clearing the references.
 */
using System;
using Krug.Tools;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Primitives.Collections;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.GraphicEngine.VisibilityConditions;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Binding;

namespace Krug615c7a608aae442d93f534b30acc6760
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        RtfText Client;
        ScriptModule Module;
		/// <summary>
		/// The proxy is held so that _Stop can remove the same delegate that was added at load. A
		/// new proxy would not match, and the handler would stay subscribed.
		/// </summary>
		EventProxy _OnOnTransformationText_Proxy;
        
		RtfText _primitive;
		Transformation Transformation_Text;
		
		BoundValue _Value;
		BoundValue _ki;
		BoundValue _ku;

        public float Value{
			// If the lookup left _Value null, the getter falls back to the AsSingle of a default
			// AttributeValue. In that case the setter silently does nothing.
			get {return _Value != null ?_Value.GetValue().AsSingle : new AttributeValue().AsSingle;}
			set {if (_Value != null )_Value.SetValue(new AttributeValue(value));}
		}
        public float ki{
			get {return _ki != null ?_ki.GetValue().AsSingle : new AttributeValue().AsSingle;}
			set {if (_ki != null )_ki.SetValue(new AttributeValue(value));}
		}
        public float ku{
			get {return _ku != null ?_ku.GetValue().AsSingle : new AttributeValue().AsSingle;}
			set {if (_ku != null )_ku.SetValue(new AttributeValue(value));}
		}

		
		public void _KrugScriptLoad(ScriptModule module)
		{
            Module = module;
            Client = (RtfText)module.Client;
			
		    _Value = Module.ArgumentEngine.GetBoundValue(new Guid("e7f0c13f-aa4d-4a35-9914-0108d2bddee5"));
			_ki = Module.ArgumentEngine.GetBoundValue(new Guid("5ab18d57-e773-47dd-8805-a2c4590b8546"));
			_ku = Module.ArgumentEngine.GetBoundValue(new Guid("189f338e-f5e4-46cf-96c5-f96282c5ef28"));
    		_OnOnTransformationText_Proxy= new EventProxy(new System.EventHandler(this.OnOnTransformationText));
			
			_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
			
			Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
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

        void OnOnTransformationText(object sender, System.EventArgs e)
        {
			try{
				// Evaluated left to right in float as ((ki*ku)*Value)/1000, then formatted with
				// three decimals. For example, ki=2, ku=3 and Value=1500 give 9000/1000 = 9, shown
				// as "9.000". Exceptions are logged as warnings, so a failed update does not
				// escape into the event source.
				Client.Text = (ki*ku * Value/1000).ToString("0.000");
			}
			catch(Exception ee){
				Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning ,0, ee);
			}
        }
        void _StartUserCode()
        {
			try{
			}
			catch(Exception ee){
				Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning ,0, ee);
			}
		}
		
		void _StopUserCode()
        {
            try
            {
            }
			catch(Exception ee){
				Krug.Tools.Logging.Log.System.TraceData( System.Diagnostics.TraceEventType.Warning ,0, ee);
			}
        }


    }
}
