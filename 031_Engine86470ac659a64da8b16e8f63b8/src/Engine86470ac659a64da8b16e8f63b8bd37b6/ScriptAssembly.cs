/*
 * Maps string keys to delegates that each build the _KrugScriptLoader of the namespace with the
 * same name, so a host can create a script object from its key alone. The map is filled once, when
 * ScriptAssembly is first used, and holds eight entries as built.
 */
using System.Collections.Generic;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Alarms;
using Krug.GraphicEngine.Algorithms.BaseLibrary;
using Krug.GraphicEngine.Algorithms.Common;
using Krug.GraphicEngine.Algorithms.ConcreteTransform;
using Krug.GraphicEngine.Algorithms.Diagrams;
using Krug.GraphicEngine.Algorithms.Graphics;
using Krug.GraphicEngine.Algorithms.InputField;
using Krug.GraphicEngine.Algorithms.Localization;
using Krug.GraphicEngine.Algorithms.MediaPlayerControl;
using Krug.GraphicEngine.Algorithms.Messaging;
using Krug.GraphicEngine.Algorithms.Navigation;
using Krug.GraphicEngine.Algorithms.OpcControl.Recipes;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Algorithms.Recipes;
using Krug.GraphicEngine.Algorithms.TrendHandling;
using Krug.GraphicEngine.Primitives;
using Krug.Tools;
using Krug.Tools.Annotations;
using Krug.Tools.Logging;
using Krug.Tools.Logging.SubSystem;

#pragma warning disable 1591

namespace Engine86470ac659a64da8b16e8f63b8bd37b6
{
    public static class ScriptAssembly
    {

        /// <summary>
        /// Each delegate returns a new loader typed as object on every call, so the caller has to
        /// cast it, for example to IStandartScript, which every loader here implements. A repeated
        /// key would make the initializer's Add throw, surfacing as a TypeInitializationException
        /// on first use of ScriptAssembly. Reading an unknown key with the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<string,CreateAction<object>> ModuleFactories = new Dictionary<string,CreateAction<object>> {
          { "Krug9c70c573db3c447492375c4064b9dee3", delegate { return new Krug9c70c573db3c447492375c4064b9dee3._KrugScriptLoader(); } },
          { "Krugd33438dbc9f349a195310f8ab7f53f28", delegate { return new Krugd33438dbc9f349a195310f8ab7f53f28._KrugScriptLoader(); } },
          { "Krugb858811a0dce400683b47d597e56a0d7", delegate { return new Krugb858811a0dce400683b47d597e56a0d7._KrugScriptLoader(); } },
          { "Kruga0b16af7120f4cfe989bb2c112b8451c", delegate { return new Kruga0b16af7120f4cfe989bb2c112b8451c._KrugScriptLoader(); } },
          { "Krug705173ee08104b0a9ad04fc881d3af63", delegate { return new Krug705173ee08104b0a9ad04fc881d3af63._KrugScriptLoader(); } },
          { "Kruga6cd1e5fbb5a40b9b539dc2d9a3f5eed", delegate { return new Kruga6cd1e5fbb5a40b9b539dc2d9a3f5eed._KrugScriptLoader(); } },
          { "Krugcf8fb5d4a6f44da0b9e35dd3110b339d", delegate { return new Krugcf8fb5d4a6f44da0b9e35dd3110b339d._KrugScriptLoader(); } },
          { "Kruga48856f8fd50485dae1641d7ce6d3fcf", delegate { return new Kruga48856f8fd50485dae1641d7ce6d3fcf._KrugScriptLoader(); } },
        };

    }
}
