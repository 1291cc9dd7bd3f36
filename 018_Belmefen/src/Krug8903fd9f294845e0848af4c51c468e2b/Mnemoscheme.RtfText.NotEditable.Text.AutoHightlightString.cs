/*
 * Connects a script to an RTF text primitive. On load it reads a bound AutoScale value from the
 * module's argument engine, looks up two transformations and one reaction by name, and subscribes
 * handlers to them through event proxies. Each transformation event recomputes the text or the
 * text colour from a two-row discrete table and the bound value. The reaction event inverts the
 * bound value. _Stop is meant to follow _KrugScriptLoad: it detaches the same proxy delegates
 * before it clears the references. Handler exceptions are logged as warnings and are not rethrown.
 */
using System;
using Krug;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;
using Krug.Tools.Persistences;
using Krug.Tools.TypedNames;
using Krug.ObjectModel.HistoricalService;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Experimental;
using Krug.GraphicEngine.Primitives;
using Krug.ComplexConditions;

namespace Krug8903fd9f294845e0848af4c51c468e2b
{
    /// <summary>
    /// Derives from MarshalByRefObject, so a host in another application domain can call it by
    /// reference instead of by copy.
    /// </summary>
    public sealed class _KrugScriptLoader : System.MarshalByRefObject , IStandartScript
    {
    	private Krug.GraphicEngine.Primitives.RtfText Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
		{
			this.Module = module;
			// The as-cast leaves Client null when the module's client is not an RtfText; the
			// handlers then throw, and the error is logged.
			this.Client = module.Client as Krug.GraphicEngine.Primitives.RtfText;
			// The explicit cast throws InvalidCastException when the engine is not
			// ArgumentEngineWithBoundValues, which aborts the load before any subscription.
			// AutoScale copes with a null bound value.
			this._AutoScale = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("a987fca1-fe75-42e4-bd59-590b475f4d77"));
			// The proxies are kept in fields because _Stop must detach these exact OnEvent
			// delegates.
			this._OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(this.OnOnTransformationText);
			this._OnOnTransformationTextColor_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(this.OnOnTransformationTextColor);
			this._OnReaction2331d1b31b6e4b1198997e1ad7f5516f_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(this.OnReaction2331d1b31b6e4b1198997e1ad7f5516f);
			// The sources are looked up by name, and each explicit cast throws if a source has a
			// different type.
			this._primitive = (Krug.GraphicEngine.Primitives.RtfText) Module.Client.GetEventSourceInstance("_primitive");
			this.Transformation_Text = (Krug.GraphicEngine.Transformation) Module.Client.GetEventSourceInstance("Transformation_Text");
			this.Transformation_TextColor = (Krug.GraphicEngine.Transformation) Module.Client.GetEventSourceInstance("Transformation_TextColor");
			this.Reaction2331d1b31b6e4b1198997e1ad7f5516f = (Krug.GraphicEngine.Algorithms.Reactions.Reaction) Module.Client.GetEventSourceInstance("Reaction2331d1b31b6e4b1198997e1ad7f5516f");
			this.Transformation_Text.OnTransformation += this._OnOnTransformationText_Proxy.OnEvent;
			this.Transformation_TextColor.OnTransformation += this._OnOnTransformationTextColor_Proxy.OnEvent;
			this.Reaction2331d1b31b6e4b1198997e1ad7f5516f.ReactionStart += this._OnReaction2331d1b31b6e4b1198997e1ad7f5516f_Proxy.OnEvent;
			// User start code runs only after every handler is attached.
			this._StartUserCode();
		}
		
