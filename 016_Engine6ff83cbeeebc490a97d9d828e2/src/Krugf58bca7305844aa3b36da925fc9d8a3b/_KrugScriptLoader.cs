/*
 * Keeps an RTF text primitive's text in step with a bound string argument and sends an
 * alarm-service event after input. On each transformation event, the current text and the bound
 * value go to AlgorithmBasicTransformString, and the result replaces Client.Text. On each reaction
 * start, an input field algorithm runs on the primitive. MySendEvent then sends an Info event for
 * the object-model node held by browser, which _StartUserCode creates at load. _Stop removes both
 * subscriptions through the same proxies before clearing the references.
 */
namespace Krugf58bca7305844aa3b36da925fc9d8a3b
{
	using System;
	using System.Diagnostics;
	using System.Drawing.Drawing2D;
	using System.Reflection;
	using Krug.GraphicEngine;
	using Krug.GraphicEngine.Algorithms;
	using Krug.GraphicEngine.Algorithms.Filters;
	using Krug.GraphicEngine.Algorithms.Reactions;
	using Krug.GraphicEngine.Private;
	using Krug.GraphicEngine.Primitives;
	using Krug.Mnemoscheme;
	using Krug.ObjectModel;
	using Krug.ObjectModel.AlarmServiceInterfaces;
	using Krug.ObjectModel.Binding;
	using Krug.ObjectModel.Trees;
	using Krug.SCADA.Core.Desktops;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using Krug.Tools.Scripting;
	using Krug.Tools.Scripting.EventsBasedScripting;
	using RtfText = Krug.GraphicEngine.Primitives.RtfText;
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		#region Автоматически созданные переменые
		private RtfText Client;
		private ScriptModule Module;
		private EventProxy _OnOnTransformationText_Proxy;
		private EventProxy _OnReactionf2451244adc64b7a9e58105f7120008e_Proxy;
		private RtfText _primitive;
		private Transformation Transformation_Text;
		private Reaction Reactionf2451244adc64b7a9e58105f7120008e;
		#endregion
		#region Переменные UserCode
		/// <summary>
		/// Bound string argument looked up by GUID at load. It is null when unbound, in which case
		/// Name falls back and ignores writes.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _Name;
		/// <summary>
		/// Created once in _StartUserCode. If creation fails, it stays null, and the first
		/// dereference in MySendEvent throws, which that method's own catch traces.
		/// </summary>
		private Krug.ObjectModel.ObjectModelBrowser browser;
		#endregion
		#region Переменные UserCode
		public string Name
		{
			get
			{
				// When unbound, the getter returns the string conversion of a fresh String-typed
				// AttributeValue.
				if( _Name ==null)
							return (new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String)).AsString;
				return _Name.GetValue().AsString;
			}
			set
			{
				if( _Name != null )
							_Name.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		private void MySendEvent()
		{
			try
			{
				Krug.ObjectModel.Trees.ObjectTreeNode n;
				n = browser.Node;
				// Folder nodes are skipped, so only a non-folder node produces an event.
				if( !(n.IsFolder) )
				{
					String tagName;
					tagName = n.FullName;
					// The primitive is the source, the node's full name is the tag name, and the
					// message is a format string built from a character array, with its single {0}
					// placeholder filled by the current Name.
					Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client,tagName,Krug.ObjectModel.AlarmServiceInterfaces.EventPriority.Info,500,String.Format(new String(new Char[] {'И', 'з', 'м', 'е', 'н', 'е', 'н', 'о', ' ', 'п', 'о', 'л', 'ь', 'з', 'о', 'в', 'а', 'т', 'е', 'л', 'ь', 'с', 'к', 'о', 'е', ' ', 'и', 'м', 'я', ' ', 'п', 'р', 'и', 'б', 'о', 'р', 'а', ' ', 'у', 'ч', 'ё', 'т', 'а', '.', ' ', 'Н', 'о', 'в', 'о', 'е', ' ', 'и', 'м', 'я', ' ', '-', ' ', '{', '0', '}'}),Name));
				}
			}
			catch( System.Exception _Ex )
			{
				// Unlike the other handlers, failures here go to Trace with a timestamp, the
				// client's full name and the exception message, and are not rethrown, so the
				// calling reaction handler's catch never sees them.
				Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, _Ex.Message));
			}
		}
		#endregion
		
		#region Автоматически созданные функции
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (RtfText)module.Client;
			_Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("ecf145f8d4c541bba7192e14f4d39859"));
			_OnOnTransformationText_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationText);
			_OnReactionf2451244adc64b7a9e58105f7120008e_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnReactionf2451244adc64b7a9e58105f7120008e);
			_primitive = (RtfText)Module.Client.GetEventSourceInstance("_primitive");
			Transformation_Text = (Transformation)Module.Client.GetEventSourceInstance("Transformation_Text");
			Reactionf2451244adc64b7a9e58105f7120008e = (Reaction)Module.Client.GetEventSourceInstance("Reactionf2451244adc64b7a9e58105f7120008e");
			// Both handlers are subscribed before _StartUserCode creates browser.
			Transformation_Text.OnTransformation  += _OnOnTransformationText_Proxy.OnEvent;
			Reactionf2451244adc64b7a9e58105f7120008e.ReactionStart  += _OnReactionf2451244adc64b7a9e58105f7120008e_Proxy.OnEvent;
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			// The removals use the proxies kept in fields, so they must come before those fields
			// are cleared.
			Transformation_Text.OnTransformation  -= _OnOnTransformationText_Proxy.OnEvent;;
			Reactionf2451244adc64b7a9e58105f7120008e.ReactionStart  -= _OnReactionf2451244adc64b7a9e58105f7120008e_Proxy.OnEvent;;
			_OnOnTransformationText_Proxy = null;
			_OnReactionf2451244adc64b7a9e58105f7120008e_Proxy = null;
			_primitive = null;
			Transformation_Text = null;
			Reactionf2451244adc64b7a9e58105f7120008e = null;
		}
		private void OnOnTransformationText(Object sender, EventArgs e)
		{
			try
			{
				InOutValuePairCollection inOutValuePairs;
				inOutValuePairs = new InOutValuePairCollection();
				String result;
				// The BoundValue itself is passed, not the Name property, along with an empty
				// in/out pair collection.
				result = AlgorithmBasicTransformString.FunctionExpressionDiscret(Client.Text,_Name,inOutValuePairs,Client,new Guid("c9853114748648cc8c74ced594db7194"));
				// The primitive's text is overwritten with the returned string.
				Client.Text = result.ToString();
			}
			catch( System.Exception _Ex )
			{
				Log.System.TraceData(TraceEventType.Warning,0,_Ex);
			}
		}
		private void OnReactionf2451244adc64b7a9e58105f7120008e(Object sender, EventArgs e)
		{
			try
			{
				// The input field algorithm runs first. MySendEvent runs only if that call returns
				// without throwing, since an exception jumps straight to the catch below.
				AlgorithmInputField.InputField.FunctionExpressionDiscret2(Client,new Guid("6908579cc57e4ff088ca437c3bccb28e"));
				MySendEvent();
			}
			catch( System.Exception _Ex )
			{
				Log.System.TraceData(TraceEventType.Warning,0,_Ex);
			}
		}
		#endregion
		
		#region Функции UserCode
		private void _StartUserCode()
		{
			try
			{
				browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0,e);
			}
		}
		/// <summary>
		/// Empty stop hook wrapped in warning logging.
		/// </summary>
		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0,e);
			}
		}
		#endregion
	}
}
