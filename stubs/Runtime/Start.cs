// The start: a plain stand-in for the SCADA runtime that loads the registries of Scripts.dll, creates a
// module's loader by key and drives it as the runtime would (refresh, clicks, value changes, input).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Krug;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.ObjectModel;
using Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend;
using Krug.ObjectModel.Trees;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;

namespace Runtime
{
    public class RunResult
    {
        public object Element;
        public Dictionary<Guid, BoundValue> Bound;
        public List<string> Lines;
        public Exception Error;
    }

    public static class Start
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static int Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "list")
            {
                foreach (var line in List())
                    Console.WriteLine(line);
                return 0;
            }
            if (args.Length < 2 || args[0] != "run")
            {
                Console.WriteLine("usage: Runtime.exe list | run KEY|REGISTRY:KEY [node=PATH] [.PROPERTY=VALUE ...] [pen=NAME=[V,...] ...] [GUID=VALUE|GUID:=VALUE ...] [then STEP ...]");
                Console.WriteLine("  STEP: GUID=VALUE (change a bound value), fire=NAME (raise an event source), input=TEXT (operator's answer),");
                Console.WriteLine("        tick (one interval of the module's running timers passes), call=METHOD(V,...) (call a public method of the module)");
                return 2;
            }
            var result = Run(args.Skip(1).ToArray());
            Print(result, Console.Out);
            return result.Error == null ? 0 : 1;
        }

        // Every registry of Scripts.dll: a static class ScriptAssembly with ModuleFactories.
        public static IEnumerable<KeyValuePair<Type, IDictionary<string, CreateAction<object>>>> Registries()
        {
            var scripts = Assembly.Load("Scripts");
            foreach (var type in scripts.GetTypes().Where(t => t.Name == "ScriptAssembly").OrderBy(t => t.FullName, StringComparer.Ordinal))
            {
                const BindingFlags statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                var field = type.GetField("ModuleFactories", statics);
                var property = type.GetProperty("ModuleFactories", statics);
                var value = field != null ? field.GetValue(null) : property != null ? property.GetValue(null) : null;
                if (value != null)
                    yield return new KeyValuePair<Type, IDictionary<string, CreateAction<object>>>(type, (IDictionary<string, CreateAction<object>>)value);
            }
        }

        public static IEnumerable<string> List()
        {
            foreach (var registry in Registries())
                foreach (var entry in registry.Value)
                {
                    var loader = entry.Value();
                    var client = ClientType(loader.GetType());
                    yield return string.Join(" ", entry.Key, registry.Key.FullName, loader.GetType().FullName,
                        client == null ? "-" : client.FullName, string.Join(",", Sources(loader.GetType()).Select(f => f.Name)));
                }
        }

        // The type of the loader's Client field or property: the element's type.
        static Type ClientType(Type loader)
        {
            var field = loader.GetField("Client", Fields);
            var property = loader.GetProperty("Client", Fields);
            return field != null ? field.FieldType : property != null ? property.PropertyType : null;
        }

        // The loader's fields that it asks the element for: _primitive, its transformations and reactions.
        static IEnumerable<FieldInfo> Sources(Type loader)
        {
            return loader.GetFields(Fields).Where(f => f.Name == "_primitive"
                || typeof(Transformation).IsAssignableFrom(f.FieldType) || typeof(Reaction).IsAssignableFrom(f.FieldType));
        }

        // args: KEY|REGISTRY:KEY [node=PATH] [.PROPERTY=VALUE ...] [pen=NAME=[V,...] ...] [GUID=VALUE ...] [then STEP ...]
        public static RunResult Run(params string[] args)
        {
            Host.Reset();
            ObjectModelBrowser.Nodes.Clear();
            var result = new RunResult { Lines = Host.Lines };
            // "REGISTRY:KEY" names the registry (its full name, as list prints it); a bare KEY takes the first that names it.
            int colon = args[0].LastIndexOf(':');
            string registry = colon < 0 ? null : args[0].Substring(0, colon), key = args[0].Substring(colon + 1);
            var factory = Registries().Where(r => registry == null || r.Key.FullName == registry).Select(r => r.Value).FirstOrDefault(r => r.ContainsKey(key));
            if (factory == null)
            {
                result.Error = new KeyNotFoundException("no registry names " + args[0]);
                return result;
            }
            var loader = factory[key]();
            var type = loader.GetType();
            var clientType = ClientType(type);
            var element = clientType == null ? new Primitive() : Activator.CreateInstance(clientType);
            var engine = new ArgumentEngineWithBoundValues();
            result.Element = element;
            result.Bound = engine.BoundValues;

            int then = Array.IndexOf(args, "then");
            var setup = args.Skip(1).Take(then < 0 ? args.Length : then - 1);
            var steps = then < 0 ? new string[0] : args.Skip(then + 1);
            string path = null;
            // The sample lists given (a bound value's or a pen's, as last written), handed afresh before each refresh.
            var samples = new Dictionary<Guid, string>();
            var pens = new List<KeyValuePair<TrendPenProperties, string>>();
            foreach (var arg in setup)
            {
                if (arg.StartsWith("node="))
                    path = arg.Substring(5);
                else if (arg.StartsWith("."))
                    SetProperty(element, arg.Substring(1));
                else if (arg.StartsWith("pen="))
                    pens.Add(AddPen(element, arg.Substring(4)));
                else
                {
                    engine.BoundValues[ParseGuid(arg)] = new BoundValue(new AttributeValue(Host.Parse(Value(arg))));
                    if (arg.Contains(":="))
                        engine.NotStarting.Add(ParseGuid(arg));
                    if (Value(arg).StartsWith("["))
                        samples[ParseGuid(arg)] = Value(arg);
                }
            }
            var primitive = element as Primitive;
            if (primitive != null)
            {
                primitive.Arguments = engine;
                primitive.FullName = path;
                foreach (var field in Sources(type))
                    primitive.EventSources[field.Name] = field.Name == "_primitive" ? element : Activator.CreateInstance(field.FieldType);
            }
            if (path != null)
                ObjectModelBrowser.Nodes[element] = ObjectTreeNode.Parse(path);

            var script = (IStandartScript)loader;
            try
            {
                script._KrugScriptLoad(new ScriptModule { Client = (IScriptModuleClient)element, ArgumentEngine = engine });
            }
            catch (Exception e)
            {
                result.Error = e;
                return result;
            }
            foreach (var field in type.GetFields(Fields).Where(f => f.FieldType == typeof(BoundValue)))
            {
                var bound = (BoundValue)field.GetValue(loader);
                if (bound != null && bound.Name == null)
                    bound.Name = field.Name.TrimStart('_');
            }
            Refresh(primitive, engine, samples, pens);
            foreach (var step in steps)
            {
                if (step.StartsWith("fire="))
                    Raise(primitive == null ? null : primitive.GetEventSourceInstance(step.Substring(5)), element);
                else if (step.StartsWith("input="))
                    Host.Input.Enqueue(step.Substring(6));
                else if (step == "tick")
                    Tick(loader);
                else if (step.StartsWith("call="))
                    Call(loader, step.Substring(5));
                else
                {
                    var bound = engine.GetBoundValue(ParseGuid(step));
                    if (bound == null)
                        Host.Record("not bound: " + step);
                    else
                        bound.SetValue(new AttributeValue(Host.Parse(Value(step))));
                    if (bound != null && Value(step).StartsWith("["))
                        samples[ParseGuid(step)] = Value(step);
                }
                while (Host.Written.Count > 0)
                    CallMarked(loader, Host.Written.Dequeue());
            }
            Refresh(primitive, engine, samples, pens);
            script._Stop();
            return result;
        }

        // "pen=NAME=[v1,v2,...]": a visible pen of a trend element, with its samples.
        static KeyValuePair<TrendPenProperties, string> AddPen(object element, string arg)
        {
            var pens = (IList<TrendPenProperties>)element.GetType().GetProperty("Pens").GetValue(element);
            var pen = new TrendPenProperties { Name = arg.Substring(0, arg.IndexOf('=')), PenVisible = true };
            pens.Add(pen);
            return new KeyValuePair<TrendPenProperties, string>(pen, Value(arg));
        }

        // ".NAME=VALUE": the element's property NAME as the screen sets it (e.g. a panel's size).
        static void SetProperty(object element, string arg)
        {
            var property = element.GetType().GetProperty(arg.Substring(0, arg.IndexOf('=')));
            property.SetValue(element, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, Value(arg))
                : Convert.ChangeType(Host.Parse(Value(arg)), property.PropertyType, CultureInfo.InvariantCulture));
        }

        static Guid ParseGuid(string arg)
        {
            return Guid.Parse(arg.Substring(0, arg.IndexOf('=')).TrimEnd(':'));
        }

        static string Value(string arg)
        {
            return arg.Substring(arg.IndexOf('=') + 1);
        }

        // A refresh raises every transformation of the element, after the runtime has loaded the samples afresh.
        static void Refresh(Primitive primitive, ArgumentEngineWithBoundValues engine, Dictionary<Guid, string> samples,
            List<KeyValuePair<TrendPenProperties, string>> pens)
        {
            foreach (var sample in samples)
                engine.GetBoundValue(sample.Key).GetValue().AsObject = Host.Parse(sample.Value);
            foreach (var pen in pens)
                pen.Key.Data = Host.Parse(pen.Value);
            if (primitive == null)
                return;
            foreach (var source in primitive.EventSources.Values.OfType<Transformation>())
                Raise(source, primitive);
        }

        // Raises every event of an event source that has handlers, with the element as sender.
        static void Raise(object source, object element)
        {
            if (source == null)
            {
                Host.Record("no such event source");
                return;
            }
            foreach (var e in source.GetType().GetEvents())
            {
                var handlers = source.GetType().GetField(e.Name, Fields).GetValue(source) as Delegate;
                if (handlers != null)
                    handlers.DynamicInvoke(element, EventArgs.Empty);
            }
        }

        // One interval of each running System.Timers.Timer of the loader passes: its Elapsed handlers run now.
        static void Tick(object loader)
        {
            foreach (var field in loader.GetType().GetFields(Fields).Where(f => f.FieldType == typeof(System.Timers.Timer)))
            {
                var timer = (System.Timers.Timer)field.GetValue(loader);
                if (timer == null || !timer.Enabled)
                    continue;
                var constructor = typeof(System.Timers.ElapsedEventArgs).GetConstructors(Fields).First();
                var now = DateTime.Now.ToFileTime();
                var args = constructor.GetParameters().Length == 1 ? new object[] { DateTime.Now } : new object[] { (int)now, (int)(now >> 32) };
                var handlers = typeof(System.Timers.Timer).GetFields(Fields).Select(f => f.GetValue(timer)).OfType<System.Timers.ElapsedEventHandler>().FirstOrDefault();
                if (handlers != null)
                    handlers(timer, (System.Timers.ElapsedEventArgs)constructor.Invoke(args));
            }
        }

        // "call=METHOD(V,...)": the module's public method of that name, called as a caller of the module calls it,
        // with the values read as the start reads values and converted to its parameters' types.
        static void Call(object loader, string call)
        {
            int open = call.IndexOf('(');
            var values = call.Substring(open + 1, call.Length - open - 2).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var method = loader.GetType().GetMethods().FirstOrDefault(m => m.Name == call.Substring(0, open) && m.GetParameters().Length == values.Length);
            if (method == null)
            {
                Host.Record("no such method: " + call);
                return;
            }
            var parameters = method.GetParameters();
            method.Invoke(loader, values.Select((v, i) => Convert.ChangeType(Host.Parse(v), parameters[i].ParameterType, CultureInfo.InvariantCulture)).ToArray());
        }

        // After an input box wrote a value, the runtime calls the loader's methods marked with that field's Guid.
        static void CallMarked(object loader, Guid field)
        {
            foreach (var method in loader.GetType().GetMethods(Fields))
                foreach (var mark in method.GetCustomAttributesData().Where(a => a.AttributeType.Name == "VariableEventAttribute"))
                    if (mark.ConstructorArguments.Count > 0 && Guid.Parse(mark.ConstructorArguments[0].Value.ToString()) == field)
                        method.Invoke(loader, null);
        }

        // A value as text; a list (a trend's pens) as its items.
        static string Text(object value)
        {
            var items = value as System.Collections.IEnumerable;
            if (items == null || value is string)
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            return "[" + string.Join(", ", items.Cast<object>().Select(Text)) + "]";
        }

        // An element's properties; each child element's properties indented beneath it.
        static void PrintElement(object element, string indent, TextWriter output)
        {
            output.WriteLine(indent + "element " + element.GetType().FullName);
            foreach (var property in element.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0
                && p.Name != "EventSources" && p.Name != "Arguments"))
            {
                var children = property.GetValue(element) as IEnumerable<Primitive>;
                if (children == null)
                    output.WriteLine(indent + "  {0} = {1}", property.Name, Text(property.GetValue(element)));
                else
                {
                    output.WriteLine(indent + "  {0}:", property.Name);
                    foreach (var child in children)
                        PrintElement(child, indent + "    ", output);
                }
            }
        }

        public static void Print(RunResult result, TextWriter output)
        {
            if (result.Error != null)
            {
                output.WriteLine(result.Error);
                return;
            }
            PrintElement(result.Element, "", output);
            foreach (var bound in result.Bound)
                output.WriteLine("bound {0} {1} = {2}", bound.Key, bound.Value.Name, bound.Value.GetValue().AsString);
            foreach (var line in result.Lines)
                output.WriteLine("runtime: " + line);
        }
    }
}
