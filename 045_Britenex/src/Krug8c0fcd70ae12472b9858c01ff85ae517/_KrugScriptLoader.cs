/*
 * Drives two properties of a VolumeRectangle from one bound argument, ТЗ. Loading stores the
 * module, resolves ТЗ by a fixed Guid, wraps both handlers in EventProxy objects, fetches
 * "_primitive" and two Transformation event sources by name, and subscribes to their
 * OnTransformation events before the start hook runs. On each event a handler builds a fresh table
 * of twelve value pairs and lets an algorithm compute the new IsInversion or FillBrush from the
 * current value, the bound argument and that table. Stopping runs the stop hook, detaches both
 * handlers and clears the references.
 */
using System;

using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools;

using Binding = Krug.Tools.Binding;
using Krug.Tools.Scripting.Arguments;
using Krug.GraphicEngine.ConroledScripting;
using Krug.GraphicEngine.Algorithms;
using Krug.Tools.Colors;

namespace Krug8c0fcd70ae12472b9858c01ff85ae517
{
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
		private VolumeRectangle Client;
        
		private ScriptModule Module;
        /// <summary>
        /// Kept in fields so _Stop can detach through the same proxy instances; a delegate on a new
        /// proxy would not match the subscribed one.
        /// </summary>
        private EventProxy _OnOnTransformationIsInversion_Proxy;
		private EventProxy _OnOnTransformationFillBrush_Proxy;



		private VolumeRectangle _primitive;
private Transformation Transformation_IsInversion;
private Transformation Transformation_FillBrush;

		private Binding.BoundValue _ТЗ;
		/// <summary>
		/// Both handlers pass the _ТЗ field itself, so the algorithms receive the BoundValue, or
		/// null if it was not resolved, rather than this double.
		/// </summary>
		public double ТЗ { get { return _ТЗ == null ? new AttributeValue(AttributeValue.TypeCode.Double).AsDouble : _ТЗ.GetValue().AsDouble ; } set { if (_ТЗ != null) _ТЗ.SetValue(new AttributeValue(value)); } }






		
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (VolumeRectangle)module.Client;
			
			

			// The as cast needs an ArgumentEngineWithBoundValues; any other engine gives null,
			// this call throws NullReferenceException, and nothing gets subscribed.
			_ТЗ = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid(0x43ecb52f, 0x3eff, 0x48ce, 0xae, 0x35, 0xe0, 0x45, 0xae, 0xe0, 0x64, 0x26));
_OnOnTransformationIsInversion_Proxy = new EventProxy(OnOnTransformationIsInversion);
_OnOnTransformationFillBrush_Proxy = new EventProxy(OnOnTransformationFillBrush);




_primitive = (VolumeRectangle)Module.Client.GetEventSourceInstance("_primitive");
Transformation_IsInversion = (Transformation)Module.Client.GetEventSourceInstance("Transformation_IsInversion");
Transformation_FillBrush = (Transformation)Module.Client.GetEventSourceInstance("Transformation_FillBrush");

// If either lookup returned null, the cast keeps null and this += throws, so the start hook is not
// reached.
Transformation_IsInversion.OnTransformation += _OnOnTransformationIsInversion_Proxy.OnEvent;
Transformation_FillBrush.OnTransformation += _OnOnTransformationFillBrush_Proxy.OnEvent;


			_StartUserCode();
		}
		
		public void _Stop()
		{
			// The stop hook runs while both handlers are still attached and can still fire.
			_StopUserCode();

// Detaching must come before nulling the proxy fields, because these -= expressions read them; the
// reverse order would throw.
Transformation_IsInversion.OnTransformation -= _OnOnTransformationIsInversion_Proxy.OnEvent;
Transformation_FillBrush.OnTransformation -= _OnOnTransformationFillBrush_Proxy.OnEvent;

_OnOnTransformationIsInversion_Proxy = null;
_OnOnTransformationFillBrush_Proxy = null;


_primitive = null;
Transformation_IsInversion = null;
Transformation_FillBrush = null;

		}
		

#region Методы, реагирующие на события в Модели Взаимодействия


/// <summary>
/// Rebuilds its pair table on every event, so no table state carries over between calls.
/// </summary>
private void OnOnTransformationIsInversion(object sender, EventArgs e)
{
    try
    {

      {
        // Each pair maps an Int16 in value to a UInt32 out value one lower, from 1→0 up to 12→11;
        // for example, in 5 is paired with out 4. How the pairs are matched is left to the
        // algorithm.
        InOutValuePairCollection _собираемые_пары_ = new InOutValuePairCollection();
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (1) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (0) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (2) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (1) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (3) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (2) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (4) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (3) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (5) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (4) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (6) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (5) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (7) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (6) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (8) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (7) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (9) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (8) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (10) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (9) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (11) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (10) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (12) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (11) }));
		
		// The current IsInversion goes in as the first argument and the returned value is assigned
		// back; the Guid is passed through unchanged.
		Client.IsInversion = AlgorithmBasicTransformBool.FunctionExpression(Client.IsInversion, _ТЗ, _собираемые_пары_, Client, new Guid(0x8c57c7e2, 0x8a01, 0x4fd8, 0xb9, 0xeb, 0x0d, 0x34, 0x83, 0x34, 0xd2, 0x9a));
      }
}
    catch(Exception ex) 
    {
        // A failure while building the table or inside the algorithm skips the assignment above
        // and is logged as a warning, not rethrown to the transformation.
        Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 
                            0, ex);
    }            
}
/// <summary>
/// Builds the same twelve pairs as the IsInversion handler, but as a separate collection, so
/// editing one table leaves the other as it is.
/// </summary>
private void OnOnTransformationFillBrush(object sender, EventArgs e)
{
    try
    {

      {
        InOutValuePairCollection _собираемые_пары_ = new InOutValuePairCollection();
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (1) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (0) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (2) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (1) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (3) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (2) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (4) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (3) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (5) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (4) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (6) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (5) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (7) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (6) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (8) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (7) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (9) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (8) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (10) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (9) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (11) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (10) }));
		_собираемые_пары_.Add(new InOutValuePair(new AttributeValue(AttributeValue.TypeCode.Int16) { AsObject = (12) }, new AttributeValue(AttributeValue.TypeCode.UInt32) { AsInt32 = (11) }));
		
		// FunctionExpressionDiscret receives the current FillBrush, the bound value, the table,
		// the rectangle and its own Guid, and the brush it returns replaces FillBrush.
		Client.FillBrush = AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(Client.FillBrush, _ТЗ, _собираемые_пары_, Client, new Guid(0x0a77dc04, 0x6d67, 0x420d, 0xab, 0xc3, 0xda, 0xb5, 0x79, 0x18, 0x85, 0xc6));
      }
}
    catch(Exception ex) 
    {
        Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 
                            0, ex);
    }            
}
#endregion

        

#region Специальные пользовательские методы

		private void _StartUserCode()
		{
			// Exceptions in the try are logged as warnings with event id 0 and swallowed, so
			// _KrugScriptLoad returns normally with both handlers attached.
			try
            {
				
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,
                                     0, exc);
            }
		}
		
		private void _StopUserCode()
		{
			// A failure here is logged and swallowed, so _Stop still goes on to detach both
			// handlers and clear the references.
			try
            {
				
            }
            catch (Exception exc)
            {
                Log.System.TraceData(System.Diagnostics.TraceEventType.Warning,
                                     0, exc);
            }
		}
#endregion		
		
	}
}
