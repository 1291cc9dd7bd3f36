/*
 * Holds eight bound arguments (name, measure unit, description, four limits and kI) and offers
 * SetLimits to derive the four limits from a nominal value and two percentages. _KrugScriptLoad
 * stores the module and client descriptor, resolves every bound value by GUID and subscribes to
 * those whose arguments are start-script. It then runs the user start code, which calls SetName.
 * _Stop runs the user stop code before removing the subscriptions. OnAttributeChanged only catches
 * and logs exceptions, so the limits change only through SetLimits calls or direct property
 * writes.
 */
using System;

using Krug.Tools;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.ProjectProperties;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;

using Krug.ObjectModel.Trees;
using Krug.ObjectModel.EntryPoints;
using Krug.ObjectModel.ProjectManaging;
using Krug.Tools.Logging;


using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ClientServer.EventFramework;
using ArgumentType = Krug.ObjectModel.Report.Common.DataAccessTypes.ArgumentType;
namespace Krugc064f9ba74734189a35b3965e46f7464
{
    public sealed partial class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        #region Сurrent script object storage area

        /// <summary>
        /// Both are kept from load. _Stop reads Module again to test IsStartScript for each
        /// argument, so load must have run before stop.
        /// </summary>
        ScriptDescriptor Client;
        ScriptModule Module;

