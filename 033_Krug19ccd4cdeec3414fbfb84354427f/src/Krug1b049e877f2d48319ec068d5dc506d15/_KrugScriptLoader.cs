/*
 * Changes a rectangle's look in response to four named events from its client: two reactions set
 * the outline colour, one writes fixed values to five bound booleans, and a transformation
 * rebuilds the fill brush from the PenVisibleS binding. _KrugScriptLoad resolves the bindings by
 * GUID and the event sources by name, and attaches each handler through a stored EventProxy. _Stop
 * runs the stop hook and then removes exactly those subscriptions. The handlers use the state
 * captured at load, so events are only handled between load and stop.
 */
using System;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Colors;
using Krug.ObjectModel.HistoricalService;
using Krug.SCADA.Core;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Reactions;

namespace Krug1b049e877f2d48319ec068d5dc506d15
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// The module's client cast to a rectangle at load; the handlers change its LineColor and
		/// FillBrush.
		/// </summary>
		private Krug.GraphicEngine.Primitives.Rectangle Client;
		private ScriptModule Module;	
	
		/// <summary>
		/// These fields hold the proxy instances whose OnEvent delegates are attached, so that
		/// _Stop can remove matching delegates; a fresh proxy would not match.
		/// </summary>
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy = null;
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy = null;
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationFillBrush_Proxy = null;
		private Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnReaction5354132000c6479ba3e58f1a98433f81_Proxy = null;
	
		/// <summary>
		/// Fetched under the name "_primitive" at load and released in _Stop; the handlers go
		/// through Client instead.
		/// </summary>
		private Krug.GraphicEngine.Primitives.Rectangle			_primitive = null;
		private Reaction Reaction1e63e83a5fe048feb12ce03678e4d101 = null;
		private Reaction Reaction4d7379182f2f4807a02dcfa303956ab7 = null;
		private Transformation Transformation_FillBrush = null;
		private Reaction Reaction5354132000c6479ba3e58f1a98433f81 = null;
		#region IStandartScript implementation 

		/// <summary>
		/// The five bindings are null until load. The properties guard each one, so a missing
		/// binding reads as a default and swallows writes.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _PenVisibleA = null;
		private Krug.Tools.Binding.BoundValue _PenVisibleR = null;
		private Krug.Tools.Binding.BoundValue _PenVisibleP = null;
		private Krug.Tools.Binding.BoundValue _PenVisibleQ = null;
		private Krug.Tools.Binding.BoundValue _PenVisibleS = null;
		/// <summary>
		/// Reads through GetValue().AsBoolean when bound; otherwise returns the AsBoolean of a new
		/// Boolean-typed AttributeValue.
		/// </summary>
		public bool PenVisibleA
		{ 
			get 
			{ 
				if (_PenVisibleA == null) 
					return new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else 
					return _PenVisibleA.GetValue().AsBoolean; 
			}
			set 
			{ 
                if (_PenVisibleA != null)
				    _PenVisibleA.SetValue(new AttributeValue(value));
			}
		}
		public bool PenVisibleR
		{ 
			get 
			{ 
				if (_PenVisibleR == null) 
					return new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else 
					return _PenVisibleR.GetValue().AsBoolean; 
			}
			set 
			{ 
                if (_PenVisibleR != null)
				    _PenVisibleR.SetValue(new AttributeValue(value));
			}
		}
		public bool PenVisibleP
		{ 
			get 
			{ 
				if (_PenVisibleP == null) 
					return new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else 
					return _PenVisibleP.GetValue().AsBoolean; 
			}
			set 
			{ 
                if (_PenVisibleP != null)
				    _PenVisibleP.SetValue(new AttributeValue(value));
			}
		}
		public bool PenVisibleQ
		{ 
			get 
			{ 
				if (_PenVisibleQ == null) 
					return new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else 
					return _PenVisibleQ.GetValue().AsBoolean; 
			}
			set 
			{ 
                if (_PenVisibleQ != null)
				    _PenVisibleQ.SetValue(new AttributeValue(value));
			}
		}
		public bool PenVisibleS
		{ 
			get 
			{ 
				if (_PenVisibleS == null) 
					return new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else 
					return _PenVisibleS.GetValue().AsBoolean; 
			}
			set 
			{ 
                if (_PenVisibleS != null)
				    _PenVisibleS.SetValue(new AttributeValue(value));
			}
		}
		
		/// <summary>
		/// Must run once before any event fires. Bindings and proxies exist before the
		/// subscriptions, and _StartUserCode runs after them.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			
			Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
			_PenVisibleA = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("fcb07c85-bee6-496c-9dbd-f653ef160670"));
			_PenVisibleR = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("345ceb75-0bad-4fed-a3a9-632f362d79cc"));
			_PenVisibleP = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("e54c6dce-59d6-4be2-a97b-48d1c137bbe0"));
			_PenVisibleQ = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("eedad6b0-9c51-423b-8f6f-04c8286f266d"));
			// Every GetBoundValue call depends on the cast to ArgumentEngineWithBoundValues; an
			// engine of another type throws InvalidCastException here.
			_PenVisibleS = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("98fd6f4d-660f-4850-8bcf-1c1b85b806ec"));
			_OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy = new EventProxy(OnReaction1e63e83a5fe048feb12ce03678e4d101);
			_OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy = new EventProxy(OnReaction4d7379182f2f4807a02dcfa303956ab7);
			_OnOnTransformationFillBrush_Proxy = new EventProxy(OnOnTransformationFillBrush);
			_OnReaction5354132000c6479ba3e58f1a98433f81_Proxy = new EventProxy(OnReaction5354132000c6479ba3e58f1a98433f81);
			// The casts expect each named source to be the listed type; a missing source gives
			// null and throws at the += below.
			_primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			Reaction1e63e83a5fe048feb12ce03678e4d101 = (Reaction)Module.Client.GetEventSourceInstance("Reaction1e63e83a5fe048feb12ce03678e4d101");
			Reaction4d7379182f2f4807a02dcfa303956ab7 = (Reaction)Module.Client.GetEventSourceInstance("Reaction4d7379182f2f4807a02dcfa303956ab7");
			Transformation_FillBrush = (Transformation)Module.Client.GetEventSourceInstance("Transformation_FillBrush");
			Reaction5354132000c6479ba3e58f1a98433f81 = (Reaction)Module.Client.GetEventSourceInstance("Reaction5354132000c6479ba3e58f1a98433f81");
			// Each subscription goes through its proxy's OnEvent, which must be the same delegate
			// that _Stop removes.
			Reaction1e63e83a5fe048feb12ce03678e4d101.ReactionStart += _OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy.OnEvent;
			Reaction4d7379182f2f4807a02dcfa303956ab7.ReactionStart += _OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy.OnEvent;
			Transformation_FillBrush.OnTransformation += _OnOnTransformationFillBrush_Proxy.OnEvent;
			Reaction5354132000c6479ba3e58f1a98433f81.ReactionStart += _OnReaction5354132000c6479ba3e58f1a98433f81_Proxy.OnEvent;
			
			_StartUserCode();
		}
		

		/// <summary>
		/// Needs a prior successful load and must run only once, since the reaction fields are
		/// dereferenced and then set to null.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			Reaction1e63e83a5fe048feb12ce03678e4d101.ReactionStart -= _OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy.OnEvent;
			Reaction4d7379182f2f4807a02dcfa303956ab7.ReactionStart -= _OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy.OnEvent;
			Transformation_FillBrush.OnTransformation -= _OnOnTransformationFillBrush_Proxy.OnEvent;
			Reaction5354132000c6479ba3e58f1a98433f81.ReactionStart -= _OnReaction5354132000c6479ba3e58f1a98433f81_Proxy.OnEvent;
			// Cleared after the -= lines, which still needed the proxies.
			_OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy = null;
			_OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy = null;
			_OnOnTransformationFillBrush_Proxy = null;
			_OnReaction5354132000c6479ba3e58f1a98433f81_Proxy = null;
			_primitive = null;
			Reaction1e63e83a5fe048feb12ce03678e4d101 = null;
			Reaction4d7379182f2f4807a02dcfa303956ab7 = null;
			Transformation_FillBrush = null;
			Reaction5354132000c6479ba3e58f1a98433f81 = null;
		}
		#endregion
		/// <summary>
		/// Applies a fully opaque (alpha 255) fixed colour to the outline; errors are traced as
		/// warnings and swallowed.
		/// </summary>
		private void OnReaction1e63e83a5fe048feb12ce03678e4d101(object sender, EventArgs e)
		{
			try
			{
				Client.LineColor = System.Drawing.Color.FromArgb(255, 229, 151, 0);
			}
			catch (Exception exc)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}
		
		/// <summary>
		/// Applies a second fixed outline colour; the last reaction to start decides which colour
		/// remains.
		/// </summary>
		private void OnReaction4d7379182f2f4807a02dcfa303956ab7(object sender, EventArgs e)
		{
			try
			{
				Client.LineColor = System.Drawing.Color.FromArgb(255, 0, 60, 116);
			}
			catch (Exception exc)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}
		
		/// <summary>
		/// Maps the bound input through a discrete table: false becomes 0 and true becomes 1.
		/// Unlike the other writes, it reads the PenVisibleS binding.
		/// </summary>
		private void OnOnTransformationFillBrush(object sender, EventArgs e)
		{
			try
			{
				Krug.GraphicEngine.Algorithms.InOutValuePairCollection inOutValuePairCollection = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
				Krug.Tools.AttributeValue attributeValueIn1 = new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				attributeValueIn1.AsObject = false;
				Krug.Tools.AttributeValue attributeValueOut1 =  new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				attributeValueOut1.AsInt32 = 0;
				inOutValuePairCollection.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(attributeValueIn1, attributeValueOut1));
				Krug.Tools.AttributeValue attributeValueIn2 = new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				attributeValueIn2.AsObject = true;
				Krug.Tools.AttributeValue attributeValueOut2 =  new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				attributeValueOut2.AsInt32 = 1;
				inOutValuePairCollection.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(attributeValueIn2, attributeValueOut2));
				// FunctionExpressionDiscret receives the current brush, the PenVisibleS binding,
				// the table, the client and a fixed GUID. The returned brush is stored back; a
				// throw leaves the old brush.
				Krug.Tools.Colors.BrushX TransformationBrush = AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(Client.FillBrush, _PenVisibleS, inOutValuePairCollection, (Krug.Tools.Scripting.IScriptModuleClient)Client, new System.Guid("4b66a9fd-7a20-445b-b4ad-fb296b616565"));
				Client.FillBrush = TransformationBrush;
			}
			catch (Exception exc)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}
		
		/// <summary>
		/// Sets A, R, P and Q to false ("0 != 0") and S to true ("1 != 0"). Each write passes
		/// through its null-guarded property.
		/// </summary>
		private void OnReaction5354132000c6479ba3e58f1a98433f81(object sender, EventArgs e)
		{
			try
			{
				AttributeValue attributeValue0001 = new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);
				attributeValue0001.AsBoolean = 0 != 0;
				PenVisibleA = attributeValue0001.AsBoolean;
				AttributeValue attributeValue0002 = new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);
				attributeValue0002.AsBoolean = 0 != 0;
				PenVisibleR = attributeValue0002.AsBoolean;
				AttributeValue attributeValue0003 = new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);
				attributeValue0003.AsBoolean = 0 != 0;
				PenVisibleP = attributeValue0003.AsBoolean;
				AttributeValue attributeValue0004 = new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);
				attributeValue0004.AsBoolean = 0 != 0;
				PenVisibleQ = attributeValue0004.AsBoolean;
				AttributeValue attributeValue0005 = new AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean);
				// S is the binding read by the fill-brush transformation, whose table maps true to
				// 1.
				attributeValue0005.AsBoolean = 1 != 0;
				PenVisibleS = attributeValue0005.AsBoolean;
			}
			catch (Exception exc)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}
		
		
		/// <summary>
		/// Called last in _KrugScriptLoad; exceptions are traced and loading still completes.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
		
		/// <summary>
		/// Called first in _Stop, before anything is detached; exceptions are traced so teardown
		/// proceeds.
		/// </summary>
		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception e)
			{
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}
		}
	}
    
}
