/*
 * Script for a rectangle primitive. It flips the bound boolean IsLightPenMode on each reaction and
 * recomputes the rectangle's fill brush from that boolean on each fill-brush transformation.
 * _KrugScriptLoad resolves the bound value by GUID, fetches the reaction and transformation by
 * name, and subscribes through EventProxy objects; _Stop unsubscribes with those same proxies
 * before clearing them. Each handler logs any exception as a warning and does not rethrow.
 */
namespace Telnotec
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
		/// Null when the argument is not bound; the property then reads the Boolean default and
		/// drops writes, so the toggle does nothing.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _IsLightPenMode;
		#endregion

		#region public variable wrappers
		public bool IsLightPenMode
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				if (_IsLightPenMode == null)
				{
					return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				}
				return _IsLightPenMode.GetValue().AsBoolean;
			}
			set
			{
				if (_IsLightPenMode != null)
				{
					_IsLightPenMode.SetValue(new AttributeValue(value));
				}
			}		
		}

		#endregion

		#region Инициализация

		#region KrugScriptLoad
		/// <summary>
		/// The casts throw InvalidCastException for a client or argument engine of another type,
		/// and this method has no catch.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			
			Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
			
			_IsLightPenMode = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2464ac41-07c4-4a31-833a-7cd62d500e99"));
			_OnReactionc6a4aa071a7e47528dea60e67f5be257_Proxy = new EventProxy(OnReactionc6a4aa071a7e47528dea60e67f5be257);
			_OnOnTransformationFillBrush_Proxy = new EventProxy(OnOnTransformationFillBrush);
			
			_primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			Reactionc6a4aa071a7e47528dea60e67f5be257 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactionc6a4aa071a7e47528dea60e67f5be257");
			Transformation_FillBrush = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_FillBrush");
			
			// Each subscription binds a proxy's OnEvent; _Stop builds equal delegates over the
			// same proxies to remove them.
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
		/// Negates the current IsLightPenMode through a temporary Boolean AttributeValue and writes
		/// it back; two reactions in a row restore the starting value.
		/// </summary>
		private void OnReactionc6a4aa071a7e47528dea60e67f5be257(object sender, System.EventArgs e) 
		{
			try {

    AttributeValue IsLightPenMode1 = new AttributeValue(AttributeValue.TypeCode.Boolean);
    IsLightPenMode1.AsBoolean = !this.IsLightPenMode;
    IsLightPenMode = IsLightPenMode1.AsBoolean;

			} catch(Exception exc) { Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc); }
		}

		private void OnOnTransformationFillBrush(object sender, System.EventArgs e) 
		{
			try {

    			// The table is rebuilt on every transformation: input true maps to 0 and input
    			// false maps to 1.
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

            	// Passes the current brush, the bound value object, the table and the client; the
            	// returned brush replaces FillBrush.
            	Krug.Tools.Colors.BrushX t_color = AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(Client.FillBrush, _IsLightPenMode, t_valueConverter_ava, Client, new Guid("c045e915-c822-41e7-9d5a-51ba4ee3e0a1"));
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
