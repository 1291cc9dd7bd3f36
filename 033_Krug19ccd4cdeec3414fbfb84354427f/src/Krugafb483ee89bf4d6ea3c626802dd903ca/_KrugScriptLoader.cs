/*
 * Scripts a Trend primitive: it binds twelve arguments by GUID, rescales the first visible pen's
 * data on each data-update transformation, and handles two reactions. The first reaction raises
 * IsLightPenSet and places a panel near the mouse through X, Y and Visible, and the second lowers
 * the flag. _KrugScriptLoad wires the three handlers through EventProxy objects and then calls
 * _StartUserCode, which caches Client.Pens and seeds lastCoef. The update handler depends on both
 * of these fields. The TRACE define keeps the System.Diagnostics.Trace.WriteLine call in the
 * update handler compiled in. _Stop runs the stop hook, removes all three subscriptions and clears
 * the references.
 */
#define TRACE

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;
using System.Data;
using System.Resources;

using Krug;
using Krug.Tools;
using Krug.Tools.Stl;
using Krug.Tools.Stl.Graph;
using Krug.Tools.Address;
using Krug.Tools.Logging;
using Krug.Tools.Logging.Event;
using Krug.Tools.Serialization;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Library;
using Krug.Tools.Binding;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;

using Krug.UI.CShell.Presentation;
using Krug.ObjectModel.LocalizedException;
using Krug.ObjectModel;
using Krug.ObjectModel.HistoricalService;
using Krug.ObjectModel.Ports;
using Krug.ObjectModel.Trends;
using Krug.SCADA.Core;

using Krug.ObjectModel.Calculate.ExpressionCalculate;
using Krug.ObjectModel.DataModel;
using Krug.ObjectModel.HistoricalService.DataAccess;

using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Binding;
using Krug.GraphicEngine.CompoundPrimitives;
using Krug.GraphicEngine.Manager;
using Krug.GraphicEngine.Primitives;
using Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend;
					
namespace Krugafb483ee89bf4d6ea3c626802dd903ca
{
    public sealed partial class _KrugScriptLoader :
        MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// The module's client cast to Trend; its Pens, Width, Y, Mnemoscheme and FullName are read
        /// by the handlers below.
        /// </summary>
        private Trend Client;
        private ScriptModule Module;

        #region Events proxy

        private EventProxy _OnOnTransformationUpdateData_Proxy;
        /// <summary>
        /// One proxy per reaction; each must still be set when _Stop removes the matching delegate.
        /// </summary>
        private EventProxy _OnReaction8cf684137ebe45b4aa73d35c879f3b55_Proxy;
        private EventProxy _OnReactionf68057c265ff4c3f9762acb26ed1616c_Proxy;

        #endregion

        #region Primitives instances

        private Trend _primitive;

        #endregion

        #region Event providers

        private Transformation Transformation_UpdateData;

        /// <summary>
        /// Two Reaction sources looked up by name; the first drives OnReaction8cf68…, the second
        /// OnReactionf6805….
        /// </summary>
        private Reaction Reaction8cf684137ebe45b4aa73d35c879f3b55;

        private Reaction Reactionf68057c265ff4c3f9762acb26ed1616c;

        #endregion

