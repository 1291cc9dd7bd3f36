/*
 * Drives an RtfText client from two event sources: its text transformation rewrites the text, and
 * a reaction's start calls the input field function on the client. Loading stores the module and
 * client, fetches one bound double by id, creates one EventProxy per handler, looks up both
 * sources by name and subscribes the proxies. Stopping runs the stop hook, then removes both
 * subscriptions through the same proxies before nulling every reference. Each handler catches its
 * own exceptions and logs them as warnings, so one handler failing does not affect the other.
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

namespace Krug0ed2d5f3d28c407b837e1d40d7a0de1c
{
    public sealed class _KrugScriptLoader: MarshalByRefObject, IStandartScript
    {
        RtfText Client;
        ScriptModule Module;

        EventProxy _OnOnTransformationText_Proxy;
		EventProxy _OnReaction4620e11357804f7187b32e7491aca58a_Proxy;

		RtfText _primitive;

		Krug.GraphicEngine.Transformation Transformation_Text;
		Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction4620e11357804f7187b32e7491aca58a;

		Krug.Tools.Binding.BoundValue _TimeWindowWidthInSeconds;
		/// <summary>
		/// With no binding, the getter returns the Double of a fresh Double-typed AttributeValue
		/// and the setter is ignored.
		/// </summary>
		public double TimeWindowWidthInSeconds
		{
			get { return ( _TimeWindowWidthInSeconds == null ) ? new AttributeValue(AttributeValue.TypeCode.Double).AsDouble : _TimeWindowWidthInSeconds.GetValue().AsDouble; }
			set { if ( _TimeWindowWidthInSeconds != null ) _TimeWindowWidthInSeconds.SetValue(new AttributeValue(value)); }
		}

        #region Инициализация скрипта

        public void _KrugScriptLoad(ScriptModule module)
        {
                Module = module;
                Client = (RtfText)module.Client;

				// The cast throws InvalidCastException if the argument engine lacks bound-value
				// support, which aborts the load before any subscription is made.
				_TimeWindowWidthInSeconds = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("69de6e50-f4e2-454d-ab68-5c8cfdf568c7"));
				

				_OnOnTransformationText_Proxy = new EventProxy(OnOnTransformationText);
				_OnReaction4620e11357804f7187b32e7491aca58a_Proxy = new EventProxy(OnReaction4620e11357804f7187b32e7491aca58a);

				_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");

				Transformation_Text = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
				Reaction4620e11357804f7187b32e7491aca58a = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction4620e11357804f7187b32e7491aca58a");

				Transformation_Text.OnTransformation += new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
				// A null from either lookup makes its subscription line throw, and nothing in this
				// method catches it, so the load fails.
				Reaction4620e11357804f7187b32e7491aca58a.ReactionStart += new EventHandler(_OnReaction4620e11357804f7187b32e7491aca58a_Proxy.OnEvent);

                _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();

			// Each removal matches because the new delegate wraps the same proxy instance that was
			// added, so both removals must come before the proxies are nulled below.
			Transformation_Text.OnTransformation -= new EventHandler(_OnOnTransformationText_Proxy.OnEvent);
			Reaction4620e11357804f7187b32e7491aca58a.ReactionStart -= new EventHandler(_OnReaction4620e11357804f7187b32e7491aca58a_Proxy.OnEvent);


			_OnOnTransformationText_Proxy = null;
			_OnReaction4620e11357804f7187b32e7491aca58a_Proxy = null;

			_primitive = null;

			Transformation_Text = null;
			Reaction4620e11357804f7187b32e7491aca58a = null;
        }

        #endregion

		// работа с текстом поля
private void OnOnTransformationText(object sender, EventArgs e)
        {
            try
            {
InOutValuePairCollection FunctionParams = new InOutValuePairCollection();
// Receives the bound value object itself rather than the TimeWindowWidthInSeconds property's
// number.
string Text_OutputValue=AlgorithmBasicTransformString.FunctionExpressionDiscret(
Client.Text,
_TimeWindowWidthInSeconds,
FunctionParams,
Client,
new Guid("42f813b0-8ab9-442e-854e-46296d1b9bea")
);
// If the function returns null, ToString throws; the catch logs it and the text stays unchanged.
Client.Text = Text_OutputValue.ToString();
            }
            catch(Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning, ex);
            }
        }
		/// <summary>
		/// Runs on every ReactionStart; the call returns nothing stored here, so any effect happens
		/// inside the input field function on the client.
		/// </summary>
		private void OnReaction4620e11357804f7187b32e7491aca58a(object sender, EventArgs e)
        {
            try
            {
AlgorithmInputField.InputField.FunctionExpressionDiscret2(
Client,
new Guid("83ca2b7d-730d-4ffb-9606-6accf831fe1d")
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
