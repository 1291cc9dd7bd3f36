/*
 * Updates an RtfText primitive's text, text colour and visibility whenever one of three named
 * Transformation event sources fires. _KrugScriptLoad must run first. It resolves the Acked and
 * Active bound values by Guid, looks up the transformations by name, wraps each handler in an
 * EventProxy and subscribes it. Text and colour come from the engine's discrete transform
 * algorithms, fed with the Active binding, while visibility is chosen from Active and Acked. _Stop
 * unsubscribes the same proxies and clears the references, and each handler logs and swallows its
 * own exceptions.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.ConsoleLogging;
using Krug.Tools.Formula;
using Krug.Tools.Persistance.XmlNotation;
using Krug.Tools.Extensions;
using Krug.ObjectModel;
using Krug.ObjectModel.Asks;
using Krug.ObjectModel.Trends.Core;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.ArgumentBuilders;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Primitives;
using Krug.Tools.Logging;
using Krug.Tools.Configurations;
using Krug.Tools.Binding;
using Krug.Tools.WinForms.UserControlLib;
using Krug.Tools.WinForms.UserControlLib.Configurator;


namespace Krug774da73195a447029f7b5735d5c2a32b
{
	/// <summary>
	/// Derives from MarshalByRefObject, so a caller in another application domain reaches this
	/// instance through a proxy.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Same object as module.Client, typed as RtfText for direct access to Text and TextColor;
		/// _Stop does not clear it.
		/// </summary>
		RtfText Client;
		ScriptModule Module;// The main object for interface connection

// <--------- Attributes declaration block ---------> //

		EventProxy _OnOnTransformationText_Proxy;
		EventProxy _OnOnTransformationTextColor_Proxy;
		/// <summary>
		/// Each proxy must survive until _Stop, where removal only works with a delegate to this
		/// same proxy's OnEvent.
		/// </summary>
		EventProxy _OnOnTransformationVisibility_Proxy;

		RtfText _primitive;
		/// <summary>
		/// Named event sources on the client whose OnTransformation events run the handlers below.
		/// </summary>
		Transformation Transformation_Text;
		Transformation Transformation_TextColor;
		Transformation Transformation_Visibility;
// <--------- Attributes initial block ---------> //
		BoundValue _Acked;
		/// <summary>
		/// Null when the Guid lookup finds no binding, in which case the properties fall back
		/// instead of throwing.
		/// </summary>
		BoundValue _Active;

// <--------- Properties declaration block ---------> //
		public bool Acked	{ 
			// Unbound: returns AsBoolean of a new Boolean AttributeValue. Bound: calls GetValue on
			// every read, so the value is current.
			get	{
					if (_Acked == null)
						return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
					else
						return _Acked.GetValue().AsBoolean;}
						// Writes are dropped when unbound.
						set	{ 
					if (_Acked != null)
						_Acked.SetValue(new AttributeValue(value));	}
		}

		public bool Active	{ 
			// Same unbound fallback and live read as Acked.
			get	{
					if (_Active == null)
						return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
					else
						return _Active.GetValue().AsBoolean;}
						set	{ 
					if (_Active != null)
						_Active.SetValue(new AttributeValue(value));	}
		}


		/// <summary>
		/// Bound values are resolved before the subscriptions, so handlers that fire during wiring
		/// read bound data; user start code runs after all wiring.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)	{
			Module=module;
			// Throws InvalidCastException before any subscription if the client is not an RtfText.
			Client = (RtfText)module.Client;

// <--------- Arguments initialization block ---------> //

			_Acked=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b6cc7a93-82e4-4b08-9af2-ac6d9e306813"));
			_Active=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7980818a-041a-4a84-b69f-33d46368ba5f"));

			_OnOnTransformationText_Proxy=new EventProxy(new EventHandler(OnOnTransformationText));
			_OnOnTransformationTextColor_Proxy=new EventProxy(new EventHandler(OnOnTransformationTextColor));
			_OnOnTransformationVisibility_Proxy=new EventProxy(new EventHandler(OnOnTransformationVisibility));

			// The as casts give null for a missing or differently typed name, and the += lines
			// below would then throw, so the three transformation names must exist.
			_primitive = module.Client.GetEventSourceInstance("_primitive") as RtfText;
			Transformation_Text = module.Client.GetEventSourceInstance("Transformation_Text") as Transformation;
			Transformation_TextColor = module.Client.GetEventSourceInstance("Transformation_TextColor") as Transformation;
			Transformation_Visibility = module.Client.GetEventSourceInstance("Transformation_Visibility") as Transformation;

			// Subscribing through the proxies makes each proxy the target that _Stop's removal
			// must match.
			Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
			Transformation_TextColor.OnTransformation += new EventHandler(_OnOnTransformationTextColor_Proxy.OnEvent);
			Transformation_Visibility.OnTransformation += new EventHandler(_OnOnTransformationVisibility_Proxy.OnEvent);

			_StartUserCode();
		}

		/// <summary>
		/// Undoes _KrugScriptLoad in reverse: user stop code, unsubscription, then clearing
		/// references. It needs a completed load, since the -= lines use the transformation fields.
		/// </summary>
		public void _Stop()	{
			_StopUserCode();

			// A new delegate with the same proxy target and OnEvent method compares equal, so this
			// removes the load-time subscription.
			Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
			Transformation_TextColor.OnTransformation -= new EventHandler(_OnOnTransformationTextColor_Proxy.OnEvent);
			Transformation_Visibility.OnTransformation -= new EventHandler(_OnOnTransformationVisibility_Proxy.OnEvent);

			// Cleared only after unsubscribing, because the removals above read these proxies.
			_OnOnTransformationText_Proxy = null;
			_OnOnTransformationTextColor_Proxy = null;
			_OnOnTransformationVisibility_Proxy = null;

			_primitive = null;
			Transformation_Text = null;
			Transformation_TextColor = null;
			Transformation_Visibility = null;
		}


// <--------- Event handlers declaration block ---------> //

		void OnOnTransformationText(object sender, EventArgs e)	{
			// The catch keeps transform failures from reaching the Transformation that raised the
			// event.
			try	{
				Krug.GraphicEngine.Algorithms.InOutValuePairCollection visibilityParams = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();

				// Each pair maps an input object value to an Int32 output: false to 0, true to 1.
				visibilityParams.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object) {AsObject = false}, new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32){AsInt32 = 0}));
				visibilityParams.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object) {AsObject = true}, new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32){AsInt32 = 1}));

				// Feeds the current Text, the Active binding, the pairs, the client and a fixed
				// Guid to the string transform; a non-string result becomes null through as.
				string r = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,this._Active,visibilityParams,Client,new Guid("df705666-f5d9-4853-a112-78fefeba0c15")) as string;

				Client.Text = r.ToString();
			}
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		/// <summary>
		/// Same scheme as the text handler, with AlgorithmBasicTransformColor returning a Color and
		/// its own Guid.
		/// </summary>
		void OnOnTransformationTextColor(object sender, EventArgs e)	{
			try	{
				Krug.GraphicEngine.Algorithms.InOutValuePairCollection visibilityParams = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();

				visibilityParams.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object) {AsObject = false}, new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32){AsInt32 = 0}));
				visibilityParams.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object) {AsObject = true}, new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32){AsInt32 = 1}));

				System.Drawing.Color r = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformColor.FunctionExpressionDiscret(Client.TextColor,this._Active,visibilityParams,Client,new Guid("6e2750d3-41bb-429c-a456-42be262fa9c3"));

				Client.TextColor =r;
			}
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		/// <summary>
		/// Only Active true with Acked false sets Visible to 12; every other combination sets 15.
		/// Example: Active=false, Acked=false gives 15.
		/// </summary>
		void OnOnTransformationVisibility(object sender, EventArgs e)	{
			try	{
				if (this.Active == true) {
					if (this.Acked == false) {
						((Krug.GraphicEngine.Primitive)(this.Client)).Visible =  12;

					}else {
						((Krug.GraphicEngine.Primitive)(this.Client)).Visible =  15;
					}
					}else {
						((Krug.GraphicEngine.Primitive)(this.Client)).Visible =  15;
					
					};
			}
			catch (Exception exception)
			{
				// Logged as a warning with event id 0 through Log.System.
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}



// <--------- User attach code block ---------> //

		void _StartUserCode()	{
			
			// Runs last in _KrugScriptLoad; its failures are only logged and do not undo the
			// wiring.
			try	{


			}
			catch (Exception e)	{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		/// <summary>
		/// Runs first in _Stop, while the transformations are still subscribed.
		/// </summary>
		void _StopUserCode()	{
			try	{
				
			}
			catch (Exception e)	{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
	}
}
