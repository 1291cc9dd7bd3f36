/*
 * Six script loaders, each in its own namespace, attach behavior to one graphic primitive of a
 * display. The host calls _KrugScriptLoad with a ScriptModule. The loader casts the module's
 * client to the expected primitive type, looks up any bound arguments by Guid, fetches named event
 * sources (transformations and reactions) from the client, and subscribes EventProxy-wrapped
 * handlers to them. Transformation handlers recompute a client property from a bound value through
 * a two-entry discrete lookup table, and reaction handlers write fixed colors or boolean
 * arguments. _Stop reverses the load, detaching each handler through the same proxy instance
 * before clearing the references, and four of the loaders only capture the client and _primitive.
 */
using System;
using System.Data;
using Krug.GraphicEngine.Primitives;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.Tools.Logging;
using Krug.Tools;
using Krug.Tools.Scripting.Arguments;
using System.Diagnostics;
using Krug.Tools.Binding;
using Krug.Tools.Colors;
using Krug.Tools.Units;
using System.Drawing;
using Krug.SCADA.GraphicEngine.RuntimeControllers;

namespace Krug62a225d0324f4ebab0924ab08cac057d
{
	public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript 
	{
		/// <summary>
		/// The module's client, cast to RtfText; both transformation handlers below read and write
		/// its Text and TextColor.
		/// </summary>
		private RtfText Client;
		private ScriptModule Module;
		/// <summary>
		/// Each proxy is kept in a field so _Stop can remove exactly the delegate _KrugScriptLoad
		/// added; OnEvent of a new EventProxy would have a different target, and the removal would
		/// not match.
		/// </summary>
		private EventProxy _OnOnTransformationText_Proxy;
		private EventProxy _OnOnTransformationTextColor_Proxy;
		private EventProxy _OnReaction2331d1b31b6e4b1198997e1ad7f5516f_Proxy;
		/// <summary>
		/// Fetched by the name "_primitive" from the client's event sources and cleared in _Stop;
		/// the handlers here work on Client instead.
		/// </summary>
		private RtfText _primitive;
		private Transformation Transformation_Text;
		private Transformation Transformation_TextColor;
		private Reaction Reaction2331d1b31b6e4b1198997e1ad7f5516f;
		/// <summary>
		/// Bound argument resolved by Guid at load; the AutoScale property tolerates a null
		/// reference here.
		/// </summary>
		private BoundValue _AutoScale;
		/// <summary>
		/// Reads the bound argument as a boolean. With no bound value it returns the value of a
		/// freshly constructed Boolean AttributeValue and writes are dropped, so toggling it then
		/// changes nothing.
		/// </summary>
		public bool AutoScale
		{
			get	{ return _AutoScale==null ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _AutoScale.GetValue().AsBoolean; }
			set	{ if (_AutoScale!=null) _AutoScale.SetValue(new AttributeValue(value)); }
		}

		/// <summary>
		/// Must run before any event fires and before _Stop. Bound values and proxies are created
		/// before the event sources are fetched and subscribed, so every field a handler uses is
		/// set once subscription happens. A client or event source of another type makes a cast
		/// throw InvalidCastException part way through.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (RtfText)module.Client;
			// The argument engine must be an ArgumentEngineWithBoundValues, otherwise this cast
			// throws.
			_AutoScale = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("a987fca1-fe75-42e4-bd59-590b475f4d77"));
			_OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
			_OnOnTransformationTextColor_Proxy = new EventProxy(OnOnTransformationTextColor);
			_OnReaction2331d1b31b6e4b1198997e1ad7f5516f_Proxy = new EventProxy(OnReaction2331d1b31b6e4b1198997e1ad7f5516f);
			_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
			Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			Transformation_TextColor = (Transformation)Module.Client.GetEventSourceInstance("Transformation_TextColor");
			Reaction2331d1b31b6e4b1198997e1ad7f5516f = (Reaction)Module.Client.GetEventSourceInstance("Reaction2331d1b31b6e4b1198997e1ad7f5516f");
			// Handlers are attached through the proxies' OnEvent rather than the private methods
			// directly, and _Stop detaches these same OnEvent delegates.
			Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
			Transformation_TextColor.OnTransformation += _OnOnTransformationTextColor_Proxy.OnEvent;
			Reaction2331d1b31b6e4b1198997e1ad7f5516f.ReactionStart += _OnReaction2331d1b31b6e4b1198997e1ad7f5516f_Proxy.OnEvent;
			// User start code runs last, once every subscription is live.
			_StartUserCode();
		}

		/// <summary>
		/// Requires a prior successful _KrugScriptLoad, since the event-source fields are
		/// dereferenced without null checks. User stop code runs first, while handlers are still
		/// attached. Each handler is then detached before its proxy field is nulled, because the
		/// removal needs the proxy instance.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
			Transformation_TextColor.OnTransformation -= _OnOnTransformationTextColor_Proxy.OnEvent;
			Reaction2331d1b31b6e4b1198997e1ad7f5516f.ReactionStart -= _OnReaction2331d1b31b6e4b1198997e1ad7f5516f_Proxy.OnEvent;
			// After clearing, this loader no longer holds the proxies, primitive or event sources.
			_OnOnTransformationText_Proxy = null;
			_OnOnTransformationTextColor_Proxy = null;
			_OnReaction2331d1b31b6e4b1198997e1ad7f5516f_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
			Transformation_TextColor = null;
			Reaction2331d1b31b6e4b1198997e1ad7f5516f = null;
		}
		/// <summary>
		/// Recomputes Client.Text each time Transformation_Text raises OnTransformation.
		/// </summary>
		private void OnOnTransformationText(object sender, EventArgs e)
		{
			try
			{
				// Lookup table for the discrete function: input true maps to output 0 and input
				// false to output 1. The current text, the AutoScale bound value, the table, the
				// client and a Guid go to AlgorithmBasicTransformString, whose result replaces
				// Text.
				InOutValuePairCollection coll = new InOutValuePairCollection();
				{ AttributeValue avIn = new AttributeValue(AttributeValue.TypeCode.Object); avIn.AsObject = true; AttributeValue avOut = new AttributeValue(AttributeValue.TypeCode.Int32); avOut.AsInt32 = 0; coll.Add(new InOutValuePair(avIn, avOut)); }
				{ AttributeValue avIn = new AttributeValue(AttributeValue.TypeCode.Object); avIn.AsObject = false; AttributeValue avOut = new AttributeValue(AttributeValue.TypeCode.Int32); avOut.AsInt32 = 1; coll.Add(new InOutValuePair(avIn, avOut)); }
				// If the algorithm returns null, ToString throws, the catch logs it and Text keeps
				// its previous value.
				string newval = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text, _AutoScale, coll, (IScriptModuleClient)Client, new Guid("20a4dc76-3e0f-4cf2-a88b-645b5e6a0ff5")); Client.Text = newval.ToString();
			}
			catch (Exception e_)
			{
				// Failures are logged as warnings and swallowed, so they never propagate back to
				// the transformation that raised the event.
				Log.System.TraceData(TraceEventType.Warning, 0, e_);
			}
		}

		/// <summary>
		/// Uses the same table and bound value as the text transformation, but passes the current
		/// TextColor through AlgorithmBasicTransformColor and writes the resulting
		/// System.Drawing.Color back.
		/// </summary>
		private void OnOnTransformationTextColor(object sender, EventArgs e)
		{
			try
			{
				InOutValuePairCollection coll = new InOutValuePairCollection();
				{ AttributeValue avIn = new AttributeValue(AttributeValue.TypeCode.Object); avIn.AsObject = true; AttributeValue avOut = new AttributeValue(AttributeValue.TypeCode.Int32); avOut.AsInt32 = 0; coll.Add(new InOutValuePair(avIn, avOut)); }
				{ AttributeValue avIn = new AttributeValue(AttributeValue.TypeCode.Object); avIn.AsObject = false; AttributeValue avOut = new AttributeValue(AttributeValue.TypeCode.Int32); avOut.AsInt32 = 1; coll.Add(new InOutValuePair(avIn, avOut)); }
				System.Drawing.Color newval = AlgorithmBasicTransformColor.FunctionExpressionDiscret(Client.TextColor, _AutoScale, coll, (IScriptModuleClient)Client, new Guid("4cc13a4c-f79c-422a-b0a9-8c0cd7de5b50")); Client.TextColor = newval;
			}
			catch (Exception e_)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e_);
			}
		}

		/// <summary>
		/// Toggles AutoScale by reading the bound boolean, negating it and writing it back; for
		/// example a bound true becomes false. With no bound value the setter ignores the write.
		/// </summary>
		private void OnReaction2331d1b31b6e4b1198997e1ad7f5516f(object sender, EventArgs e)
		{
			try
			{
				AttributeValue newval = new AttributeValue(AttributeValue.TypeCode.Boolean); newval.AsBoolean = !AutoScale; AutoScale = newval.AsBoolean;
			}
			catch (Exception e_)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e_);
			}
		}
		/// <summary>
		/// Called last from _KrugScriptLoad; an exception here is logged as a warning rather than
		/// failing the load.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		/// <summary>
		/// Called first from _Stop, before any handler is detached; an exception is logged and the
		/// detaching still proceeds.
		/// </summary>
		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}

