/*
 * Turns a StrightLine by a bound integer. On load the class fetches the bound value by Guid, the
 * line itself and the "Transformation_Angle" source, then subscribes a proxy to that source's
 * OnTransformation event. On each event the client's angle is set to the negated Value. _Stop
 * detaches the handler before clearing its references, so load must run before stop.
 */
namespace Selronia
{
    using System;
    using Krug;
    using Krug.Tools;
    using Krug.Tools.Binding;
    using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	using Krug.Tools.Scripting.Arguments;
	using Krug.Tools.Scripting.EventsBasedScripting;
    using Krug.GraphicEngine;
    using Krug.GraphicEngine.Primitives;

    public sealed class _KrugScriptLoader: MarshalByRefObject, IStandartScript
    {
		private StrightLine Client;
		private ScriptModule Module;
		
		public _KrugScriptLoader()
		{
		}
		public void _KrugScriptLoad(ScriptModule module)
		{
		    this.Module = module;
			this.Client = (StrightLine)module.Client;
			this._Value = ((ArgumentEngineWithBoundValues)module.ArgumentEngine).GetBoundValue(new Guid(@"ed94594b-77e5-40c8-bdaf-dcc6091fc197"));
			// The proxy is kept in a field so that _Stop can remove the very same delegate it
			// added here.
			this._OnOnTransformationAngle_Proxy = new EventProxy(OnOnTransformationAngle);
			this._primitive = (StrightLine)module.Client.GetEventSourceInstance("_primitive");
			this.Transformation_Angle = (Transformation)module.Client.GetEventSourceInstance("Transformation_Angle");
			this.Transformation_Angle.OnTransformation += _OnOnTransformationAngle_Proxy.OnEvent;
		    this._StartUserCode();
		}
		public void _Stop()
        {
		    this._StopUserCode();
			// Unsubscribe before nulling the proxy and the transformation; in the reverse order
			// this line would throw a NullReferenceException.
			this.Transformation_Angle.OnTransformation -= _OnOnTransformationAngle_Proxy.OnEvent;
			this._OnOnTransformationAngle_Proxy = null;
			this._primitive = null;
			this.Transformation_Angle = null;
        }
		private EventProxy _OnOnTransformationAngle_Proxy;
		private StrightLine _primitive;
		private Transformation Transformation_Angle;
		public int Value
		{
			get
			{
			    // With no bound value, reads return the Int32 form of a default AttributeValue
			    // built from a type code, and writes are silently dropped.
			    if (this._Value == null)
			        return new AttributeValue((AttributeValue.TypeCode)3).AsInt32;
			    return this._Value.GetValue().AsInt32;
			}
			set
			{
			    if(this._Value != null)
			        this._Value.SetValue(new AttributeValue(value));
			}
		}
		private BoundValue _Value;
		private void OnOnTransformationAngle(object sender, EventArgs e)
		{
		    // The value is negated, so Value 30 gives Angle -30. A failed cast or read is logged
		    // here and not rethrown.
		    try 
		    {
			    ((RotablePrimitive)Client).Angle = (-this.Value);
		    }
			catch(Exception ex)
			{
			    Log.System.TraceData(System.Diagnostics.TraceEventType.Warning ,0,ex);	
			}
		}
        private void _StartUserCode()
        {
            try 
		    {
		    }
			catch(Exception e)
			{
			    Log.System.TraceData(System.Diagnostics.TraceEventType.Warning ,0,e);	
			}
        }
        private void _StopUserCode()
        {
            try 
		    {
		    }
			catch(Exception e)
			{
			    Log.System.TraceData(System.Diagnostics.TraceEventType.Warning ,0,e);	
			}
        }
	}
}
