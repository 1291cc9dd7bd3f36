using System.Collections.Generic; 
using Ralvatix.Tools; 
using Ralvatix.Tools.Db;
using Ralvatix.Tools.Logging; 
using Ralvatix.Tools.Exceptions; 
using Ralvatix.Tools.Reflection; 
using Ralvatix.Tools.Querying; 
using Ralvatix.Tools.Binding; 
using Ralvatix.Tools.Localization; 
using Ralvatix.Tools.Scripting; 
using Ralvatix.Tools.Scripting.EventsBasedScripting; 
using Ralvatix.Tools.Scripting.Arguments;

namespace Enginef7d4fafa55094125b3a6e35ec02e6131
{
	/// <summary>
	/// Registry that maps each screen's script id to a factory for that screen's script loader.
	/// Callers look an id up here and invoke the factory to get a fresh loader instance.
	/// </summary>
	public static class ScriptAssembly
	{
		/// <summary>
		/// Keys must match the ids the screens ask for exactly, because Dictionary lookup with the
		/// default comparer is ordinal and case-sensitive. A duplicate key makes the collection
		/// initializer throw ArgumentException while the static class is being initialized. That
		/// failure surfaces as a TypeInitializationException on first use, and then no screen can
		/// get its script. An id that is absent makes the indexer throw KeyNotFoundException, so a
		/// caller that may meet unknown ids should use TryGetValue. The entries are only read after
		/// initialization, so concurrent lookups are fine as long as nothing adds to or removes
		/// from the dictionary at run time.
		/// </summary>
		public static readonly Dictionary<string, CreateAction<object>> ModuleFactories = new Dictionary<string, CreateAction<object>>
		{
			#region ScriptsFactoryDictionaryValues
			{"Synofen", CreateSynofen},
			{"Ralvatix1b20e8626b2547b2a154b8d9fb98a101", CreateRalvatix1b20e8626b2547b2a154b8d9fb98a101},
			{"Ralvatix9b4bb86252db4f7ab4837d8e47a398ef", CreateRalvatix9b4bb86252db4f7ab4837d8e47a398ef},
			{"Kruge318abc38d0d49fab9a2605ab41bd547", CreateKruge318abc38d0d49fab9a2605ab41bd547},
			{"Ralvatix479a9b6588544b8a94a22fa4e7cb1b31", CreateRalvatix479a9b6588544b8a94a22fa4e7cb1b31},
			{"Kruge9809aa981194c97bcdf83854b4e5696", CreateKruge9809aa981194c97bcdf83854b4e5696},
			{"Ralvatix0e2bee7c97364e64a48810186ae89eb4", CreateRalvatix0e2bee7c97364e64a48810186ae89eb4},
			{"Ralvatix7db6858cebbb495aabaf45efe0d11e3b", CreateRalvatix7db6858cebbb495aabaf45efe0d11e3b},
			{"Ralvatix5c6db6478d2d45ff9edff184f0e523bf", CreateRalvatix5c6db6478d2d45ff9edff184f0e523bf},
			{"Ralvatix84bed3f240e94463a0585067b475ca70", CreateRalvatix84bed3f240e94463a0585067b475ca70},
			{"Ralvatix794ace1b0ba84450ba5e6dad1a8ad66d", CreateRalvatix794ace1b0ba84450ba5e6dad1a8ad66d},
			{"Ralvatix45d40cc645c14b86a36ccd81cb7a447a", CreateRalvatix45d40cc645c14b86a36ccd81cb7a447a},
			{"Krugfc7e9d8dfb7543d495800b0722637f73", CreateKrugfc7e9d8dfb7543d495800b0722637f73},
			{"Ralvatix47e857f599f04242a828f0aea52673d2", CreateRalvatix47e857f599f04242a828f0aea52673d2},
			{"Krugff3033b7bc4a47238b7c6be1968f06c3", CreateKrugff3033b7bc4a47238b7c6be1968f06c3},
			{"Krugff47ebb6e6874a469f2516ac47d96b46", CreateKrugff47ebb6e6874a469f2516ac47d96b46},
			{"Krugb798375ff95f480ea179e7016a680934", CreateKrugb798375ff95f480ea179e7016a680934},
			{"Kruge03ab27a75a34e6c9b102ae5cca4322e", CreateKruge03ab27a75a34e6c9b102ae5cca4322e},
			{"Ralvatix64783ea412b044cebb33451a35d49fe8", CreateRalvatix64783ea412b044cebb33451a35d49fe8},
			{"Ralvatix97965a45716a46daad10a1db95ee0bb4", CreateRalvatix97965a45716a46daad10a1db95ee0bb4},
			{"Ralvatix45ddb018e3964e468786e15b3deea982", CreateRalvatix45ddb018e3964e468786e15b3deea982},
			{"Ralvatix6a1b9848ca9646a2825f265910e0a74f", CreateRalvatix6a1b9848ca9646a2825f265910e0a74f},
			{"Krugab0883aeae614db0b8c3cdc833871219", CreateKrugab0883aeae614db0b8c3cdc833871219},
			{"Krugca6d5a0484824e10b89eaa18775acd1a", CreateKrugca6d5a0484824e10b89eaa18775acd1a},
			{"Krugd65d2d98e46c472799391cd0f018b687", CreateKrugd65d2d98e46c472799391cd0f018b687},
			{"Ralvatix5349b4656adc408584cafff28cbdd8ab", CreateRalvatix5349b4656adc408584cafff28cbdd8ab},
			{"Krugb0203cb5a96e443d89ef409f42dbd86b", CreateKrugb0203cb5a96e443d89ef409f42dbd86b},
			{"Ralvatix309464a739ef4923bb4342b2ea9f87b7", CreateRalvatix309464a739ef4923bb4342b2ea9f87b7},
			{"Ralvatix1ee3ece8966c410db8e7fe16a3054b45", CreateRalvatix1ee3ece8966c410db8e7fe16a3054b45},
			{"Krugd335938ad63145ecb1db5e8b691b9f24", CreateKrugd335938ad63145ecb1db5e8b691b9f24},
			{"Zalnoro", CreateZalnoro},
			{"Lornera", CreateLornera},
			{"Pelvetec", CreatePelvetec},
			{"Obvivio", CreateObvivio},
			{"Dalvelio", CreateDalvelio},
			{"Ralvatix4d792195d49e4c159d04a683c12a2386", CreateRalvatix4d792195d49e4c159d04a683c12a2386},
			{"Kruga37b960a10c24426918d933b27458490", CreateKruga37b960a10c24426918d933b27458490},
			{"Ralvatix2cd8c339678b40b8b007da5f6ecb5f65", CreateRalvatix2cd8c339678b40b8b007da5f6ecb5f65},

		
			#endregion
		};