namespace Krug66053475ded04fcfa2c559be8fbf8271
{
	public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript 
	{
		/// <summary>
		/// Loader for a Group client. It subscribes to no events and only captures the client and
		/// its "_primitive" event source.
		/// </summary>
		private Group Client;
		private ScriptModule Module;
		private Group _primitive;

		/// <summary>
		/// The cast throws InvalidCastException if the module's client is not a Group.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Group)module.Client;
			_primitive = (Group)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}

		/// <summary>
		/// Only _primitive is cleared; Client and Module stay referenced.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}
		private void _StartUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}

namespace Krugb22a438db11b4544aeb8c5141a96159f
{
	using Rectangle = Krug.GraphicEngine.Primitives.Rectangle;

	public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript 
	{
		/// <summary>
		/// Rectangle is the alias for Krug.GraphicEngine.Primitives.Rectangle, which keeps it apart
		/// from the System.Drawing.Rectangle imported at the top.
		/// </summary>
		private Rectangle Client;
		private ScriptModule Module;
		private EventProxy _OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy;
		private EventProxy _OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy;
		private EventProxy _OnOnTransformationFillBrush_Proxy;
		private EventProxy _OnReaction5354132000c6479ba3e58f1a98433f81_Proxy;
		private Rectangle _primitive;
		private Reaction Reaction1e63e83a5fe048feb12ce03678e4d101;
		private Reaction Reaction4d7379182f2f4807a02dcfa303956ab7;
		private Transformation Transformation_FillBrush;
		private Reaction Reaction5354132000c6479ba3e58f1a98433f81;
		/// <summary>
		/// Five bound boolean arguments, each resolved by its own Guid at load. Only PenVisibleA
		/// feeds the fill-brush transformation, while one reaction handler sets all five.
		/// </summary>
		private BoundValue _PenVisibleA;
		/// <summary>
		/// Like the other bound properties, a missing bound value reads as a fresh Boolean
		/// AttributeValue's value and ignores writes.
		/// </summary>
		public bool PenVisibleA
		{
			get	{ return _PenVisibleA==null ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _PenVisibleA.GetValue().AsBoolean; }
			set	{ if (_PenVisibleA!=null) _PenVisibleA.SetValue(new AttributeValue(value)); }
		}
		private BoundValue _PenVisibleR;
		public bool PenVisibleR
		{
			get	{ return _PenVisibleR==null ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _PenVisibleR.GetValue().AsBoolean; }
			set	{ if (_PenVisibleR!=null) _PenVisibleR.SetValue(new AttributeValue(value)); }
		}
		private BoundValue _PenVisibleP;
		public bool PenVisibleP
		{
			get	{ return _PenVisibleP==null ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _PenVisibleP.GetValue().AsBoolean; }
			set	{ if (_PenVisibleP!=null) _PenVisibleP.SetValue(new AttributeValue(value)); }
		}
		private BoundValue _PenVisibleQ;
		public bool PenVisibleQ
		{
			get	{ return _PenVisibleQ==null ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _PenVisibleQ.GetValue().AsBoolean; }
			set	{ if (_PenVisibleQ!=null) _PenVisibleQ.SetValue(new AttributeValue(value)); }
		}
		private BoundValue _PenVisibleS;
		public bool PenVisibleS
		{
			get	{ return _PenVisibleS==null ? new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean : _PenVisibleS.GetValue().AsBoolean; }
			set	{ if (_PenVisibleS!=null) _PenVisibleS.SetValue(new AttributeValue(value)); }
		}

		/// <summary>
		/// Resolves all five bound values, then creates proxies and subscribes to three reactions
		/// and the fill-brush transformation; user start code runs only after all four
		/// subscriptions.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Rectangle)module.Client;
			_PenVisibleA = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("fcb07c85-bee6-496c-9dbd-f653ef160670"));
			_PenVisibleR = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("345ceb75-0bad-4fed-a3a9-632f362d79cc"));
			_PenVisibleP = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e54c6dce-59d6-4be2-a97b-48d1c137bbe0"));
			_PenVisibleQ = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("eedad6b0-9c51-423b-8f6f-04c8286f266d"));
			_PenVisibleS = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("98fd6f4d-660f-4850-8bcf-1c1b85b806ec"));
			_OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy = new EventProxy(OnReaction1e63e83a5fe048feb12ce03678e4d101);
			_OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy = new EventProxy(OnReaction4d7379182f2f4807a02dcfa303956ab7);
			_OnOnTransformationFillBrush_Proxy = new EventProxy(OnOnTransformationFillBrush);
			_OnReaction5354132000c6479ba3e58f1a98433f81_Proxy = new EventProxy(OnReaction5354132000c6479ba3e58f1a98433f81);
			_primitive = (Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			Reaction1e63e83a5fe048feb12ce03678e4d101 = (Reaction)Module.Client.GetEventSourceInstance("Reaction1e63e83a5fe048feb12ce03678e4d101");
			Reaction4d7379182f2f4807a02dcfa303956ab7 = (Reaction)Module.Client.GetEventSourceInstance("Reaction4d7379182f2f4807a02dcfa303956ab7");
			Transformation_FillBrush = (Transformation)Module.Client.GetEventSourceInstance("Transformation_FillBrush");
			Reaction5354132000c6479ba3e58f1a98433f81 = (Reaction)Module.Client.GetEventSourceInstance("Reaction5354132000c6479ba3e58f1a98433f81");
			Reaction1e63e83a5fe048feb12ce03678e4d101.ReactionStart += _OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy.OnEvent;
			Reaction4d7379182f2f4807a02dcfa303956ab7.ReactionStart += _OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy.OnEvent;
			Transformation_FillBrush.OnTransformation += _OnOnTransformationFillBrush_Proxy.OnEvent;
			Reaction5354132000c6479ba3e58f1a98433f81.ReactionStart += _OnReaction5354132000c6479ba3e58f1a98433f81_Proxy.OnEvent;
			_StartUserCode();
		}

		/// <summary>
		/// Detaches the four handlers in the order they were attached, each through its stored
		/// proxy, then clears proxies and event sources. Without a prior load the first dereference
		/// throws.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			Reaction1e63e83a5fe048feb12ce03678e4d101.ReactionStart -= _OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy.OnEvent;
			Reaction4d7379182f2f4807a02dcfa303956ab7.ReactionStart -= _OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy.OnEvent;
			Transformation_FillBrush.OnTransformation -= _OnOnTransformationFillBrush_Proxy.OnEvent;
			Reaction5354132000c6479ba3e58f1a98433f81.ReactionStart -= _OnReaction5354132000c6479ba3e58f1a98433f81_Proxy.OnEvent;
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
		/// <summary>
		/// When this reaction starts, sets the outline to a fixed opaque ARGB color (alpha 255).
		/// Client is cast to Figure to reach LineColor.
		/// </summary>
		private void OnReaction1e63e83a5fe048feb12ce03678e4d101(object sender, EventArgs e)
		{
			try
			{
				((Figure)Client).LineColor = Color.FromArgb(255,229,151,0);
			}
			catch (Exception e_)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e_);
			}
		}

		/// <summary>
		/// Same as the previous reaction but with a different fixed opaque color, so whichever of
		/// the two reactions starts last sets the line color.
		/// </summary>
		private void OnReaction4d7379182f2f4807a02dcfa303956ab7(object sender, EventArgs e)
		{
			try
			{
				((Figure)Client).LineColor = Color.FromArgb(255,0,60,116);
			}
			catch (Exception e_)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e_);
			}
		}

		/// <summary>
		/// Recomputes the fill brush from PenVisibleA. Client is cast to ClosedFigure to reach
		/// FillBrush; if the cast fails, the warning is logged and the brush is left as it was.
		/// </summary>
		private void OnOnTransformationFillBrush(object sender, EventArgs e)
		{
			try
			{
				// Table order is the reverse of the text table: input false maps to 0 and input
				// true to 1. The current brush, the PenVisibleA bound value, the table, the client
				// and a Guid go to AlgorithmBasicTransformBrushX, whose BrushX result replaces
				// FillBrush.
				InOutValuePairCollection coll = new InOutValuePairCollection();
				{ AttributeValue avIn = new AttributeValue(AttributeValue.TypeCode.Object); avIn.AsObject = false; AttributeValue avOut = new AttributeValue(AttributeValue.TypeCode.Int32); avOut.AsInt32 = 0; coll.Add(new InOutValuePair(avIn, avOut)); }
				{ AttributeValue avIn = new AttributeValue(AttributeValue.TypeCode.Object); avIn.AsObject = true; AttributeValue avOut = new AttributeValue(AttributeValue.TypeCode.Int32); avOut.AsInt32 = 1; coll.Add(new InOutValuePair(avIn, avOut)); }
				BrushX newval = AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(((ClosedFigure)Client).FillBrush, _PenVisibleA, coll, (IScriptModuleClient)Client, new Guid("4b66a9fd-7a20-445b-b4ad-fb296b616565")); ((ClosedFigure)Client).FillBrush = newval;
			}
			catch (Exception e_)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e_);
			}
		}

		/// <summary>
		/// Resets the five flags in order, with PenVisibleA set to true and R, P, Q and S set to
		/// false. A write is skipped for any flag whose bound value was not found at load. If one
		/// setter throws, the later flags keep their old values and the error is logged.
		/// </summary>
		private void OnReaction5354132000c6479ba3e58f1a98433f81(object sender, EventArgs e)
		{
			try
			{
				AttributeValue newval = new AttributeValue(AttributeValue.TypeCode.Boolean); newval.AsBoolean = true; PenVisibleA = newval.AsBoolean;
				AttributeValue newval_1 = new AttributeValue(AttributeValue.TypeCode.Boolean); newval_1.AsBoolean = false; PenVisibleR = newval_1.AsBoolean;
				AttributeValue newval_2 = new AttributeValue(AttributeValue.TypeCode.Boolean); newval_2.AsBoolean = false; PenVisibleP = newval_2.AsBoolean;
				AttributeValue newval_3 = new AttributeValue(AttributeValue.TypeCode.Boolean); newval_3.AsBoolean = false; PenVisibleQ = newval_3.AsBoolean;
				AttributeValue newval_4 = new AttributeValue(AttributeValue.TypeCode.Boolean); newval_4.AsBoolean = false; PenVisibleS = newval_4.AsBoolean;
			}
			catch (Exception e_)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e_);
			}
		}
		/// <summary>
		/// Called last from _KrugScriptLoad; exceptions are logged as warnings.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		/// <summary>
		/// Called before the handlers are detached in _Stop; exceptions are logged and detaching
		/// continues.
		/// </summary>
		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}