        #region Arguments access
        /// <summary>
        /// Written by both reaction handlers; with no binding, reads return the default of a
        /// Boolean AttributeValue and writes are ignored.
        /// </summary>
        public bool IsLightPenSet
        {
            get
            {
                if (_IsLightPenSet == null)
                    return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
                else
                    return _IsLightPenSet.GetValue().AsBoolean;
            }
            set
            {
                if (_IsLightPenSet != null)
                    _IsLightPenSet.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _IsLightPenSet;
        /// <summary>
        /// kU and kI are multiplied into the scale factor used by the update handler, and
        /// _StartUserCode uses the same product to seed lastCoef.
        /// </summary>
        public float kU
        {
            get
            {
                if (_kU == null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _kU.GetValue().AsSingle;
            }
            set
            {
                if (_kU != null)
                    _kU.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _kU;
        public float kI
        {
            get
            {
                if (_kI == null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _kI.GetValue().AsSingle;
            }
            set
            {
                if (_kI != null)
                    _kI.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _kI;
        /// <summary>
        /// Width of the panel placed by the first reaction; it is compared against the space left
        /// to the right of the mouse.
        /// </summary>
        public float Width
        {
            get
            {
                if (_Width == null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _Width.GetValue().AsSingle;
            }
            set
            {
                if (_Width != null)
                    _Width.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _Width;
        /// <summary>
        /// X and Y are outputs set by the first reaction to position the panel.
        /// </summary>
        public float X
        {
            get
            {
                if (_X == null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _X.GetValue().AsSingle;
            }
            set
            {
                if (_X != null)
                    _X.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _X;
        public float Y
        {
            get
            {
                if (_Y == null)
                    return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
                else
                    return _Y.GetValue().AsSingle;
            }
            set
            {
                if (_Y != null)
                    _Y.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _Y;
        /// <summary>
        /// Set to 15 by the first reaction; it is only written in this code.
        /// </summary>
        public Int32 Visible
        {
            get
            {
                if (_Visible == null)
                    return new AttributeValue(AttributeValue.TypeCode.Int32).AsInt32;
                else
                    return _Visible.GetValue().AsInt32;
            }
            set
            {
                if (_Visible != null)
                    _Visible.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _Visible;
        /// <summary>
        /// Data through Data4 are bound Object arguments exposed as properties; the handlers here
        /// do not read them.
        /// </summary>
        public Object Data
        {
            get
            {
                if (_Data == null)
                    return new AttributeValue(AttributeValue.TypeCode.Object).AsObject;
                else
                    return _Data.GetValue().AsObject;
            }
            set
            {
                if (_Data != null)
                    _Data.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _Data;
        public Object Data1
        {
            get
            {
                if (_Data1 == null)
                    return new AttributeValue(AttributeValue.TypeCode.Object).AsObject;
                else
                    return _Data1.GetValue().AsObject;
            }
            set
            {
                if (_Data1 != null)
                    _Data1.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _Data1;
        public Object Data2
        {
            get
            {
                if (_Data2 == null)
                    return new AttributeValue(AttributeValue.TypeCode.Object).AsObject;
                else
                    return _Data2.GetValue().AsObject;
            }
            set
            {
                if (_Data2 != null)
                    _Data2.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _Data2;
        public Object Data3
        {
            get
            {
                if (_Data3 == null)
                    return new AttributeValue(AttributeValue.TypeCode.Object).AsObject;
                else
                    return _Data3.GetValue().AsObject;
            }
            set
            {
                if (_Data3 != null)
                    _Data3.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _Data3;
        public Object Data4
        {
            get
            {
                if (_Data4 == null)
                    return new AttributeValue(AttributeValue.TypeCode.Object).AsObject;
                else
                    return _Data4.GetValue().AsObject;
            }
            set
            {
                if (_Data4 != null)
                    _Data4.SetValue(new AttributeValue(value));
            }
        }
        private BoundValue _Data4;
        /// <summary>
        /// Scales every point in a pen's data in place: each value becomes value * factor / del,
        /// keeping its timestamp and quality. For example, with factor 50 and del 1000, a point of
        /// 200 becomes 10.
        /// </summary>
        private void DataTransforms(Object Data, double value, double del)
        {
            // Data must be an IList<AttributeValue>; otherwise the cast throws, and a null Data
            // fails at source.Count, both caught by the update handler.
            IList<AttributeValue> source = ((IList<AttributeValue>)Data);
            Int32 i;
            for (i = 0; i < source.Count; i++)
            {
                AttributeValue val = source[i];
                val.SetValue(((val.AsDouble * value) / del), val.LastChangingTime, val.Quality);
                // Stores the modified element back into its slot; if AttributeValue is a value
                // type, the SetValue on the local copy alone would not reach the list.
                source[i] = val;
            }
        }
        #endregion

        #region KRUG Script members

        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (Trend)module.Client;

            // Every argument is looked up through the engine cast to
            // ArgumentEngineWithBoundValues; with another engine type the first cast throws and
            // the load stops before any subscription.
            _IsLightPenSet = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c141f925-81a6-4fb8-b73f-608436877cdd"));
            _kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d9719c1c-871b-469a-99e5-96e92b1dd128"));
            _kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("3031bcd1-3d16-4e49-a49f-b2e8b22d8dc9"));
            _Width = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("eadebc89-7318-493e-b233-b3b6bd61816e"));
            _X = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("fe678289-8ff0-49c4-b318-dbef337833e3"));
            _Y = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("f2e205b6-61ff-4025-a6be-278fc5388fc1"));
            _Visible = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("f57bab74-3200-4e7a-9108-b3b70064eda7"));
            _Data = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c0c9dc27-1f16-40ec-9189-95a52c7bf57a"));
            _Data1 = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("fd2dc7e3-d739-4db5-a9c1-56a76306e93d"));
            _Data2 = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("2d0d9426-894c-4054-a1cf-1b6720802504"));
            _Data3 = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c4669ada-3422-465b-82fb-f34e64ee9d47"));
            _Data4 = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("f372421c-ab74-4f08-acfc-216af65336d5"));

            _OnOnTransformationUpdateData_Proxy = new EventProxy(this.OnOnTransformationUpdateData);
            _OnReaction8cf684137ebe45b4aa73d35c879f3b55_Proxy = new EventProxy(this.OnReaction8cf684137ebe45b4aa73d35c879f3b55);
            _OnReactionf68057c265ff4c3f9762acb26ed1616c_Proxy = new EventProxy(this.OnReactionf68057c265ff4c3f9762acb26ed1616c);

            _primitive = (Trend)Module.Client.GetEventSourceInstance("_primitive");

            Transformation_UpdateData = (Transformation)Module.Client.GetEventSourceInstance("Transformation_UpdateData");

            Reaction8cf684137ebe45b4aa73d35c879f3b55 = (Reaction)Module.Client.GetEventSourceInstance("Reaction8cf684137ebe45b4aa73d35c879f3b55");

            Reactionf68057c265ff4c3f9762acb26ed1616c = (Reaction)Module.Client.GetEventSourceInstance("Reactionf68057c265ff4c3f9762acb26ed1616c");

            // The three subscriptions go through the proxies created above, so these must be set
            // first.
            Transformation_UpdateData.OnTransformation += new EventHandler(_OnOnTransformationUpdateData_Proxy.OnEvent);
            Reaction8cf684137ebe45b4aa73d35c879f3b55.ReactionStart += new EventHandler(_OnReaction8cf684137ebe45b4aa73d35c879f3b55_Proxy.OnEvent);
            Reactionf68057c265ff4c3f9762acb26ed1616c.ReactionStart += new EventHandler(_OnReactionf68057c265ff4c3f9762acb26ed1616c_Proxy.OnEvent);

            // Runs after the subscriptions; this is where pens and lastCoef receive their values.
            _StartUserCode();
        }

        /// <summary>
        /// Stops user code, removes all three subscriptions while the proxies are still set, then
        /// clears the proxies and source references.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();

            Transformation_UpdateData.OnTransformation -= new EventHandler(_OnOnTransformationUpdateData_Proxy.OnEvent);
            Reaction8cf684137ebe45b4aa73d35c879f3b55.ReactionStart -= new EventHandler(_OnReaction8cf684137ebe45b4aa73d35c879f3b55_Proxy.OnEvent);
            Reactionf68057c265ff4c3f9762acb26ed1616c.ReactionStart -= new EventHandler(_OnReactionf68057c265ff4c3f9762acb26ed1616c_Proxy.OnEvent);

            _OnOnTransformationUpdateData_Proxy = null;
            _OnReaction8cf684137ebe45b4aa73d35c879f3b55_Proxy = null;
            _OnReactionf68057c265ff4c3f9762acb26ed1616c_Proxy = null;

            _primitive = null;

            Transformation_UpdateData = null;

            Reaction8cf684137ebe45b4aa73d35c879f3b55 = null;

            Reactionf68057c265ff4c3f9762acb26ed1616c = null;
        }

        #endregion

        #region User code

        /// <summary>
        /// Cached from Client.Pens in _StartUserCode; the update handler enumerates it.
        /// </summary>
        private IList<TrendPenProperties> pens;
		/// <summary>
		/// The kU*kI product last seen; a change clears the visible pen's cache before its data is
		/// rescaled.
		/// </summary>
		private double lastCoef;
		
        private void OnOnTransformationUpdateData(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    double Barcoef;
                    TrendPenProperties pen;
                    // Both factors are floats, so the product is computed in float and then
                    // widened. lastCoef is seeded the same way, so an unchanged pair compares
                    // equal.
                    Barcoef = kU * kI;
                    using (IEnumerator<TrendPenProperties> enumerator = pens.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            pen = enumerator.Current;
                            // Only the first pen whose PenVisible is true is processed; the break
                            // below ends the loop after it.
                            if ((pen.PenVisible == true))
                            {
                                // For example, if kU goes from 10 to 20 with kI = 5, Barcoef
                                // becomes 100 and differs from 50, so lastCoef is updated and the
                                // pen's cache is cleared.
                                if ((Barcoef != lastCoef))
                                {
                                    lastCoef = Barcoef;
                                    pen.ClearCache();
                                }
                                double del;
                                del = 1000;
                                // Pens whose name contains "+" are scaled by the product alone;
                                // all others are also divided by 1000.
                                if (pen.Name.Contains("+"))
                                    del = 1;
                                DataTransforms(pen.Data, Barcoef, del);
                                break;
                            }
                        }
                    }
                }
                catch (System.Exception exc)
                {
                    // Inner failures are written to the trace listeners as "<time> - <client full
                    // name>::<message>" rather than to the system log.
                    System.Diagnostics.Trace.WriteLine((DateTime.Now + (" - " + (String.Format("{0}::{1}", Client.FullName, exc.Message)))));
                }
            }
            catch (System.Exception exc)
            {
                // Reached only if the inner catch itself throws, for example when Client.FullName
                // cannot be read.
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }

        /// <summary>
        /// The first reaction marks the light pen as set and places the panel next to the pointer
        /// on the trend.
        /// </summary>
        private void OnReaction8cf684137ebe45b4aa73d35c879f3b55(object sender, EventArgs e)
        {
            try
            {
                // The flag is written only when it is not already set, which avoids a redundant
                // write to the bound value.
                if ((IsLightPenSet == false))
                    IsLightPenSet = true;
                System.Drawing.Point mouse;
                System.Windows.Forms.Control view;
                System.Drawing.Point relmouse;
                // MousePosition is in screen coordinates; PointToClient converts it to the
                // coordinates of the host control that displays the mnemoscheme.
                mouse = System.Windows.Forms.Control.MousePosition;
                // The host must be a HostOnControl; otherwise the cast throws and the catch logs
                // it.
                view = ((HostOnControl)Client.Mnemoscheme.Host).Control;
                relmouse = view.PointToClient(mouse);
                // If the space right of the pointer, Client.Width minus the pointer X, exceeds
                // Width, the panel starts at the pointer. For example, with Client.Width 400,
                // Width 120 and pointer X 100, the gap is 300, so X is 100.
                if ((((((float)(Client.Width)) - relmouse.X) > Width) == true))
                {
                    X = ((float)(relmouse.X));
                }
                else
                {
                    // Otherwise the panel is shifted left by its overhang. With pointer X 350, the
                    // gap is 50, so X = 350 - (120 - 50) = 280, and 280 + 120 ends at 400.
                    X = ((float)((relmouse.X - (Width - (((float)(Client.Width)) - relmouse.X)))));
                }
                // Places the panel a quarter of Client.Y below Client.Y, truncated to int: with
                // Client.Y = 200, Y becomes 250.
                Y = (Client.Y + ((int)(Client.Y / 4f)));
                Visible = ((int)(15));
            }
            catch (System.Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }

        /// <summary>
        /// The second reaction clears the light-pen flag, writing only when it is currently set.
        /// </summary>
        private void OnReactionf68057c265ff4c3f9762acb26ed1616c(object sender, EventArgs e)
        {
            try
            {
                if ((IsLightPenSet == true))
                    IsLightPenSet = false;
            }
            catch (System.Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
            }
        }

        /// <summary>
        /// Caches the trend's pens and seeds lastCoef with the current coefficient, so the first
        /// update does not clear a pen cache unless kU or kI has changed since load.
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
				pens = Client.Pens;
				lastCoef = kI * kU;
			}
			catch (System.Exception exc)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
        }

		private void _StopUserCode()
		{
			try
			{
			}
			catch (System.Exception exc)
			{
				Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc);
			}
		}


        #endregion
    }
}