		#region ScriptsCreateMethods
		/// <summary>
		/// Each factory returns a new loader on every call, so two screens with the same id never
		/// share script state. The result is typed as object, and the caller casts it to whatever
		/// script interface it expects. Adding a screen script means adding both a factory method
		/// here and a matching entry in ModuleFactories.
		/// </summary>
		static object CreateSynofen() { return new Synofen._RalvatixScriptLoader();}
		static object CreateRalvatix1b20e8626b2547b2a154b8d9fb98a101() { return new Ralvatix1b20e8626b2547b2a154b8d9fb98a101._RalvatixScriptLoader();}
		static object CreateRalvatix9b4bb86252db4f7ab4837d8e47a398ef() { return new Ralvatix9b4bb86252db4f7ab4837d8e47a398ef._RalvatixScriptLoader();}
		static object CreateKruge318abc38d0d49fab9a2605ab41bd547() { return new Kruge318abc38d0d49fab9a2605ab41bd547._RalvatixScriptLoader();}
		static object CreateRalvatix479a9b6588544b8a94a22fa4e7cb1b31() { return new Ralvatix479a9b6588544b8a94a22fa4e7cb1b31._RalvatixScriptLoader();}
		static object CreateKruge9809aa981194c97bcdf83854b4e5696() { return new Kruge9809aa981194c97bcdf83854b4e5696._RalvatixScriptLoader();}
		static object CreateRalvatix0e2bee7c97364e64a48810186ae89eb4() { return new Ralvatix0e2bee7c97364e64a48810186ae89eb4._RalvatixScriptLoader();}
		static object CreateRalvatix7db6858cebbb495aabaf45efe0d11e3b() { return new Ralvatix7db6858cebbb495aabaf45efe0d11e3b._RalvatixScriptLoader();}
		static object CreateRalvatix5c6db6478d2d45ff9edff184f0e523bf() { return new Ralvatix5c6db6478d2d45ff9edff184f0e523bf._RalvatixScriptLoader();}
		static object CreateRalvatix84bed3f240e94463a0585067b475ca70() { return new Ralvatix84bed3f240e94463a0585067b475ca70._RalvatixScriptLoader();}
		static object CreateRalvatix794ace1b0ba84450ba5e6dad1a8ad66d() { return new Ralvatix794ace1b0ba84450ba5e6dad1a8ad66d._RalvatixScriptLoader();}
		static object CreateRalvatix45d40cc645c14b86a36ccd81cb7a447a() { return new Ralvatix45d40cc645c14b86a36ccd81cb7a447a._RalvatixScriptLoader();}
		static object CreateKrugfc7e9d8dfb7543d495800b0722637f73() { return new Krugfc7e9d8dfb7543d495800b0722637f73._RalvatixScriptLoader();}
		static object CreateRalvatix47e857f599f04242a828f0aea52673d2() { return new Ralvatix47e857f599f04242a828f0aea52673d2._RalvatixScriptLoader();}
		static object CreateKrugff3033b7bc4a47238b7c6be1968f06c3() { return new Krugff3033b7bc4a47238b7c6be1968f06c3._RalvatixScriptLoader();}
		static object CreateKrugff47ebb6e6874a469f2516ac47d96b46() { return new Krugff47ebb6e6874a469f2516ac47d96b46._RalvatixScriptLoader();}
		static object CreateKrugb798375ff95f480ea179e7016a680934() { return new Krugb798375ff95f480ea179e7016a680934._RalvatixScriptLoader();}
		static object CreateKruge03ab27a75a34e6c9b102ae5cca4322e() { return new Kruge03ab27a75a34e6c9b102ae5cca4322e._RalvatixScriptLoader();}
		static object CreateRalvatix64783ea412b044cebb33451a35d49fe8() { return new Ralvatix64783ea412b044cebb33451a35d49fe8._RalvatixScriptLoader();}
		static object CreateRalvatix97965a45716a46daad10a1db95ee0bb4() { return new Ralvatix97965a45716a46daad10a1db95ee0bb4._RalvatixScriptLoader();}
		static object CreateRalvatix45ddb018e3964e468786e15b3deea982() { return new Ralvatix45ddb018e3964e468786e15b3deea982._RalvatixScriptLoader();}
		static object CreateRalvatix6a1b9848ca9646a2825f265910e0a74f() { return new Ralvatix6a1b9848ca9646a2825f265910e0a74f._RalvatixScriptLoader();}
		static object CreateKrugab0883aeae614db0b8c3cdc833871219() { return new Krugab0883aeae614db0b8c3cdc833871219._RalvatixScriptLoader();}
		static object CreateKrugca6d5a0484824e10b89eaa18775acd1a() { return new Krugca6d5a0484824e10b89eaa18775acd1a._RalvatixScriptLoader();}
		static object CreateKrugd65d2d98e46c472799391cd0f018b687() { return new Krugd65d2d98e46c472799391cd0f018b687._RalvatixScriptLoader();}
		static object CreateRalvatix5349b4656adc408584cafff28cbdd8ab() { return new Ralvatix5349b4656adc408584cafff28cbdd8ab._RalvatixScriptLoader();}
		static object CreateKrugb0203cb5a96e443d89ef409f42dbd86b() { return new Krugb0203cb5a96e443d89ef409f42dbd86b._RalvatixScriptLoader();}
		static object CreateRalvatix309464a739ef4923bb4342b2ea9f87b7() { return new Ralvatix309464a739ef4923bb4342b2ea9f87b7._RalvatixScriptLoader();}
		static object CreateRalvatix1ee3ece8966c410db8e7fe16a3054b45() { return new Ralvatix1ee3ece8966c410db8e7fe16a3054b45._RalvatixScriptLoader();}
		static object CreateKrugd335938ad63145ecb1db5e8b691b9f24() { return new Krugd335938ad63145ecb1db5e8b691b9f24._RalvatixScriptLoader();}
		static object CreateZalnoro() { return new Zalnoro._RalvatixScriptLoader();}
		static object CreateLornera() { return new Lornera._RalvatixScriptLoader();}
		static object CreatePelvetec() { return new Pelvetec._RalvatixScriptLoader();}
		static object CreateObvivio() { return new Obvivio._RalvatixScriptLoader();}
		static object CreateDalvelio() { return new Dalvelio._RalvatixScriptLoader();}
		static object CreateRalvatix4d792195d49e4c159d04a683c12a2386() { return new Ralvatix4d792195d49e4c159d04a683c12a2386._RalvatixScriptLoader();}
		static object CreateKruga37b960a10c24426918d933b27458490() { return new Kruga37b960a10c24426918d933b27458490._RalvatixScriptLoader();}
		static object CreateRalvatix2cd8c339678b40b8b007da5f6ecb5f65() { return new Ralvatix2cd8c339678b40b8b007da5f6ecb5f65._RalvatixScriptLoader();}
		#endregion

	}
}
