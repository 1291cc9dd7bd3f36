/*
 * Drives a Rectangle primitive from three named Reaction event sources. Two of them set its line
 * colour, and the third runs the alarm acknowledgement algorithm for the client. _KrugScriptLoad
 * looks up each Reaction by name, wraps its handler in an EventProxy and subscribes it to
 * ReactionStart. _Stop removes those same proxies and clears the references. No bound values are
 * used, and each handler logs and swallows its own exceptions.
 */
using System;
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


namespace Krugb1db95ff581041bd86fb505aa63883a3
{
	/// <summary>
	/// Derives from MarshalByRefObject, so cross-domain callers use it through a proxy.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		/// <summary>
		/// Same object as module.Client, typed as the engine's Rectangle primitive; _Stop does not
		/// clear it.
		/// </summary>
		Krug.GraphicEngine.Primitives.Rectangle Client;
		ScriptModule Module;// The main object for interface connection

// <--------- Attributes declaration block ---------> //

		EventProxy _OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy;
		EventProxy _OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy;
		/// <summary>
		/// Each proxy must stay referenced until _Stop, whose removal matches on this proxy's
		/// OnEvent.
		/// </summary>
		EventProxy _OnReactiona0ca4b5e92d44c18b11792a134254fd7_Proxy;

		Krug.GraphicEngine.Primitives.Rectangle _primitive;
		/// <summary>
		/// Named Reaction sources on the client; each one's ReactionStart event runs one handler
		/// below.
		/// </summary>
		Reaction Reaction1e63e83a5fe048feb12ce03678e4d101;
		Reaction Reaction4d7379182f2f4807a02dcfa303956ab7;
		Reaction Reactiona0ca4b5e92d44c18b11792a134254fd7;
// <--------- Attributes initial block ---------> //

// <--------- Properties declaration block ---------> //

		public void _KrugScriptLoad(ScriptModule module)	{
			Module=module;
			// Throws InvalidCastException before any subscription if the client is not this
			// Rectangle type.
			Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;

// <--------- Arguments initialization block ---------> //


			_OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy=new EventProxy(new EventHandler(OnReaction1e63e83a5fe048feb12ce03678e4d101));
			_OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy=new EventProxy(new EventHandler(OnReaction4d7379182f2f4807a02dcfa303956ab7));
			_OnReactiona0ca4b5e92d44c18b11792a134254fd7_Proxy=new EventProxy(new EventHandler(OnReactiona0ca4b5e92d44c18b11792a134254fd7));

			// Each as cast yields null for a missing or mistyped name, and the subscriptions below
			// would then throw, so the three Reaction names must exist.
			_primitive = module.Client.GetEventSourceInstance("_primitive") as Krug.GraphicEngine.Primitives.Rectangle;
			Reaction1e63e83a5fe048feb12ce03678e4d101 = module.Client.GetEventSourceInstance("Reaction1e63e83a5fe048feb12ce03678e4d101") as Reaction;
			Reaction4d7379182f2f4807a02dcfa303956ab7 = module.Client.GetEventSourceInstance("Reaction4d7379182f2f4807a02dcfa303956ab7") as Reaction;
			Reactiona0ca4b5e92d44c18b11792a134254fd7 = module.Client.GetEventSourceInstance("Reactiona0ca4b5e92d44c18b11792a134254fd7") as Reaction;

			// Handlers go through their proxies, which become the delegate targets that _Stop has
			// to match.
			Reaction1e63e83a5fe048feb12ce03678e4d101.ReactionStart += new EventHandler(_OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy.OnEvent);
			Reaction4d7379182f2f4807a02dcfa303956ab7.ReactionStart += new EventHandler(_OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy.OnEvent);
			Reactiona0ca4b5e92d44c18b11792a134254fd7.ReactionStart += new EventHandler(_OnReactiona0ca4b5e92d44c18b11792a134254fd7_Proxy.OnEvent);

			_StartUserCode();
		}

		/// <summary>
		/// Reverses _KrugScriptLoad: user stop code, then unsubscription, then clearing references.
		/// It needs a prior load, since the -= lines read the Reaction fields.
		/// </summary>
		public void _Stop()	{
			_StopUserCode();

			// The new delegate equals the load-time one (same proxy, same OnEvent), so this
			// removes that subscription.
			Reaction1e63e83a5fe048feb12ce03678e4d101.ReactionStart -= new EventHandler(_OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy.OnEvent);
			Reaction4d7379182f2f4807a02dcfa303956ab7.ReactionStart -= new EventHandler(_OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy.OnEvent);
			Reactiona0ca4b5e92d44c18b11792a134254fd7.ReactionStart -= new EventHandler(_OnReactiona0ca4b5e92d44c18b11792a134254fd7_Proxy.OnEvent);

			// Cleared only after the removals above, which still read these proxies.
			_OnReaction1e63e83a5fe048feb12ce03678e4d101_Proxy = null;
			_OnReaction4d7379182f2f4807a02dcfa303956ab7_Proxy = null;
			_OnReactiona0ca4b5e92d44c18b11792a134254fd7_Proxy = null;

			_primitive = null;
			Reaction1e63e83a5fe048feb12ce03678e4d101 = null;
			Reaction4d7379182f2f4807a02dcfa303956ab7 = null;
			Reactiona0ca4b5e92d44c18b11792a134254fd7 = null;
		}


// <--------- Event handlers declaration block ---------> //

		void OnReaction1e63e83a5fe048feb12ce03678e4d101(object sender, EventArgs e)	{
			// Sets the client's line colour through a cast to Figure, to an opaque colour (alpha
			// 255). A failed cast or setter is caught and logged as a warning.
			try	{
				 ((Krug.GraphicEngine.Figure)(this.Client)).LineColor=(System.Drawing.Color.FromArgb(255,229,151,0));
			}
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		void OnReaction4d7379182f2f4807a02dcfa303956ab7(object sender, EventArgs e)	{
			// Same as the handler above with different RGB components, still at alpha 255.
			try	{
				 ((Krug.GraphicEngine.Figure)(this.Client)).LineColor=(System.Drawing.Color.FromArgb(255,0,60,116));
			}
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		void OnReactiona0ca4b5e92d44c18b11792a134254fd7(object sender, EventArgs e)	{
			try	{
				// Hands the client and a fixed Guid to
				// AlarmAcknowledgementAlgorithm.FunctionExpression; any return value is ignored.
				Krug.ObjectModel.ConditionManaging.Algorithms.AlarmAcknowledgementAlgorithm.FunctionExpression(Client,new Guid("de946019-2248-4a22-8d48-702d1ab9ae87"));
			}
			catch (Exception exception)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, exception);
			}
		}



// <--------- User attach code block ---------> //

		void _StartUserCode()	{
			
			// Runs after every ReactionStart subscription is in place; failures are only logged.
			try	{


			}
			catch (Exception e)	{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}

		/// <summary>
		/// Runs before the handlers are unsubscribed.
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
