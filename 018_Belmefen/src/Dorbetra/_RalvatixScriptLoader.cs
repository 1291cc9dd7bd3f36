/*
 * Script for a rectangle primitive. It flips the bound boolean IsFilled1 on each reaction and
 * recomputes the rectangle's fill brush from that boolean on each fill-brush transformation.
 * _KrugScriptLoad resolves the bound value by GUID, looks up the reaction and transformation by
 * name, and subscribes through EventProxy objects that _Stop later uses to unsubscribe. Both
 * handlers log any exception as a warning instead of rethrowing it.
 */
namespace Dorbetra
{
	using System;

	using Krug.Tools;
	using Krug.Tools.Scripting;
	using Krug.Tools.Scripting.Arguments;
	using Krug.Tools.Scripting.TypedWrapper;
	using Krug.Tools.Scripting.EventsBasedScripting;
	using Krug.Tools.Logging;
	using Krug.Tools.Colors;
	using Krug.Tools.SyntaxisTools;
	using Krug.Tools.Binding;
	using Krug.Tools.Collections;
	using Krug.Tools.Collections.Generic;
	using Krug.GraphicEngine;
	using Krug.GraphicEngine.Primitives;
	using Krug.GraphicEngine.Algorithms;

	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		#region private fields		
		private Krug.GraphicEngine.Primitives.Rectangle Client;
		private ScriptModule Module;
		private EventProxy _OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy;
		private EventProxy _OnOnTransformationFillBrush_Proxy;
		private Krug.GraphicEngine.Primitives.Rectangle _primitive;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactionc6a4aa071a7e47528dea60e67f5be257;
		private Krug.GraphicEngine.Transformation Transformation_FillBrush;
		/// <summary>
		/// Null when the argument is not bound; IsFilled1 then reads the Boolean default and
		/// ignores writes, so the reaction's toggle has no effect.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _IsFilled1;
		#endregion

		#region public variable wrappers
		public bool IsFilled1
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				if (_IsFilled1 == null)
				{
					return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				}
				return _IsFilled1.GetValue().AsBoolean;
			}
			set
			{
				if (_IsFilled1 != null)
				{
					_IsFilled1.SetValue(new AttributeValue(value));
				}
			}		
		}

		#endregion

		#region Инициализация

		#region KrugScriptLoad
		/// <summary>
		/// The casts throw InvalidCastException when the client or argument engine is of another
		/// type, and nothing here catches it.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			
			Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
			
			_IsFilled1 = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("fa30821c-455e-42d0-a53a-d31a0030a9d9"));
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = new EventProxy(OnReactionc6a4aa071a7e47528dea60e67f5be257);
			_OnOnTransformationFillBrush_Proxy = new EventProxy(OnOnTransformationFillBrush);
			
			_primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			Reactionc6a4aa071a7e47528dea60e67f5be257 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactionc6a4aa071a7e47528dea60e67f5be257");
			Transformation_FillBrush = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_FillBrush");
			
			// Each subscription binds a proxy's OnEvent; _Stop removes it with a new delegate over
			// the same proxy before clearing that proxy.
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart += new System.EventHandler(_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent);
			Transformation_FillBrush.OnTransformation += new System.EventHandler(_OnOnTransformationFillBrush_Proxy.OnEvent);
			
			_StartUserCode();
		}
		#endregion

		#region StopCode
		/// <summary>
		/// Must follow a successful _KrugScriptLoad and run once, because the reaction and
		/// transformation fields are dereferenced without null checks.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			
			Reactionc6a4aa071a7e47528dea60e67f5be257.ReactionStart -= new System.EventHandler(_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy.OnEvent);
			Transformation_FillBrush.OnTransformation -= new System.EventHandler(_OnOnTransformationFillBrush_Proxy.OnEvent);
			
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = null;
			_OnOnTransformationFillBrush_Proxy = null;
			_primitive = null;
			Reactionc6a4aa071a7e47528dea60e67f5be257 = null;
			Transformation_FillBrush = null;
		}
		#endregion		
		#endregion

		#region Events
		/// <summary>
		/// Reads IsFilled1, negates it through a temporary Boolean AttributeValue and writes it
		/// back, so two reactions in a row restore the starting value.
		/// </summary>
		private void OnReactionc6a4aa071a7e47528dea60e67f5be257(object sender, System.EventArgs e) 
		{
			try {

    AttributeValue temp = new AttributeValue(AttributeValue.TypeCode.Boolean);
   temp.AsBoolean = !IsFilled1;
   IsFilled1 = temp.AsBoolean;

			} catch(Exception exc) { Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc); }
		}

		private void OnOnTransformationFillBrush(object sender, System.EventArgs e) 
		{
			try {

    			// The lookup table is rebuilt on every transformation: input true maps to 0 and
    			// input false maps to 1.
    			InOutValuePairCollection t_valueConverter_ava = new InOutValuePairCollection();
    			AttributeValue
    			 k1 = new AttributeValue(AttributeValue.TypeCode.Object),
    			 c1 = new AttributeValue(AttributeValue.TypeCode.Int32);
    			k1.AsObject = true;
    			c1.AsInt32 = 0;
            	t_valueConverter_ava.Add(new InOutValuePair(k1, c1));
    			AttributeValue
    			 k2 = new AttributeValue(AttributeValue.TypeCode.Object),
    			 c2 = new AttributeValue(AttributeValue.TypeCode.Int32);
    			k2.AsObject = false;
    			c2.AsInt32 = 1;
            	t_valueConverter_ava.Add(new InOutValuePair(k2, c2));

            	// FunctionExpressionDiscret receives the current brush, the bound value object
            	// rather than its read value, the table and the client; its result replaces
            	// FillBrush.
            	Krug.Tools.Colors.BrushX t_color = AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(Client.FillBrush, _IsFilled1, t_valueConverter_ava, Client, new Guid("c045e915-c822-41e7-9d5a-51ba4ee3e0a1"));
            	Client.FillBrush = t_color;

			} catch(Exception exc) { Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc); }
		}
		#endregion

		#region User code

		/// <summary>
		/// Empty hooks; any exception in them is logged as a warning.
		/// </summary>
		private void _StartUserCode() 
		{
			try {

			} catch(Exception exc) { Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc); }
		}

		private void _StopUserCode() 
		{
			try {

			} catch(Exception exc) { Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc); }
		}


		#endregion
	}
}
