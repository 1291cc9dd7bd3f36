/*
 * Binds a script to an RtfText client and serves two events: OnTransformation from
 * Transformation_Text and ReactionStart from a Reaction source. Load resolves an Int64 bound
 * value, builds one EventProxy per handler, resolves all three sources by name, subscribes both
 * handlers and then runs the start hook. The transformation handler rewrites the client text
 * through FunctionExpressionDiscret with the bound value. The reaction handler passes only the
 * client and a fixed Guid to AlgorithmInputField.InputField.FunctionExpressionDiscret2. _Stop
 * unsubscribes both proxies before nulling them.
 */
using System;
using System.Data.Objects;
using System.Transactions;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Logging;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms;
using SharpScript.Library;
using Krug.Tools.Binding;
using System.Diagnostics;
using Krug.Tools.Entity;
using Krug.GraphicEngine.Algorithms.Reactions;

namespace Mirivan
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        RtfText Client;
        ScriptModule Module;
        EventProxy _OnOnTransformationText_Proxy;
        EventProxy _OnReaction41426c253305438aa91405e9dde42131_Proxy;
        RtfText _primitive;
        Transformation Transformation_Text;
        Reaction Reaction41426c253305438aa91405e9dde42131;
        private BoundValue _TimeWindowWidthInUnit;
        /// <summary>
        /// The value is stored with the Int type code and read back as Int64. With nothing bound,
        /// the getter returns a fresh AttributeValue's AsInt64 and the setter has no effect.
        /// </summary>
        public Int64 TimeWindowWidthInUnit { get { return _TimeWindowWidthInUnit == null ? new AttributeValue(AttributeValue.TypeCode.Int).AsInt64 : _TimeWindowWidthInUnit.GetValue().AsInt64; } set { if (_TimeWindowWidthInUnit != null) _TimeWindowWidthInUnit.SetValue(new AttributeValue(value)); } }

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (RtfText)module.Client;
            _TimeWindowWidthInUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b2c248d5-5572-431d-a769-89e221880843"));
            _OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
            _OnReaction41426c253305438aa91405e9dde42131_Proxy = new EventProxy(OnReaction41426c253305438aa91405e9dde42131);
            _primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
            Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
            // The string must name a source the client exposes. The cast throws
            // InvalidCastException if that source is not a Reaction, and the throw happens before
            // either handler is subscribed.
            Reaction41426c253305438aa91405e9dde42131 = (Reaction)Module.Client.GetEventSourceInstance("Reaction41426c253305438aa91405e9dde42131");
            Transformation_Text.OnTransformation += _OnOnTransformationText_Proxy.OnEvent;
            Reaction41426c253305438aa91405e9dde42131.ReactionStart += _OnReaction41426c253305438aa91405e9dde42131_Proxy.OnEvent;
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            Transformation_Text.OnTransformation -= _OnOnTransformationText_Proxy.OnEvent;
            // Each event is detached through its own stored proxy, and this happens before the
            // proxies are set to null in the lines below.
            Reaction41426c253305438aa91405e9dde42131.ReactionStart -= _OnReaction41426c253305438aa91405e9dde42131_Proxy.OnEvent;
            _OnOnTransformationText_Proxy = null;
            _OnReaction41426c253305438aa91405e9dde42131_Proxy = null;
            _primitive = null;
            Transformation_Text = null;
            Reaction41426c253305438aa91405e9dde42131 = null;
        }

        private void OnOnTransformationText(object sender, EventArgs e)
        {
            try
            {
                InOutValuePairCollection inputParameters = new InOutValuePairCollection();
                // The bound value goes in as a BoundValue object, not as its Int64 value, and the
                // result replaces Client.Text only on success.
                String result = AlgorithmBasicTransformString.FunctionExpressionDiscret((String)Client.Text, _TimeWindowWidthInUnit, inputParameters, (IScriptModuleClient)Client, new Guid("4bf8f2ec-4e70-44be-978a-5f01880e6555"));
                Client.Text = result.ToString();
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

        private void OnReaction41426c253305438aa91405e9dde42131(object sender, EventArgs e)
        {
            try
            {
                // Errors from this call are logged as warnings. The handler stays subscribed, so
                // later ReactionStart events still run it.
                AlgorithmInputField.InputField.FunctionExpressionDiscret2((IScriptModuleClient)Client, new Guid("d62737c8-6cb5-4c56-9183-77751bd35fe8"));
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
        }

        /// <summary>
        /// This runs after both handlers are attached. Exceptions are logged as warnings and not
        /// rethrown.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }

        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);
            }
        }
    }
}
