/*
 * Runs as the script of a Rectangle primitive and calls an input-field routine whenever a named
 * reaction starts. _KrugScriptLoad stores the module and client, resolves the LowerBound bound
 * value by GUID, looks up "_primitive" and the reaction by name, subscribes a proxied handler to
 * ReactionStart, and then runs the start hook. _Stop runs the stop hook, unsubscribes and clears
 * those references. The handler passes only the client and a fixed GUID, so it does not read
 * LowerBound; the public property exposes that value to callers of this class.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Binding;
using Krug.Tools;

using Krug.GraphicEngine;
using Krug.GraphicEngine.Core;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Style;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Validation;

namespace Krug61f39d9a81674d0bb18f67b65c121c12
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
#region User Variables Definition
        Krug.GraphicEngine.Primitives.Rectangle Client;
        ScriptModule Module;
#endregion

#region Registered Events Proxy Definition
        private EventProxy _OnReaction76f4ba2948b046c39fc6f5b70d80bcc3_Proxy;
#endregion

#region Primitives Definition
        private Krug.GraphicEngine.Primitives.Rectangle _primitive;
#endregion

#region Events Definition
        private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction76f4ba2948b046c39fc6f5b70d80bcc3;
#endregion

#region External Variables Definition
        /// <summary>
        /// While this handle is null, the getter returns the default of a new Real AttributeValue
        /// and the setter discards the write.
        /// </summary>
        private BoundValue _LowerBound;
        public double LowerBound
        {
            get { return (_LowerBound == null) ? new AttributeValue(AttributeValue.TypeCode.Real).AsDouble : _LowerBound.GetValue().AsDouble; }
            set { if (_LowerBound != null) _LowerBound.SetValue(new AttributeValue(value)); }
        }
#endregion

#region Script Loader
        /// <summary>
        /// The proxy is created before it is subscribed, and _StartUserCode runs only after the
        /// subscription is in place. The cast to ArgumentEngineWithBoundValues throws
        /// InvalidCastException if the module's engine is another type.
        /// </summary>
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (Krug.GraphicEngine.Primitives.Rectangle)module.Client;
            _LowerBound = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("46f0215f-4ae5-4d85-9a02-c556273d7bb8"));
            _OnReaction76f4ba2948b046c39fc6f5b70d80bcc3_Proxy = new EventProxy(OnReaction76f4ba2948b046c39fc6f5b70d80bcc3);
            _primitive = (Krug.GraphicEngine.Primitives.Rectangle)Module.Client.GetEventSourceInstance("_primitive");
            Reaction76f4ba2948b046c39fc6f5b70d80bcc3 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction76f4ba2948b046c39fc6f5b70d80bcc3");
            Reaction76f4ba2948b046c39fc6f5b70d80bcc3.ReactionStart += new EventHandler(_OnReaction76f4ba2948b046c39fc6f5b70d80bcc3_Proxy.OnEvent);
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // Removal builds a new delegate over the same proxy instance. Delegate equality
            // compares target and method, so this removes the delegate added at load, which is why
            // the proxy is nulled only after this line.
            Reaction76f4ba2948b046c39fc6f5b70d80bcc3.ReactionStart -= new EventHandler(_OnReaction76f4ba2948b046c39fc6f5b70d80bcc3_Proxy.OnEvent);
            _OnReaction76f4ba2948b046c39fc6f5b70d80bcc3_Proxy = null;
            _primitive = null;
            Reaction76f4ba2948b046c39fc6f5b70d80bcc3 = null;
        }
#endregion

#region Events Handlers Definition
        private void OnReaction76f4ba2948b046c39fc6f5b70d80bcc3(object sender, EventArgs e)
        {
			try
			{
			    // If this call throws, the catch logs a warning, so the exception does not reach
			    // the code that raised ReactionStart.
			    Krug.GraphicEngine.Algorithms.AlgorithmInputField.InputField.FunctionExpressionDiscret2((Krug.Tools.Scripting.IScriptModuleClient)Client, new Guid("1ee808e8-3a88-4ccb-936b-e451eb607252"));
			}
			catch(Exception ex)
			{
				Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, 0, ex);
			}
        }
#endregion

#region User Code Definition
        /// <summary>
        /// The try block is empty. Any exception would be logged at Warning level with id 0.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
            }
            catch(Exception e) 
		    {
			    Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
		    }
        }

        /// <summary>
        /// Runs first in _Stop, while the reaction is still subscribed, and handles exceptions the
        /// same way as the start hook.
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch(Exception e) 
		    {
			    Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
		    }
        }
#endregion
    }
}
