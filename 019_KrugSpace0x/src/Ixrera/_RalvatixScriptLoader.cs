/*
 * Reports a change of any of four bound arguments (a name, a float value and two flags) as an
 * alarm-service event, but only while both flags read true. _KrugScriptLoad fetches the bound
 * values by fixed GUIDs and subscribes this object to those flagged IsStartScript; the user start
 * and stop hooks are empty. OnAttributeChanged checks Active and Acked, then calls MySendEvent.
 * MySendEvent walks two owner levels up from the script descriptor and, unless the upper node is a
 * folder, sends event code 8 with the name and value as arguments. _Stop drops the same
 * subscriptions.
 */
namespace Ixrera
{
    using System;
    using System.Diagnostics;
    using System.Messaging;
    using System.Security.Cryptography.X509Certificates;
    using SystemTrace = System.Diagnostics.Trace;
    using Krug.ObjectModel.AlarmServiceInterfaces;
    using Krug.ObjectModel.NodeTypes;
    using Krug.ObjectModel.Reports;
    using Krug.ObjectModel.Trees;
    using Krug.Tools;
    using Krug.Tools.Binding;
    using Krug.Tools.Data;
    using Krug.Tools.Filtering;
    using Krug.Tools.Geometry;
    using Krug.Tools.Logging;
    using Krug.Tools.Scripting;
    using Krug.Tools.Scripting.Arguments;
    using Krug.Tools.Scripting.References;
    using Krug.Tools.Serialization;
    using Krug.Client.Interfaces;
    using Krug.Tools.Drawing;
    using Krug.Tools.Scripting.ScriptEventArgs;
    using Krug.ObjectModel.ScriptManaging;
    using Krug.ObjectModel.ProjectManaging;
    
    public sealed class _KrugScriptLoader : System.MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        private ScriptDescriptor Client;
        private ScriptModule Module;
        
        private BoundValue _Name;
        /// <summary>
        /// An unbound argument gives the value of a new default String AttributeValue; a bound one
        /// is read on each access.
        /// </summary>
        public string Name
        { 
            get { 
				if(_Name == null)
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				return _Name.GetValue().AsString;
			} 
            set { 
				if(_Name != null)
					_Name.SetValue(new AttributeValue(value));
			} 
		}
        
        private BoundValue _Value;
        public float Value
        { 
            get { 
				if(_Value == null)
					return new AttributeValue(AttributeValue.TypeCode.Float).AsSingle;
				return _Value.GetValue().AsSingle;
			} 
            // Like the other setters, writes are discarded while the argument is unbound.
            set { 
				if(_Value != null)
					_Value.SetValue(new AttributeValue(value));
			} 
		}
        
        private BoundValue _Acked;
        /// <summary>
        /// Read-only; OnAttributeChanged reads it fresh at each notification instead of caching it.
        /// </summary>
        public bool Acked
        { 
            get { 
				if(_Acked == null)
					return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				return _Acked.GetValue().AsBoolean;
			} 
		}
        
        private BoundValue _Active;
        public bool Active
        { 
            get { 
				if(_Active == null)
					return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				return _Active.GetValue().AsBoolean;
			} 
            set { 
				if(_Active != null)
					_Active.SetValue(new AttributeValue(value));
			} 
		}
        
        
        private void MySendEvent()
        {
            try
            {
                // Client.Owner.Owner is taken as the node two levels above the script descriptor.
                // If it or its owner is not an ObjectTreeNode, the cast throws and the catch below
                // traces it.
                ObjectTreeNode parent1 = (ObjectTreeNode)Client.Owner.Owner;
                ObjectTreeNode parent2 = (ObjectTreeNode)parent1.Owner;
                // The folder test is made on the upper node, parent2, while the event is named
                // after parent1's full name.
                if (!parent2.IsFolder)
                {
                    ITaggedObjectTreeNode itaggedObjectTreeNode = (ITaggedObjectTreeNode)parent2;
                    string fullName = parent1.FullName;
                    
                    // The code 8 is passed as it stands, widened to int for the call.
                    byte code = 8;
                    ScriptDescriptor owner = Client;
                    string ObjectFullName = string.Format("{0}",fullName);
                    byte Code = code;
                    // The arguments keep a fixed order, name first and then the boxed float. For
                    // example, Name "T1" and Value 42.5 give { "T1", 42.5f }.
                    object[] objArray = new object[2];
                    objArray[0] = Name;
                    objArray[1] = Value;
                    
                    AlarmServiceHelper.SendSimpleEvent(owner, ObjectFullName, (int)Code, objArray);
                }
            }
            catch (Exception ex)
            {
                // Logs time, client full name and message to Trace; the event is simply not sent.
                System.Diagnostics.Trace.WriteLine(string.Format("{0} - {1}::{2}", (object)DateTime.Now, (object)this.Client.FullName, (object)ex.Message));
            }
        }
        
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (ScriptDescriptor)module.Client;
            
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c"));
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994"));
            _Acked = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca"));
            _Active = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9"));
            
            // Each of the four arguments is subscribed only when flagged IsStartScript and bound,
            // so any of them can trigger OnAttributeChanged.
            if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null)
				_Name.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null)
				_Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null)
				_Acked.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null)
				_Active.Advise(this);
            
            _StartUserCode();
            
        }

        /// <summary>
        /// Uses the same tests as the load, so it removes the subscriptions made there while the
        /// flags are unchanged.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("e5faefc1-deb7-4b25-9050-6d6a69634a7c")).IsStartScript && _Name != null)
				_Name.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("cf6bc7b0-0164-45ee-bde3-de03083e9994")).IsStartScript && _Value != null)
				_Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("60f64a85-ea46-4976-ab01-22406612a9ca")).IsStartScript && _Acked != null)
				_Acked.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("c68c0e26-13c4-40be-b535-58c3ab3838f9")).IsStartScript && _Active != null)
				_Active.Unadvise(this);
        }

        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);

            }
        }

        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);

            }
        }

        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                // A change with Active true and Acked false, or the reverse, sends nothing.
                // Because Acked and Active are subscribed themselves when flagged, a flip of one
                // of them that makes both true also sends an event.
                if(Active && Acked)
                {
                    MySendEvent();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from reading the flags are logged as warnings and not rethrown.
                Log.System.TraceData(TraceEventType.Warning, 0, ex);

            }
        }
    }
}