		public void _Stop()
		{
			// User stop code runs while the handlers are still attached. The unsubscriptions must
			// come before the proxies are set to null, because -= reads proxy.OnEvent.
			this._StopUserCode();
			this.Transformation_Text.OnTransformation -= this._OnOnTransformationText_Proxy.OnEvent;
			this.Transformation_TextColor.OnTransformation -= this._OnOnTransformationTextColor_Proxy.OnEvent;
			this.Reaction2331d1b31b6e4b1198997e1ad7f5516f.ReactionStart -= this._OnReaction2331d1b31b6e4b1198997e1ad7f5516f_Proxy.OnEvent;
			this._OnOnTransformationText_Proxy = null;
			this._OnOnTransformationTextColor_Proxy = null;
			this._OnReaction2331d1b31b6e4b1198997e1ad7f5516f_Proxy = null;
			this._primitive = null;
			this.Transformation_Text = null;
			this.Transformation_TextColor = null;
			this.Reaction2331d1b31b6e4b1198997e1ad7f5516f = null;
		}
		private void OnOnTransformationText (object sender , System.EventArgs e)
		{
			try {
				// Builds a two-row discrete table that pairs input true with output 0 and input
				// false with output 1. The table goes to FunctionExpressionDiscret together with
				// the current Text and the bound AutoScale value.
				InOutValuePairCollection InOutPairs = new InOutValuePairCollection();
				AttributeValue In_0 = new Krug.Tools.AttributeValue (Krug.Tools.AttributeValue.TypeCode.Object);
				In_0.AsObject = true;
				AttributeValue Out_0 = new Krug.Tools.AttributeValue (Krug.Tools.AttributeValue.TypeCode.Int32);
				Out_0.AsInt32 = 0;
				InOutPairs.Add (new InOutValuePair(In_0, Out_0));
				AttributeValue In_1 = new Krug.Tools.AttributeValue (Krug.Tools.AttributeValue.TypeCode.Object);
				In_1.AsObject = false;
				AttributeValue Out_1 = new Krug.Tools.AttributeValue (Krug.Tools.AttributeValue.TypeCode.Int32);
				Out_1.AsInt32 = 1;
				InOutPairs.Add (new InOutValuePair(In_1, Out_1));
				System.String result = (System.String)Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(this.Client.Text, _AutoScale, InOutPairs,(Krug.Tools.Scripting.IScriptModuleClient) this.Client,new System.Guid("20a4dc76-3e0f-4cf2-a88b-645b5e6a0ff5"));
				// A null result makes ToString throw; the catch then logs it and Text keeps its
				// old value.
				this.Client.Text = result.ToString();
			} catch (System.Exception ex) {
				// Any failure is logged at Warning level with event id 0 and swallowed.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,(int)0, ex);
			}
		}
		private void OnOnTransformationTextColor (object sender , System.EventArgs e)
		{
			try {
				// Uses the same true→0, false→1 table as the text handler, applied to TextColor.
				InOutValuePairCollection InOutPairs = new InOutValuePairCollection();
				AttributeValue In_0 = new Krug.Tools.AttributeValue (Krug.Tools.AttributeValue.TypeCode.Object);
				In_0.AsObject = true;
				AttributeValue Out_0 = new Krug.Tools.AttributeValue (Krug.Tools.AttributeValue.TypeCode.Int32);
				Out_0.AsInt32 = 0;
				InOutPairs.Add (new InOutValuePair(In_0, Out_0));
				AttributeValue In_1 = new Krug.Tools.AttributeValue (Krug.Tools.AttributeValue.TypeCode.Object);
				In_1.AsObject = false;
				AttributeValue Out_1 = new Krug.Tools.AttributeValue (Krug.Tools.AttributeValue.TypeCode.Int32);
				Out_1.AsInt32 = 1;
				InOutPairs.Add (new InOutValuePair(In_1, Out_1));
				// The result is unboxed to Color, so a null or non-Color return throws and is only
				// logged.
				System.Drawing.Color result = (System.Drawing.Color)Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformColor.FunctionExpressionDiscret(this.Client.TextColor, _AutoScale, InOutPairs,(Krug.Tools.Scripting.IScriptModuleClient) this.Client,new System.Guid("4cc13a4c-f79c-422a-b0a9-8c0cd7de5b50"));
				this.Client.TextColor = result;
			} catch (System.Exception ex) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,(int)0, ex);
			}
		}
		private void OnReaction2331d1b31b6e4b1198997e1ad7f5516f (object sender , System.EventArgs e)
		{
			try {
				AttributeValue AutoScale_0 = new Krug.Tools.AttributeValue (Krug.Tools.AttributeValue.TypeCode.Boolean);
				// Toggles the bound value: true is read, negated to false and written back. With
				// no binding the write is dropped, so every reaction sees the getter's default
				// again.
				AutoScale_0.AsBoolean = !AutoScale;
				AutoScale = AutoScale_0.AsBoolean;
			} catch (System.Exception ex) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,(int)0, ex);
			}
		}
		private void _StartUserCode()
		{
			try {
			} catch (System.Exception ex) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,(int)0, ex);
			}
		}		
		private void _StopUserCode()
		{
            try {
			} catch (System.Exception ex) {
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,(int)0, ex);
			}
		}

		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationText_Proxy;
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationTextColor_Proxy;
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction2331d1b31b6e4b1198997e1ad7f5516f_Proxy;
		private Krug.GraphicEngine.Primitives.RtfText _primitive;
		private Krug.GraphicEngine.Transformation Transformation_Text;
		private Krug.GraphicEngine.Transformation Transformation_TextColor;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction2331d1b31b6e4b1198997e1ad7f5516f;
		/// <summary>
		/// May be null when the engine has no binding for that id; AutoScale checks for this on
		/// every read and write.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _AutoScale;
        public System.Boolean AutoScale 
    	{ 
    		get 
    		{ 
    			// Without a binding, returns AsBoolean of a freshly created Boolean
    			// AttributeValue.
    			if (this._AutoScale == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;   
    			else return this._AutoScale.GetValue().AsBoolean;   
    		} 
    		set 
    		{ 
    			// When no binding exists, the write is silently ignored.
    			if (this._AutoScale != null) this._AutoScale.SetValue(new Krug.Tools.AttributeValue(value));
    		} 
    	}
    }
}
