/*
 * Turns changes in bound tag values into alarm-service events. When the script loads, it binds
 * three arguments by GUID and subscribes to those marked IsStartScript. Each change notification
 * reaches OnAttributeChanged, which calls MySendEvent. MySendEvent finds the tree node two owners
 * above the script and maps the ActiveSubCondition text to a numeric code. It then sends that code
 * with the current Name and Value through AlarmServiceHelper. _Stop undoes the subscriptions, so
 * it needs _KrugScriptLoad to have run first; otherwise Module is null.
 */
namespace Krug8a4e0ace15b740a3bea57c463ab59df4 {
    using System;
    using System.Diagnostics;
    using Krug.Tools.Scripting;
    using Krug.Tools.Scripting.Arguments;
    using Krug.ObjectModel.Trees;
    using Krug.ObjectModel.ProjectManaging;
    using Krug.ObjectModel.ScriptManaging;
    using Krug.Tools;
    using Krug.Tools.Binding;
    using Krug.ObjectModel.Values;
    using Krug.ObjectModel.Historian.BinarySearch;
    using Krug.ObjectModel.Reports;
    using Krug.ObjectModel.AlarmServiceInterfaces;
    using Krug.ObjectModel.Projects.Tags;


    public sealed class _KrugScriptLoader : MarshalByRefObject, Krug.Tools.Binding.IValueChangedCallback, IStandartScript {
        /// <summary>
        /// Set in _KrugScriptLoad from module.Client. MySendEvent starts its owner walk here, and
        /// the trace message reports its FullName.
        /// </summary>
        ScriptDescriptor Client;
        ScriptModule Module;
        /// <summary>
        /// Each binding stays null when the engine has none for its GUID. The matching property
        /// then returns a value built from a bare type code, and writes to it do nothing.
        /// </summary>
        BoundValue _ActiveSubCondition;
        BoundValue _Value;
        BoundValue _Name;
        public string ActiveSubCondition { 
            // Read-only from the script's side. MySendEvent reads it once per event to choose the
            // code.
            get { if (_ActiveSubCondition == null) return new AttributeValue((AttributeValue.TypeCode)10).AsString ; else return _ActiveSubCondition.GetValue().AsString; } 
        }

        public float Value { 
            get { if (_Value == null) return new AttributeValue((AttributeValue.TypeCode)5).AsSingle ; else return _Value.GetValue().AsSingle; } 
            // Writes are silently dropped when the argument is unbound.
            set { if (_Value != null) _Value.SetValue(new AttributeValue((float)value)); }
        }

        public string Name { 
            get { if (_Name == null) return new AttributeValue((AttributeValue.TypeCode)10).AsString ; else return _Name.GetValue().AsString; } 
            set { if (_Name != null) _Name.SetValue(new AttributeValue((string)value)); }
        }

        private void MySendEvent()
        {
            try 
            {
                // The node is the owner of the descriptor's owner. If either owner is not an
                // ObjectTreeNode, the cast throws and the catch below records it.
                ObjectTreeNode node=(ObjectTreeNode)Client.Owner.Owner;
                ObjectTreeNode folder=(ObjectTreeNode)node.Owner;
                // Events go out only when the node's own owner is not a folder. Nodes sitting
                // directly in a folder send nothing.
                if (!folder.IsFolder)
                {
                    string fn=node.FullName;
                    // Stays 1 when the condition text matches none of the cases, including an
                    // empty string. Matching is exact and case-sensitive, so "bad" keeps 1 while
                    // "Bad" gives 6.
                    byte isev=1;
                    switch (ActiveSubCondition)
                    {
                        case "ВПГ": isev=2;break;
                        case "НПГ": isev=3;break;
                        case "ВАГ": isev=4;break;
                        case "НАГ": isev=5;break;
                        case "Bad": isev=6;break;
                        case "Uncertain": isev=7;break;
                    }
                    // Name and Value are read fresh here rather than taken from the sender. The
                    // event therefore carries the current values whichever argument changed.
                    // Formatting fn with "{0}" turns a null FullName into an empty string.
                    AlarmServiceHelper.SendSimpleEvent(Client,string.Format("{0}",fn),isev,Name,Value);
                }
            }
            catch (Exception e)
            {
                // Failures in the owner walk or the send are traced with the time, the script's
                // full name and the message. They are not rethrown.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, e.Message));
            }
        }
        /// <summary>
        /// Module must be stored first, because every later step reads Module.ArgumentEngine. The
        /// cast to ArgumentEngineWithBoundValues throws if the engine is of another type.
        /// </summary>
        public void _KrugScriptLoad( ScriptModule module ) {
            Module = module;
            this.Client = (ScriptDescriptor)module.Client;
            _ActiveSubCondition = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new  Guid("18366848-0e6e-401d-ade9-ea2d684f25d6") );
            _Value = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new  Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa") );
            _Name = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)(Module.ArgumentEngine)).GetBoundValue( new  Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716") );

            // Only arguments flagged IsStartScript, and actually bound, call OnAttributeChanged. A
            // change to any other argument triggers no event.
            if (Module.ArgumentEngine.GetArgument( new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Advise(this);
            if (Module.ArgumentEngine.GetArgument( new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument( new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Advise(this);

            _StartUserCode();
        }

        /// <summary>
        /// User stop code runs while the subscriptions are still active. The unsubscribe tests
        /// repeat the load-time conditions, so exactly the bindings that were advised get
        /// unadvised.
        /// </summary>
        public void _Stop() {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Unadvise(this);
        }

        private void _StartUserCode() {
            try { 
            }
            catch (Exception e) { 
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e); 
            }
        }

        private void _StopUserCode() {
            try { 
            }
            catch (Exception e) { 
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e); 
            }
        }

        public void OnAttributeChanged (Krug.Tools.Binding.BoundValue sender) {
            try
            {
                // MySendEvent already catches its own exceptions, so this handler only logs what
                // escapes that catch.
                MySendEvent();
            }
            catch (Exception e) { 
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e); 
            }
        }
    }

}