        #region Bound arguments
        /// <summary>
        /// Every bound property here follows one rule: the getter falls back to a fresh
        /// AttributeValue of its type code when unbound, and the setter silently drops writes in
        /// that case.
        /// </summary>
        BoundValue _Name;
        public string Name
        {
            get
            {
                if (_Name == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                else return _Name.GetValue().AsString;
            }
            set
            {
                if (_Name != null)
                    _Name.SetValue(new AttributeValue(value));
            }
        }
        BoundValue _MeasureUnit;
        public string MeasureUnit
        {
            get
            {
                if (_MeasureUnit == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                else return _MeasureUnit.GetValue().AsString;
            }
            set
            {
                if (_MeasureUnit != null)
                    _MeasureUnit.SetValue(new AttributeValue(value));
            }
        }
        BoundValue _Description;
        public string Description
        {
            get
            {
                if (_Description == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                else return _Description.GetValue().AsString;
            }
            set
            {
                if (_Description != null)
                    _Description.SetValue(new AttributeValue(value));
            }
        }
        /// <summary>
        /// Highest of the four limits written by SetLimits: coef times the nominal raised by
        /// alarm_percent.
        /// </summary>
        BoundValue _HiHi;
        public float HiHi
        {
            get
            {
                if (_HiHi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else return _HiHi.GetValue().AsSingle;
            }
            set
            {
                if (_HiHi != null)
                    _HiHi.SetValue(new AttributeValue(value));
            }
        }
        BoundValue _Hi;
        public float Hi
        {
            get
            {
                if (_Hi == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else return _Hi.GetValue().AsSingle;
            }
            set
            {
                if (_Hi != null)
                    _Hi.SetValue(new AttributeValue(value));
            }
        }
        BoundValue _Low;
        public float Low
        {
            get
            {
                if (_Low == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else return _Low.GetValue().AsSingle;
            }
            set
            {
                if (_Low != null)
                    _Low.SetValue(new AttributeValue(value));
            }
        }
        BoundValue _LowLow;
        public float LowLow
        {
            get
            {
                if (_LowLow == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else return _LowLow.GetValue().AsSingle;
            }
            set
            {
                if (_LowLow != null)
                    _LowLow.SetValue(new AttributeValue(value));
            }
        }
        /// <summary>
        /// Bound like the others. SetLimits does not read it and takes its multiplier as the coef
        /// parameter instead.
        /// </summary>
        BoundValue _kI;
        public float kI
        {
            get
            {
                if (_kI == null) return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else return _kI.GetValue().AsSingle;
            }
            set
            {
                if (_kI != null)
                    _kI.SetValue(new AttributeValue(value));
            }
        }

        #endregion

#region Function ChangeOnPercent

        /// <summary>
        /// Moves value by percent of itself, down when substract is true and up otherwise. For
        /// value 200 and percent 5 this gives 200 - 5*200/100 = 190, or 210. The shift follows the
        /// sign of value, so value -200 with substract gives -190, the larger number. Percent 0
        /// returns value unchanged.
        /// </summary>
        public float ChangeOnPercent(float value, float percent, bool substract)
        {
            if (substract)
                return value - percent * value / 100;
            else
                return value + percent * value / 100;
        }

        #endregion Function ChangeOnPercent
        #region Function SetLimits

        /// <summary>
        /// Writes the four limits, each scaled by coef after the percent shift. For nominal 100,
        /// warning 5, alarm 10 and coef 1 this gives HiHi 110, Hi 105, Low 95 and LowLow 90; coef 2
        /// doubles all four. Each write goes through a setter, so a limit whose bound value is null
        /// is skipped while the rest are still written.
        /// </summary>
        public void SetLimits(float nominal_value , float warning_percent ,float alarm_percent, float coef)
        {
            // The outer limits use alarm_percent and the inner ones warning_percent. With warning
            // below alarm, a positive nominal and a positive coef, the result runs HiHi ≥ Hi ≥ Low
            // ≥ LowLow.
            HiHi = coef * ChangeOnPercent(nominal_value, alarm_percent, false);
            Hi = coef * ChangeOnPercent(nominal_value, warning_percent, false);
            Low = coef * ChangeOnPercent(nominal_value, warning_percent, true);
            LowLow = coef * ChangeOnPercent(nominal_value, alarm_percent, true);
        }
        #endregion Function SetLimits
        #region Load/Unload/Free

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;

            // All eight bound values are resolved before any subscription is made.
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7"));
            _MeasureUnit = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8"));
            _Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90"));
            _HiHi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12"));
            _Hi = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737"));
            _Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326"));
            _LowLow = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8"));
            _kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc"));
            // Only arguments flagged IsStartScript that are actually bound are subscribed; _Stop
            // applies the same test to release exactly these.
            if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null) _Name.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null) _MeasureUnit.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null) _Description.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null) _HiHi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null) _Hi.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null) _Low.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null) _LowLow.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null) _kI.Advise(this);
            // User start code runs last, after the subscriptions exist.
            _StartUserCode();
        }

        public void _Stop()
        {
            // Reverse of load: user stop code first, then unsubscribing.
            _StopUserCode();

            if (Module.ArgumentEngine.GetArgument(new Guid("206a3f55-f462-4a67-b989-3acbc504b1d7")).IsStartScript && _Name != null) _Name.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("5067dbd1-e995-4ec8-8f8e-1c23417e9cc8")).IsStartScript && _MeasureUnit != null) _MeasureUnit.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("2a773935-eb9e-46f6-9c76-9d7191cf8b90")).IsStartScript && _Description != null) _Description.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("e098f128-1945-4a95-8ce2-c22cda52af12")).IsStartScript && _HiHi != null) _HiHi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("4a4fd019-33bb-4521-a22f-2f80567c7737")).IsStartScript && _Hi != null) _Hi.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("b1747d42-c9d4-45f9-b3d9-d39e7dd24326")).IsStartScript && _Low != null) _Low.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("bcb7a7ce-a999-42c2-8263-42d74fe41cf8")).IsStartScript && _LowLow != null) _LowLow.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("20a11ca3-a769-4eb3-b924-1d2425b586bc")).IsStartScript && _kI != null) _kI.Unadvise(this);
        }

        #endregion

        #region User code

        private void _StartUserCode()
        {
	try
	{
	    // SetName runs once per load. An exception from it is logged as a warning and does not
	    // stop the load.
	    SetName();
	}
	catch (Exception e)
	{
		Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,e);
	}
        }
        private void _StopUserCode()
        {
	try
	{
	}
	catch (Exception e)
	{
		Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0,e);
	}
        }

        #endregion

        #region IValueChangedCallback interface implemetation
        /// <summary>
        /// Notifications from subscribed arguments arrive here, but nothing is recalculated on a
        /// change.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
            }
            catch (Exception e)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }
        #endregion IValueChangedCallback interface implemetation
        #endregion Сurrent script object storage area

        #region Сustom code area


        #endregion Сustom code area


    }

}
