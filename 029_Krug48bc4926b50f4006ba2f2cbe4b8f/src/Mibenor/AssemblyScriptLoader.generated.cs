/*
 * Maps each script module key to a factory that constructs the _KrugScriptLoader of the namespace
 * with the same name.
 */
namespace Mibenor 
{ 
	public static class ScriptAssembly
	{
		/// <summary>
		/// Each invocation of a stored factory returns a new loader. Indexing with an unknown key
		/// throws KeyNotFoundException, and a duplicate key in this initializer would throw when
		/// the class is first initialized.
		/// </summary>
		public static readonly System.Collections.Generic.Dictionary<string,Krug.Tools.CreateAction<object>> ModuleFactories = new  System.Collections.Generic.Dictionary<string,Krug.Tools.CreateAction<object>>() {
{"Krug7e68cbd26f2b49629a9182d82ef4da00",()=>new Krug7e68cbd26f2b49629a9182d82ef4da00._KrugScriptLoader()},
{"Krug48bc4926b50f4006ba2f2cbe4b8f2c4c",()=>new Krug48bc4926b50f4006ba2f2cbe4b8f2c4c._KrugScriptLoader()},
{"Krug9ba1c27dca6a4fe0a4c6d8731bdf5d00",()=>new Krug9ba1c27dca6a4fe0a4c6d8731bdf5d00._KrugScriptLoader()},
{"Krugdacc7366b78447399d80c3dd938e8e26",()=>new Krugdacc7366b78447399d80c3dd938e8e26._KrugScriptLoader()},
{"Krug2fb2f39c1aec4de2966c4d90b2c9d3de",()=>new Krug2fb2f39c1aec4de2966c4d90b2c9d3de._KrugScriptLoader()},
{"Krugdae0d12adbce479eb4ebedd21ae8ba4a",()=>new Krugdae0d12adbce479eb4ebedd21ae8ba4a._KrugScriptLoader()},
{"Krug183692d57dda4afe89298ade2f382e3b",()=>new Krug183692d57dda4afe89298ade2f382e3b._KrugScriptLoader()},
{"Krug7c7ad45ebbfd49379e25b702822720f6",()=>new Krug7c7ad45ebbfd49379e25b702822720f6._KrugScriptLoader()}};	}
}
