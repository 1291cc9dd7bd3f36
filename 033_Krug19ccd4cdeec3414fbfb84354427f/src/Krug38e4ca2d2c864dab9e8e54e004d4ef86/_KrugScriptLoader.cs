/*
 * Drives a rectangle primitive from script events. On load it takes the module's client rectangle,
 * fetches five boolean bound values by Guid, looks up named child event sources, and hooks three
 * reactions and one fill-brush transformation to private handlers through EventProxy wrappers. Two
 * reactions set the client's line color to fixed opaque colors. The third writes a fixed pattern
 * into the five flags, with only R true, and the transformation rebuilds the fill brush from the R
 * bound value through a false-to-0, true-to-1 table. _KrugScriptLoad must run before _Stop, and
 * handler exceptions are logged as warnings rather than propagated.
 */
using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Compatibility;
using Krug.GraphicEngine.Compatibility.Styles;
using Krug.GraphicEngine.ControlStyles.Basic;
using Krug.GraphicEngine.ControlStyles.Brushes;
using Krug.GraphicEngine.ControlStyles.Data;
using Krug.GraphicEngine.ControlStyles.Pens;
using Krug.GraphicEngine.ControlStyles.PrimitiveEventsHandlerCollections;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Primitives.Collections;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Collections;
using Krug.Tools.Collections.ConnectionPoints;
using Krug.Tools.Colors;
using Krug.Tools.Containers;
using Krug.Tools.Data;
using Krug.Tools.Geometry;
using Krug.Tools.Graphics;
using Krug.Tools.Language;
using Krug.Tools.Logging;
using Krug.Tools.Reflection;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Krug38e4ca2d2c864dab9e8e54e004d4ef86
{
	public sealed partial class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Same object as Module.Client, held already cast to Rectangle so the handlers can set
		/// LineColor and FillBrush directly; the cast in _KrugScriptLoad throws
		/// InvalidCastException if the client is another type.
		/// </summary>
		private Krug.GraphicEngine.Primitives.Rectangle Client;
		/// <summary>
		/// Module passed to _KrugScriptLoad; its ArgumentEngine supplies the bound values and its
		/// Client supplies the named event sources.
		/// </summary>
		private ScriptModule Module;
		#region Обработчики событий

		#endregion
		#region Прокси для обработчиков и реакций
		/// <summary>
		/// Each proxy wraps one private handler, and the same instance is used when subscribing in
		/// _KrugScriptLoad and unsubscribing in _Stop; delegate removal only matches a delegate
		/// with the same target object and method, so a proxy must not be replaced while it is
		/// subscribed.
		/// </summary>
		private EventProxy	_OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy;
		private EventProxy	_OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy;
		private EventProxy	_OnOnTransformationFillBrush_Proxy;
		private EventProxy	_OnReaction5354132000c6479ba3e58f1a98433f81_Proxy;
		#endregion
		#region Поля Для событий

		#endregion
		#region Сохранение состояния

		#endregion
		#region КЭШ children-элементов
		/// <summary>
		/// Child event sources found by name in _KrugScriptLoad and set to null in _Stop; each cast
		/// throws if the found object has a different type.
		/// </summary>
		private Krug.GraphicEngine.Primitives.Rectangle	_primitive;
		private Reaction Reaction1e63e83a5fe048feb12ce03678e4d101;
		private Reaction Reaction4d7379182f2f4807a02dcfa303956ab7;
		private Transformation Transformation_FillBrush;
		private Reaction Reaction5354132000c6479ba3e58f1a98433f81;
		#endregion
		/// <summary>
		/// Bound argument fetched by Guid at load; it is null before load or if the lookup returned
		/// null, and the property below then falls back.
		/// </summary>
		private BoundValue _PenVisibleA;
		/// <summary>
		/// Reads and writes the bound value as a boolean. When unbound, get returns whatever a
		/// fresh Boolean-typed AttributeValue reports and set does nothing, so writes from the
		/// reset handler are dropped rather than throwing. PenVisibleR, PenVisibleP, PenVisibleQ
		/// and PenVisibleS below follow the same rules, each with its own bound value.
		/// </summary>
		public bool PenVisibleA
		{
			get {
				if(_PenVisibleA == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else
					return _PenVisibleA.GetValue().AsBoolean;
			}
			set {
				if(_PenVisibleA!=null)
					_PenVisibleA.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		private BoundValue _PenVisibleR;
		public bool PenVisibleR
		{
			get {
				if(_PenVisibleR == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else
					return _PenVisibleR.GetValue().AsBoolean;
			}
			set {
				if(_PenVisibleR!=null)
					_PenVisibleR.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		private BoundValue _PenVisibleP;
		public bool PenVisibleP
		{
			get {
				if(_PenVisibleP == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else
					return _PenVisibleP.GetValue().AsBoolean;
			}
			set {
				if(_PenVisibleP!=null)
					_PenVisibleP.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		private BoundValue _PenVisibleQ;
		public bool PenVisibleQ
		{
			get {
				if(_PenVisibleQ == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else
					return _PenVisibleQ.GetValue().AsBoolean;
			}
			set {
				if(_PenVisibleQ!=null)
					_PenVisibleQ.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		private BoundValue _PenVisibleS;
		public bool PenVisibleS
		{
			get {
				if(_PenVisibleS == null)
					return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Boolean).AsBoolean;
				else
					return _PenVisibleS.GetValue().AsBoolean;
			}
			set {
				if(_PenVisibleS!=null)
					_PenVisibleS.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		/// <summary>
		/// Entry point that must run before any event reaches the handlers. The steps run in
		/// dependency order: store the module and typed client, fetch the bound values the handlers
		/// read, create proxies, resolve children, then subscribe. User start code runs last, so
		/// everything it may touch is already wired. Nothing here is inside a try block, so a
		/// failed cast or a null child stops load with an exception and leaves later fields unset.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
			// Each cast requires the module's argument engine to be an
			// ArgumentEngineWithBoundValues, otherwise InvalidCastException; each Guid ties one
			// property to its argument.
			_PenVisibleA = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("fcb07c85-bee6-496c-9dbd-f653ef160670"));
			_PenVisibleR = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("345ceb75-0bad-4fed-a3a9-632f362d79cc"));
			_PenVisibleP = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e54c6dce-59d6-4be2-a97b-48d1c137bbe0"));
			_PenVisibleQ = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("eedad6b0-9c51-423b-8f6f-04c8286f266d"));
			_PenVisibleS = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("98fd6f4d-660f-4850-8bcf-1c1b85b806ec"));
			// Proxies must exist before the subscriptions below read their OnEvent methods.
			_OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy = new EventProxy(OnReaction1e63e83a5fe048feb12ce03678e4d101);
			_OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy = new EventProxy(OnReaction4d7379182f2f4807a02dcfa303956ab7);
			_OnOnTransformationFillBrush_Proxy = new EventProxy(OnOnTransformationFillBrush);
			_OnReaction5354132000c6479ba3e58f1a98433f81_Proxy = new EventProxy(OnReaction5354132000c6479ba3e58f1a98433f81);
			// Names must match the child names the client knows. A null result is kept silently
			// for _primitive, but for a reaction or the transformation it makes the matching +=
			// line throw.
			_primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
			Reaction1e63e83a5fe048feb12ce03678e4d101 = (Reaction)Module.Client.GetEventSourceInstance("Reaction1e63e83a5fe048feb12ce03678e4d101");
			Reaction4d7379182f2f4807a02dcfa303956ab7 = (Reaction)Module.Client.GetEventSourceInstance("Reaction4d7379182f2f4807a02dcfa303956ab7");
			Transformation_FillBrush = (Transformation)Module.Client.GetEventSourceInstance("Transformation_FillBrush");
			Reaction5354132000c6479ba3e58f1a98433f81 = (Reaction)Module.Client.GetEventSourceInstance("Reaction5354132000c6479ba3e58f1a98433f81");
			// Two reactions recolor the outline, the third resets the flags, and the
			// transformation recomputes the fill brush.
			Reaction1e63e83a5fe048feb12ce03678e4d101.ReactionStart += new EventHandler(_OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy.OnEvent);
			Reaction4d7379182f2f4807a02dcfa303956ab7.ReactionStart += new EventHandler(_OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy.OnEvent);
			Transformation_FillBrush.OnTransformation += new EventHandler(_OnOnTransformationFillBrush_Proxy.OnEvent);
			Reaction5354132000c6479ba3e58f1a98433f81.ReactionStart += new EventHandler(_OnReaction5354132000c6479ba3e58f1a98433f81_Proxy.OnEvent);
			
			//Вызов пользовательского кода
			_StartUserCode();
		}
		/// <summary>
		/// Reverses _KrugScriptLoad: user stop code runs first while children and proxies are still
		/// in place, then unsubscription, then clearing. It needs a completed load and cannot run
		/// twice, since a second call dereferences the nulled reaction fields and throws
		/// NullReferenceException.
		/// </summary>
		public void _Stop()
		{
			//Вызов пользовательского кода
			_StopUserCode();
			
			// Removal builds a new delegate from the same proxy instance, which compares equal to
			// the one added, so the subscription is actually removed.
			Reaction1e63e83a5fe048feb12ce03678e4d101.ReactionStart  -= new EventHandler(_OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy.OnEvent);
			Reaction4d7379182f2f4807a02dcfa303956ab7.ReactionStart  -= new EventHandler(_OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy.OnEvent);
			Transformation_FillBrush.OnTransformation  -= new EventHandler(_OnOnTransformationFillBrush_Proxy.OnEvent);
			Reaction5354132000c6479ba3e58f1a98433f81.ReactionStart  -= new EventHandler(_OnReaction5354132000c6479ba3e58f1a98433f81_Proxy.OnEvent);

			// Proxies are cleared only after unsubscribing, because the removal lines above read
			// their OnEvent methods and would throw on a null proxy.
			_OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy = null;
			_OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy = null;
			_OnOnTransformationFillBrush_Proxy = null;
			_OnReaction5354132000c6479ba3e58f1a98433f81_Proxy = null;
			
			// After this, the instance holds no references to the children it looked up.
			_primitive = null;
			Reaction1e63e83a5fe048feb12ce03678e4d101 = null;
			Reaction4d7379182f2f4807a02dcfa303956ab7 = null;
			Transformation_FillBrush = null;
			Reaction5354132000c6479ba3e58f1a98433f81 = null;
		}
		#region Внутренние методы
		/// <summary>
		/// Handles ReactionStart of the first reaction by setting the client's outline to red 229,
		/// green 151, blue 0, with alpha 255, which System.Drawing treats as fully opaque.
		/// </summary>
		private void OnReaction1e63e83a5fe048feb12ce03678e4d101(object sender,System.EventArgs e)
		{
			try 
			{
				Client .LineColor = System.Drawing.Color.FromArgb(255,229,151,0);
			} catch (Exception er) { 
				// Failures are logged as warnings with event id 0 and swallowed, so the raising
				// reaction never sees an exception; every handler here ends the same way.
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, er); 
			}
		}
		/// <summary>
		/// Handles the second reaction by setting the outline to opaque red 0, green 60, blue 116.
		/// </summary>
		private void OnReaction4d7379182f2f4807a02dcfa303956ab7(object sender,System.EventArgs e)
		{
			try 
			{
				Client .LineColor = System.Drawing.Color.FromArgb(255,0,60,116);
			} catch (Exception er) { 
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, er); 
			}
		}
		/// <summary>
		/// Runs on each OnTransformation of Transformation_FillBrush and replaces the client's fill
		/// brush with one computed from the current brush and the R bound value.
		/// </summary>
		private void OnOnTransformationFillBrush(object sender,System.EventArgs e)
		{
			try 
			{
				// Built afresh on every call as a discrete table of two pairs: input false with
				// output 0, and input true with output 1.
				InOutValuePairCollection vectorRatio;
				vectorRatio = new InOutValuePairCollection();
				vectorRatio.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object) { AsObject = false },new AttributeValue(AttributeValue.TypeCode.Int32) { AsInt32 = 0 }));
				vectorRatio.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Object) { AsObject = true },new AttributeValue(AttributeValue.TypeCode.Int32) { AsInt32 = 1 }));
				// Passes the BoundValue field itself rather than the PenVisibleR property, so an
				// unbound value reaches the algorithm as null instead of falling back. Client is
				// passed as well as its brush, together with a fixed Guid.
				BrushX temp = AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(Client .FillBrush, _PenVisibleR, vectorRatio, Client, new Guid("4b66a9fd-7a20-445b-b4ad-fb296b616565"));
				// Reached only if the call returns; on an exception the old brush stays in place.
				Client .FillBrush = temp;
			} catch (Exception er) { 
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, er); 
			}
		}
		/// <summary>
		/// Handles the third reaction by writing a fixed pattern: R true, and A, P, Q and S false.
		/// The writes go through the properties, so any unbound flag is skipped silently.
		/// </summary>
		private void OnReaction5354132000c6479ba3e58f1a98433f81(object sender,System.EventArgs e)
		{
			try 
			{
				// Each right side sets AsBoolean on a new Boolean AttributeValue and reads it
				// back; the setter then wraps the bool in another AttributeValue for the bound
				// value.
				PenVisibleA  = new AttributeValue(AttributeValue.TypeCode.Boolean) { AsBoolean = false}.AsBoolean;
				PenVisibleR  = new AttributeValue(AttributeValue.TypeCode.Boolean) { AsBoolean = true}.AsBoolean;
				PenVisibleP  = new AttributeValue(AttributeValue.TypeCode.Boolean) { AsBoolean = false}.AsBoolean;
				PenVisibleQ  = new AttributeValue(AttributeValue.TypeCode.Boolean) { AsBoolean = false}.AsBoolean;
				PenVisibleS  = new AttributeValue(AttributeValue.TypeCode.Boolean) { AsBoolean = false}.AsBoolean;
			} catch (Exception er) { 
				Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, er); 
			}
		}
		/// <summary>
		/// Hook called as the last step of load; an exception in it is logged as a warning, so load
		/// still returns normally with all subscriptions in place.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
				//Код старта	
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		/// <summary>
		/// Hook called first in _Stop, before unsubscription; an exception in it is logged and does
		/// not prevent the cleanup that follows.
		/// </summary>
		private void _StopUserCode()
		{
			try
			{
				//Код останова	
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		#endregion
	}
}