namespace Krugea8ace8405da4ac8a172f6235efee281
{
	public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript 
	{
		/// <summary>
		/// Loader for an RtfText client with no transformations or reactions; it only keeps the
		/// client and its "_primitive" source.
		/// </summary>
		private RtfText Client;
		private ScriptModule Module;
		private RtfText _primitive;

		/// <summary>
		/// The module's client must be an RtfText, or the cast throws.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (RtfText)module.Client;
			_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}

		/// <summary>
		/// Only _primitive is cleared, since no handlers were attached.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}
		private void _StartUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}

namespace Kruge0818a92e9474cfb9a5afc9070ad89a6
{
	public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript 
	{
		/// <summary>
		/// Loader for a StrightLine client; it attaches no handlers and only captures the client
		/// and its "_primitive" source.
		/// </summary>
		private StrightLine Client;
		private ScriptModule Module;
		private StrightLine _primitive;

		/// <summary>
		/// Both casts throw InvalidCastException if the client or its "_primitive" source is not a
		/// StrightLine.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (StrightLine)module.Client;
			_primitive = (StrightLine)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}

		/// <summary>
		/// Runs user stop code, then drops _primitive.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}
		private void _StartUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}

namespace Krug0682d27c9d594d7eb901a079c2bb27b2
{
	public sealed partial class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript 
	{
		/// <summary>
		/// Same shape as the other Group loader: no subscriptions, only the client and "_primitive"
		/// are captured.
		/// </summary>
		private Group Client;
		private ScriptModule Module;
		private Group _primitive;

		/// <summary>
		/// The module's client must be a Group, or the cast throws.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Group)module.Client;
			_primitive = (Group)Module.Client.GetEventSourceInstance("_primitive");
			_StartUserCode();
		}

		/// <summary>
		/// Runs user stop code, then drops _primitive; Client and Module stay referenced.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			_primitive = null;
		}
		/// <summary>
		/// Called last from _KrugScriptLoad; exceptions are logged as warnings.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		/// <summary>
		/// Called first from _Stop; exceptions are logged and _primitive is still cleared.
		/// </summary>
		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}
