/*
 * Keeps a derived attribute in step with its inputs: on every change notification it writes the
 * product of kU and Value into AbsValue. _KrugScriptLoad caches the module and client, resolves
 * all three bound values by fixed argument ids, and advises this object on each one whose argument
 * is a start-script argument and whose value exists. _Stop reverses those subscriptions with the
 * same tests, after the user stop hook. No alarm events or object browser are involved here.
 */
namespace Krug9ff29b5d2ee34d3baf9a7986b63bb84c
{
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;

    public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback,
        IStandartScript
    {
        // Поля
        private ScriptDescriptor Client;
        /// <summary>
        /// Stored at load so that _Stop can query the same ArgumentEngine.
        /// </summary>
        private ScriptModule Module;

        /// <summary>
        /// Input factor for the product; null when the engine has no bound value for its id.
        /// </summary>
        private BoundValue _Value = null;
        /// <summary>
        /// The only written value; its setter is the one used in OnAttributeChanged.
        /// </summary>
        private BoundValue _AbsValue = null;
        /// <summary>
        /// The other factor of the product; read-only through kU.
        /// </summary>
        private BoundValue _kU = null; 

        // Свойства

        public Single Value
        {
            get
            {
                // When the input is unbound, the getter returns the value of a new AFloat
                // AttributeValue instead.
                if (_Value is null) return new AttributeValue(AttributeValue.TypeCode.AFloat).AsSingle;
                else return _Value.GetValue().AsSingle;
            }
        }

        public Single AbsValue
        {
            get
            {
                if (_AbsValue is null) return new AttributeValue(AttributeValue.TypeCode.AFloat).AsSingle;
                else
                    return _AbsValue.GetValue().AsSingle;
            }
            set
            {
                // With AbsValue unbound, the computed product is discarded without error.
                if (!(_AbsValue is null)) _AbsValue.SetValue(new AttributeValue(value));
            }
        }

        public Single kU
        {
            get
            {
                // Same fallback as Value, so a missing factor still yields a number for the
                // product.
                if (_kU is null) return new AttributeValue(AttributeValue.TypeCode.AFloat).AsSingle;
                else return _kU.GetValue().AsSingle;
            }
        }

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor) module.Client;

            _Value =
                ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(
                    new Guid("b715b04d-21bb-4212-9394-c4cea9224c78"));

            _AbsValue =
                ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(
                    new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae"));

            _kU =
                ((ArgumentEngineWithBoundValues) Module.ArgumentEngine).GetBoundValue(
                    new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d"));

            // & evaluates both operands, so GetArgument is called for every id even when its bound
            // value is null.
            if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript &
                !(_Value is null)) _Value.Advise(this);

            // AbsValue is advised under the same rule as the inputs, even though this script
            // writes it itself.
            if (
                Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript &
                !(_AbsValue is null)) _AbsValue.Advise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript &
                !(_kU is null)) _kU.Advise(this);

            // Runs after all subscriptions are in place.
            _StartUserCode();
        }

        public void _Stop()
        {
            // The user stop hook runs before any subscription is removed.
            _StopUserCode();

            // Same tests as at load, so each Unadvise pairs with a matching Advise while
            // IsStartScript is unchanged.
            if (Module.ArgumentEngine.GetArgument(new Guid("b715b04d-21bb-4212-9394-c4cea9224c78")).IsStartScript &
                !(_Value is null)) _Value.Unadvise(this);

            if (
                Module.ArgumentEngine.GetArgument(new Guid("8632e134-c37b-45c5-b2fc-349ddc54f5ae")).IsStartScript &
                !(_AbsValue is null)) _AbsValue.Unadvise(this);

            if (Module.ArgumentEngine.GetArgument(new Guid("d350de04-39ac-43b3-8de3-5ee73b1af64d")).IsStartScript &
                !(_kU is null)) _kU.Unadvise(this);
        }


        private void _StartUserCode()
        {
            try
            {
//User Code Started

            }
            catch (Exception error)
            {
                // Exceptions from user start code are logged as warnings and not rethrown.
                Log.System.TraceData(TraceEventType.Warning, 0, error);
            }
        } // StartUserCode


        private void _StopUserCode()
        {
            try
            {
//User Code Finished

            }
            catch (Exception error)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, error);
            }
        } // StopUserCode

        /// <summary>
        /// The sender is not checked, so any advised change recomputes the whole product; for
        /// example, with kU 2.5 and Value 4, AbsValue is set to 10.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
 //User Code Started
               AbsValue = kU * Value;
 //User Code Finished
            }
            catch (Exception error)

            {
                // A failed read or write is logged as a warning; AbsValue then keeps its previous
                // value.
                Log.System.TraceData(TraceEventType.Warning, 0, error);
            }
        } // OnAttributeChanged
    } // class _KrugScriptLoader
}
