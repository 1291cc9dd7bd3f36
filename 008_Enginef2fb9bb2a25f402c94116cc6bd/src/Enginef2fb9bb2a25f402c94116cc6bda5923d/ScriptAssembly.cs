using System;
using System.Collections.Generic;

using Krug.Tools;

namespace Enginef2fb9bb2a25f402c94116cc6bda5923d
{
	/// <summary>
	/// Class that discribes assembly with dynamically compiled scripts
	/// </summary>
	public static class ScriptAssembly
	{
		/// <summary>
		/// Map, that allows to create scripting engine by its name
		/// </summary>
		#region functions

		public static readonly Dictionary<String, CreateAction<Object>> ModuleFactories = new Dictionary<string, CreateAction<object>>
(){
                {"Krug7a9aa52c8d1747a2bff1e376a8b9b91f", ()=>	new  Krug7a9aa52c8d1747a2bff1e376a8b9b91f._KrugScriptLoader()},
                {"Kruge9818e9e1d514e81abfcf286a0de4fa5", ()=>	new  Kruge9818e9e1d514e81abfcf286a0de4fa5._KrugScriptLoader()},
                {"Kruga6eb46badc3b4117ba38774bd1dc29d4", ()=>	new  Kruga6eb46badc3b4117ba38774bd1dc29d4._KrugScriptLoader()},
                {"Krug4f7d42b3471848b4ad364124cae36b04", ()=>	new  Krug4f7d42b3471848b4ad364124cae36b04._KrugScriptLoader()},
                {"Krugab1b0a8e526f438e97fec74af51024e6", ()=>	new  Krugab1b0a8e526f438e97fec74af51024e6._KrugScriptLoader()},
                {"Krugbb718dd4b3d744f2bc9ad933af1c66e9", ()=>	new  Krugbb718dd4b3d744f2bc9ad933af1c66e9._KrugScriptLoader()},
                {"Krug72045c07e1ae41ebaf0b74c98da5b70d", ()=>	new  Krug72045c07e1ae41ebaf0b74c98da5b70d._KrugScriptLoader()},
                {"Krug1b39e477029c488483eefdc61864005a", ()=>	new  Krug1b39e477029c488483eefdc61864005a._KrugScriptLoader()},
                {"Krugc20d07d30ad7444e867dc4283e7e83b2", ()=>	new  Krugc20d07d30ad7444e867dc4283e7e83b2._KrugScriptLoader()},
                {"Krug55c0b0eb0f5d4330b474e5361fad9f14", ()=>	new  Krug55c0b0eb0f5d4330b474e5361fad9f14._KrugScriptLoader()},
                {"Krug95797b5875354b14889760ce61529b97", ()=>	new  Krug95797b5875354b14889760ce61529b97._KrugScriptLoader()},
                {"Kruge0a6e6dedf534cf5882c9b0f43016340", ()=>	new  Kruge0a6e6dedf534cf5882c9b0f43016340._KrugScriptLoader()},
                {"Krugc4d851b45c154149974b6650cac6c9bb", ()=>	new  Krugc4d851b45c154149974b6650cac6c9bb._KrugScriptLoader()},
                {"Krug775f056b4c054ad2a229d0dd016c0997", ()=>	new  Krug775f056b4c054ad2a229d0dd016c0997._KrugScriptLoader()},
                {"Krugcdfc16e43a624208adf12ed64cc054f4", ()=>	new  Krugcdfc16e43a624208adf12ed64cc054f4._KrugScriptLoader()},
                {"Krugb964123c96e141dbb62b038ecd7d11f2", ()=>	new  Krugb964123c96e141dbb62b038ecd7d11f2._KrugScriptLoader()},
                {"Krug5787e45f5c6547e184abcfc9cb58489c", ()=>	new  Krug5787e45f5c6547e184abcfc9cb58489c._KrugScriptLoader()},
                {"Krugdf6edcf9afdc471ea0ba12033440a6c3", ()=>	new  Krugdf6edcf9afdc471ea0ba12033440a6c3._KrugScriptLoader()},
                {"Krug09b3c73ba24c47dcb7dcf97add193ea9", ()=>	new  Krug09b3c73ba24c47dcb7dcf97add193ea9._KrugScriptLoader()},
                {"Krug5a46a610ca4b4959a2f4efacfc0588dd", ()=>	new  Krug5a46a610ca4b4959a2f4efacfc0588dd._KrugScriptLoader()},
                {"Krug1fd3e5a002e94dd79353eca474101909", ()=>	new  Krug1fd3e5a002e94dd79353eca474101909._KrugScriptLoader()},
                {"Krugfa2f333978654141b3ef9fe753da6a02", ()=>	new  Krugfa2f333978654141b3ef9fe753da6a02._KrugScriptLoader()},
                {"Krug90bb3b83b6a84185ab6dfdc9df92d124", ()=>	new  Krug90bb3b83b6a84185ab6dfdc9df92d124._KrugScriptLoader()},
                {"Krugfb40e17ab97340a59cce34ef3a308991", ()=>	new  Krugfb40e17ab97340a59cce34ef3a308991._KrugScriptLoader()},
                {"Krug41d0f1736e23459eb39680019861f511", ()=>	new  Krug41d0f1736e23459eb39680019861f511._KrugScriptLoader()},
                {"Krug08ad598dd13047cf9df28e4366336046", ()=>	new  Krug08ad598dd13047cf9df28e4366336046._KrugScriptLoader()},
                {"Krug8e6571ac8b444eeeb1ff2dfcd3658323", ()=>	new  Krug8e6571ac8b444eeeb1ff2dfcd3658323._KrugScriptLoader()},
                {"Krug367c81c5abbb4d14a63b5f13a620641d", ()=>	new  Krug367c81c5abbb4d14a63b5f13a620641d._KrugScriptLoader()},
                {"Kruge729d6f51bed4e6cb9c0044b601caac1", ()=>	new  Kruge729d6f51bed4e6cb9c0044b601caac1._KrugScriptLoader()},
                {"Krug901e1d3805994f75bdcef990675a2940", ()=>	new  Krug901e1d3805994f75bdcef990675a2940._KrugScriptLoader()},
                {"Zalnoro", ()=>	new  Zalnoro._KrugScriptLoader()},
                {"Lornera", ()=>	new  Lornera._KrugScriptLoader()},
                {"Pelvetec", ()=>	new  Pelvetec._KrugScriptLoader()},
                {"Obvivio", ()=>	new  Obvivio._KrugScriptLoader()},
                {"Dalvelio", ()=>	new  Dalvelio._KrugScriptLoader()},
                {"Krug153fcd905fbd4c70b155c2af09534b53", ()=>	new  Krug153fcd905fbd4c70b155c2af09534b53._KrugScriptLoader()},
                {"Krug048ed76fdd2c47558ae51cefbae0c579", ()=>	new  Krug048ed76fdd2c47558ae51cefbae0c579._KrugScriptLoader()},
                {"Krug45b48db32e8d46239f1b473562b7df6b", ()=>	new  Krug45b48db32e8d46239f1b473562b7df6b._KrugScriptLoader()},
			};
		#endregion
	}
}
