/*
 * Runs the input field function on a Rectangle client each time a reaction starts. Loading stores
 * the module and client, fetches one bound double by id, wraps the handler in an EventProxy, looks
 * up the reaction source by name and subscribes the proxy to ReactionStart. Stopping runs the stop
 * hook, removes the subscription through the same proxy and nulls the references. The handler logs
 * any exception as a warning.
 */
using System;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.EventsBasedScripting;
using System.Diagnostics;
using Krug.Tools.Logging;
using Krug.Tools.Units;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms;

namespace Krugdfc94614d36f480f90664ff143aac224
{
    public sealed class _KrugScriptLoader: MarshalByRefObject, IStandartScript
    {
        Rectangle Client;
        ScriptModule Module;

		EventProxy _OnReaction76f4ba2948b046c39fc6f5b70d80bcc3_Proxy;

		Rectangle _primitive;

		Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction76f4ba2948b046c39fc6f5b70d80bcc3;

		Krug.Tools.Binding.BoundValue _UpperBound;
		/// <summary>
		/// With no binding, the getter returns the Double of a fresh Double-typed AttributeValue
		/// and the setter does nothing.
		/// </summary>
		public double UpperBound
		{
			get { return ( _UpperBound == null ) ? new AttributeValue(AttributeValue.TypeCode.Double).AsDouble : _UpperBound.GetValue().AsDouble; }
			set { if ( _UpperBound != null ) _UpperBound.SetValue(new AttributeValue(value)); }
		}

        #region Инициализация скрипта

        public void _KrugScriptLoad(ScriptModule module)
        {
                Module = module;
                Client = (Rectangle)module.Client;

				// The cast throws InvalidCastException if the argument engine lacks bound-value
				// support, which aborts the load before subscribing.
				_UpperBound = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("46f0215f-4ae5-4d85-9a02-c556273d7bb8"));


				_OnReaction76f4ba2948b046c39fc6f5b70d80bcc3_Proxy = new EventProxy(OnReaction76f4ba2948b046c39fc6f5b70d80bcc3);

				_primitive = (Rectangle)Module.Client.GetEventSourceInstance("_primitive");

				Reaction76f4ba2948b046c39fc6f5b70d80bcc3 = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction76f4ba2948b046c39fc6f5b70d80bcc3");


				// A null from the lookup makes this line throw, and with no catch in this method
				// the load fails.
				Reaction76f4ba2948b046c39fc6f5b70d80bcc3.ReactionStart += new EventHandler(_OnReaction76f4ba2948b046c39fc6f5b70d80bcc3_Proxy.OnEvent);

                _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();

			// Removal matches because the new delegate wraps the same proxy instance that was
			// added, so it must precede nulling the proxy.
			Reaction76f4ba2948b046c39fc6f5b70d80bcc3.ReactionStart -= new EventHandler(_OnReaction76f4ba2948b046c39fc6f5b70d80bcc3_Proxy.OnEvent);


			_OnReaction76f4ba2948b046c39fc6f5b70d80bcc3_Proxy = null;

			_primitive = null;

			Reaction76f4ba2948b046c39fc6f5b70d80bcc3 = null;
        }

        #endregion

		/// <summary>
		/// Called on each ReactionStart; the call returns nothing that is kept here, so its effect
		/// lies inside the input field function on the client.
		/// </summary>
		private void OnReaction76f4ba2948b046c39fc6f5b70d80bcc3(object sender, EventArgs e)
        {
            try
            {
AlgorithmInputField.InputField.FunctionExpressionDiscret2(
Client,
new Guid("1ee808e8-3a88-4ccb-936b-e451eb607252")
);
            }
            catch(Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, ex);
            }
        }

        #region Пользовательские методы (стартовые и закрывающие)

        void _StartUserCode()
        {
            try
            {
                
            }
            catch (Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, e);
            }
        }

        void _StopUserCode()
        {
            try
            {
                
            }
            catch (Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, e);
            }
        }

        #endregion
    }
}
