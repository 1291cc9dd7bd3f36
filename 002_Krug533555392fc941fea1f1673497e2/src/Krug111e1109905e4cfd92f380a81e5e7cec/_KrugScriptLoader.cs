/*
 * Updates an RtfText primitive's text, text colour and visibility whenever one of three named
 * Transformation event sources fires. _KrugScriptLoad must run first. It resolves three boolean
 * bound values by Guid from the module's argument engine, looks up the transformations by name on
 * the client, wraps each handler in an EventProxy and subscribes it. Text and colour come from the
 * engine's discrete transform algorithms, fed with the Value binding, while visibility is chosen
 * directly from Active, Acked and Value. _Stop unsubscribes the same proxies and clears the
 * references, and each handler logs and swallows its own exceptions.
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


namespace Krug111e1109905e4cfd92f380a81e5e7cec
{
	/// <summary>
	/// Derives from MarshalByRefObject, so a caller in another application domain works through a
	/// proxy to this instance rather than a copy.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Same object as module.Client, typed as RtfText so the handlers can read and write Text
		/// and TextColor without casting; _Stop does not clear it.
		/// </summary>
		RtfText Client;
		ScriptModule Module;// The main object for interface connection

// <--------- Attributes declaration block ---------> //

		EventProxy _OnOnTransformationText_Proxy;
		EventProxy _OnOnTransformationTextColor_Proxy;
		/// <summary>
		/// These proxies must live until _Stop, because removal there builds a delegate to the same
		/// proxy's OnEvent, and only a delegate with an equal target and method is removed.
		/// </summary>
		EventProxy _OnOnTransformationVisibility_Proxy;

		RtfText _primitive;
		/// <summary>
		/// Event sources found by name on the client; their OnTransformation events drive the three
		/// handlers below.
		/// </summary>
		Transformation Transformation_Text;
		Transformation Transformation_TextColor;
		Transformation Transformation_Visibility;
// <--------- Attributes initial block ---------> //
		BoundValue _Value;
		/// <summary>
		/// Resolved by Guid in _KrugScriptLoad; null means unbound, which the properties treat as a
		/// default read and a dropped write.
		/// </summary>
		BoundValue _Acked;
		BoundValue _Active;

// <--------- Properties declaration block ---------> //
		public bool Value	{ 
			// When unbound, returns AsBoolean of a freshly built Boolean AttributeValue instead of
			// throwing; otherwise each read calls GetValue, so a handler sees the value at the
			// moment it runs.
			get	{
					if (_Value == null)
						return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
					else
						return _Value.GetValue().AsBoolean;}
						// The value is wrapped in a new AttributeValue; when unbound the write is
						// silently ignored.
						set	{ 
					if (_Value != null)
						_Value.SetValue(new AttributeValue(value));	}
		}

		public bool Acked	{ 
			// Same unbound fallback and live read as Value.
			get	{
					if (_Acked == null)
						return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
					else
						return _Acked.GetValue().AsBoolean;}
						set	{ 
					if (_Acked != null)
						_Acked.SetValue(new AttributeValue(value));	}
		}

		public bool Active	{ 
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
		/// Order matters: bound values are resolved before any handler is subscribed, so a
		/// transformation raised during wiring already reads bound data, and user start code runs
		/// only after every subscription is in place.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)	{
			Module=module;
			// Direct cast: throws InvalidCastException before anything is subscribed if the
			// module's client is not an RtfText.
			Client = (RtfText)module.Client;

// <--------- Arguments initialization block ---------> //

			_Value=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("90306f67-0621-47ae-b829-64844315115e"));
			// Module.ArgumentEngine must be an ArgumentEngineWithBoundValues or this cast throws;
			// each Guid selects one bound argument.
			_Acked=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("a446a61f-6040-4d5c-a014-6f4b8016619e"));
			_Active=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("a29d2c43-0322-4dd4-9361-774961a23a33"));

			_OnOnTransformationText_Proxy=new EventProxy(new EventHandler(OnOnTransformationText));
			_OnOnTransformationTextColor_Proxy=new EventProxy(new EventHandler(OnOnTransformationTextColor));
			_OnOnTransformationVisibility_Proxy=new EventProxy(new EventHandler(OnOnTransformationVisibility));

			// The as casts yield null for a missing name or a different type, and the
			// subscriptions below would then throw, so each Transformation name must exist on the
			// client.
			_primitive = module.Client.GetEventSourceInstance("_primitive") as RtfText;
			Transformation_Text = module.Client.GetEventSourceInstance("Transformation_Text") as Transformation;
			Transformation_TextColor = module.Client.GetEventSourceInstance("Transformation_TextColor") as Transformation;
			Transformation_Visibility = module.Client.GetEventSourceInstance("Transformation_Visibility") as Transformation;

			// Handlers are attached through their proxies, which makes each proxy the delegate
			// target that _Stop has to match.
			Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
			Transformation_TextColor.OnTransformation += new EventHandler(_OnOnTransformationTextColor_Proxy.OnEvent);
			Transformation_Visibility.OnTransformation += new EventHandler(_OnOnTransformationVisibility_Proxy.OnEvent);

			_StartUserCode();
		}

		/// <summary>
		/// Reverses _KrugScriptLoad: user stop code first, then unsubscription, then clearing
		/// references. It needs a completed load, since the -= lines dereference the transformation
		/// fields.
		/// </summary>
		public void _Stop()	{
			_StopUserCode();

			// Each new delegate equals the one added at load time (same proxy, same OnEvent
			// method), so this removes exactly that subscription.
			Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
			Transformation_TextColor.OnTransformation -= new EventHandler(_OnOnTransformationTextColor_Proxy.OnEvent);
			Transformation_Visibility.OnTransformation -= new EventHandler(_OnOnTransformationVisibility_Proxy.OnEvent);

			// Proxies are cleared only after unsubscribing; clearing them earlier would make the
			// removals above dereference null.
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
			// The catch keeps a failing transform from propagating back into the Transformation
			// that raised the event.
			try	{
				Krug.GraphicEngine.Algorithms.InOutValuePairCollection visibilityParams = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();

				// Each pair maps an input object value to an Int32 output: true to 0, false to 1.
				visibilityParams.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object) {AsObject = true}, new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32){AsInt32 = 0}));
				visibilityParams.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object) {AsObject = false}, new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32){AsInt32 = 1}));

				// Passes the current Text, the Value binding, the pairs, the client and a fixed
				// Guid; the as cast turns a non-string result into null.
				string r = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,this._Value,visibilityParams,Client,new Guid("df705666-f5d9-4853-a112-78fefeba0c15")) as string;

				Client.Text = r.ToString();
			}
			catch (Exception exception)
			{
				// Logged as a warning with event id 0 through Log.System.
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		/// <summary>
		/// Same scheme as the text handler, but AlgorithmBasicTransformColor returns a Color
		/// directly and uses its own Guid.
		/// </summary>
		void OnOnTransformationTextColor(object sender, EventArgs e)	{
			try	{
				Krug.GraphicEngine.Algorithms.InOutValuePairCollection visibilityParams = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();

				visibilityParams.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object) {AsObject = true}, new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32){AsInt32 = 0}));
				visibilityParams.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object) {AsObject = false}, new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32){AsInt32 = 1}));

				System.Drawing.Color r = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformColor.FunctionExpressionDiscret(Client.TextColor,this._Value,visibilityParams,Client,new Guid("6e2750d3-41bb-429c-a456-42be262fa9c3"));

				Client.TextColor =r;
			}
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		/// <summary>
		/// Visible is set from the live flags. With Active true and Acked false, Value false gives
		/// 12 and Value true gives 15. Every other Active/Acked combination gives 15. Example:
		/// Active=true, Acked=false, Value=false sets 12.
		/// </summary>
		void OnOnTransformationVisibility(object sender, EventArgs e)	{


			bool returnResult = true;
			try	{
				if (this.Active == true && this.Acked == false) {
					if (this.Value == false) {
						((Krug.GraphicEngine.Primitive)(this.Client)).Visible =  12;

					}else {
						// returnResult is true, so this test matches whenever Value is true.
						if(this.Value == returnResult)
									((Krug.GraphicEngine.Primitive)(this.Client)).Visible =  15;

					}
					}else {
						((Krug.GraphicEngine.Primitive)(this.Client)).Visible =  15;
					
					};
			}
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}



// <--------- User attach code block ---------> //

		void _StartUserCode()	{
			
			// Called last in _KrugScriptLoad; a failure here is only logged and leaves the
			// completed wiring in place.
			try	{


			}
			catch (Exception e)	{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		/// <summary>
		/// Called first in _Stop, while the transformations are still subscribed and referenced.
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
