/*
 * Shows a scaled sum in an RtfText element. Loading binds four arguments by fixed GUID keys and
 * wraps OnOnTransformationText in an EventProxy. It then hooks that proxy to OnTransformation on
 * the "Transformation_Text" source. On every firing, the handler reads the bound values as floats,
 * computes ki*(Value1+Value2+Value3) and writes it with three decimals into the client's text.
 * _Stop must only run after a load, since it detaches through the stored proxy and the
 * transformation reference.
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

namespace Krug85a34f12750b4c59b9d8a5d93221f10e
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        RtfText Client;
        ScriptModule Module;
		/// <summary>
		/// The proxy is stored so that the delegate removed in _Stop equals the one added in
		/// _KrugScriptLoad.
		/// </summary>
		EventProxy _OnOnTransformationText_Proxy;
        
		RtfText _primitive;
		Transformation Transformation_Text;
		
		BoundValue _Value1;
		BoundValue _Value2;
		BoundValue _Value3;
		BoundValue _ki;

        public float Value1{
			// An unbound argument reads as the AsSingle of a default AttributeValue and ignores
			// writes, so the formula still runs without throwing on a null field.
			get {return _Value1 != null ?_Value1.GetValue().AsSingle : new AttributeValue().AsSingle;}
			set {if (_Value1 != null )_Value1.SetValue(new AttributeValue(value));}
		}
        public float Value2{
			get {return _Value2 != null ?_Value2.GetValue().AsSingle : new AttributeValue().AsSingle;}
			set {if (_Value2 != null )_Value2.SetValue(new AttributeValue(value));}
		}
        public float Value3{
			get {return _Value3 != null ?_Value3.GetValue().AsSingle : new AttributeValue().AsSingle;}
			set {if (_Value3 != null )_Value3.SetValue(new AttributeValue(value));}
		}
        public float ki{
			get {return _ki != null ?_ki.GetValue().AsSingle : new AttributeValue().AsSingle;}
			set {if (_ki != null )_ki.SetValue(new AttributeValue(value));}
		}

		
		public void _KrugScriptLoad(ScriptModule module)
		{
            Module = module;
            Client = (RtfText)module.Client;
			
		    _Value1 = Module.ArgumentEngine.GetBoundValue(new Guid("20be4e4b-6d54-453d-93e8-7e679b0657e9"));
			_Value2 = Module.ArgumentEngine.GetBoundValue(new Guid("40c32231-b4e6-402f-9cd9-c9845b8cb56c"));
			_Value3 = Module.ArgumentEngine.GetBoundValue(new Guid("f3516bf4-a404-40ce-8d61-fbf86536257a"));
			_ki = Module.ArgumentEngine.GetBoundValue(new Guid("f4e62fc2-f734-4732-874e-90eacf15ff31"));
    		_OnOnTransformationText_Proxy= new EventProxy(new System.EventHandler(this.OnOnTransformationText));
			
			_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
			
			Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			// The subscription comes after all four bindings are resolved, so even the first event
			// sees them set.
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;

            _StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();

			// Detaching must happen before the proxy field is nulled, because removal needs that
			// proxy's OnEvent delegate.
			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
	
			_OnOnTransformationText_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
		}

        void OnOnTransformationText(object sender, System.EventArgs e)
        {
			try{
				// The three values are summed before scaling, and the format string rounds to
				// three decimals. For example, ki=0.5 with values 1, 2 and 3 gives 0.5*6 = 3,
				// shown as "3.000". Any exception is logged as a warning instead of reaching the
				// event source.
				Client.Text = (ki * (Value1+ Value2 + Value3)).ToString("0.000");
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
