/*
 * Maps string keys to factory methods, each of which builds a new _KrugScriptLoader from the
 * namespace whose name equals the key. Looking up a key in ModuleFactories yields a delegate, and
 * invoking that delegate returns a fresh loader typed as plain object, which the caller must cast
 * before use. The table is filled once, when the static class is first initialized. Nothing here
 * caches, tracks or disposes the instances it returns, so whoever invokes a factory owns the
 * loader it gets back.
 */
using System.Collections.Generic; 
using Krug.Tools; 
using Krug.Tools.Db;
using Krug.Tools.Logging; 
using Krug.Tools.Exceptions; 
using Krug.Tools.Reflection; 
using Krug.Tools.Querying; 
using Krug.Tools.Binding; 
using Krug.Tools.Localization; 
using Krug.Tools.Scripting; 
using Krug.Tools.Scripting.EventsBasedScripting; 
using Krug.Tools.Scripting.Arguments;

namespace Enginef7d4fafa55094125b3a6e35ec02e6131
{
	/// <summary>
	/// Holds no instance state: the only data is the static table. The create methods have no
	/// access modifier and so are private, which means outside code can reach them only through the
	/// delegates stored in that table.
	/// </summary>
	public static class ScriptAssembly
	{
		/// <summary>
		/// Keys use the default ordinal, case-sensitive string comparison, so a lookup must match a
		/// key's exact spelling and casing. Reading a missing key through the indexer throws
		/// KeyNotFoundException, while TryGetValue reports false instead. A duplicate key in this
		/// initializer makes the implicit Add throw during type initialization, and that surfaces
		/// as TypeInitializationException on first use of the class. The readonly modifier only
		/// fixes the reference, so entries can still be added, replaced or removed at run time.
		/// </summary>
		public static readonly Dictionary<string, CreateAction<object>> ModuleFactories = new Dictionary<string, CreateAction<object>>
		{
			#region ScriptsFactoryDictionaryValues
			{"Synofen", CreateSynofen},
			{"Krug1b20e8626b2547b2a154b8d9fb98a101", CreateKrug1b20e8626b2547b2a154b8d9fb98a101},
			{"Krug9b4bb86252db4f7ab4837d8e47a398ef", CreateKrug9b4bb86252db4f7ab4837d8e47a398ef},
			{"Kruge318abc38d0d49fab9a2605ab41bd547", CreateKruge318abc38d0d49fab9a2605ab41bd547},
			{"Krug479a9b6588544b8a94a22fa4e7cb1b31", CreateKrug479a9b6588544b8a94a22fa4e7cb1b31},
			{"Kruge9809aa981194c97bcdf83854b4e5696", CreateKruge9809aa981194c97bcdf83854b4e5696},
			{"Krug0e2bee7c97364e64a48810186ae89eb4", CreateKrug0e2bee7c97364e64a48810186ae89eb4},
			{"Krug7db6858cebbb495aabaf45efe0d11e3b", CreateKrug7db6858cebbb495aabaf45efe0d11e3b},
			{"Krug5c6db6478d2d45ff9edff184f0e523bf", CreateKrug5c6db6478d2d45ff9edff184f0e523bf},
			{"Krug84bed3f240e94463a0585067b475ca70", CreateKrug84bed3f240e94463a0585067b475ca70},
			{"Krug794ace1b0ba84450ba5e6dad1a8ad66d", CreateKrug794ace1b0ba84450ba5e6dad1a8ad66d},
			{"Krug45d40cc645c14b86a36ccd81cb7a447a", CreateKrug45d40cc645c14b86a36ccd81cb7a447a},
			{"Krugfc7e9d8dfb7543d495800b0722637f73", CreateKrugfc7e9d8dfb7543d495800b0722637f73},
			{"Krug47e857f599f04242a828f0aea52673d2", CreateKrug47e857f599f04242a828f0aea52673d2},
			{"Krugff3033b7bc4a47238b7c6be1968f06c3", CreateKrugff3033b7bc4a47238b7c6be1968f06c3},
			{"Krugff47ebb6e6874a469f2516ac47d96b46", CreateKrugff47ebb6e6874a469f2516ac47d96b46},
			{"Krugb798375ff95f480ea179e7016a680934", CreateKrugb798375ff95f480ea179e7016a680934},
			{"Kruge03ab27a75a34e6c9b102ae5cca4322e", CreateKruge03ab27a75a34e6c9b102ae5cca4322e},
			{"Krug64783ea412b044cebb33451a35d49fe8", CreateKrug64783ea412b044cebb33451a35d49fe8},
			{"Krug97965a45716a46daad10a1db95ee0bb4", CreateKrug97965a45716a46daad10a1db95ee0bb4},
			{"Krug45ddb018e3964e468786e15b3deea982", CreateKrug45ddb018e3964e468786e15b3deea982},
			{"Krug6a1b9848ca9646a2825f265910e0a74f", CreateKrug6a1b9848ca9646a2825f265910e0a74f},
			{"Krugab0883aeae614db0b8c3cdc833871219", CreateKrugab0883aeae614db0b8c3cdc833871219},
			{"Krugca6d5a0484824e10b89eaa18775acd1a", CreateKrugca6d5a0484824e10b89eaa18775acd1a},
			{"Krugd65d2d98e46c472799391cd0f018b687", CreateKrugd65d2d98e46c472799391cd0f018b687},
			{"Krug5349b4656adc408584cafff28cbdd8ab", CreateKrug5349b4656adc408584cafff28cbdd8ab},
			{"Krugb0203cb5a96e443d89ef409f42dbd86b", CreateKrugb0203cb5a96e443d89ef409f42dbd86b},
			{"Krug309464a739ef4923bb4342b2ea9f87b7", CreateKrug309464a739ef4923bb4342b2ea9f87b7},
			{"Krug1ee3ece8966c410db8e7fe16a3054b45", CreateKrug1ee3ece8966c410db8e7fe16a3054b45},
			{"Krugd335938ad63145ecb1db5e8b691b9f24", CreateKrugd335938ad63145ecb1db5e8b691b9f24},
			{"Zalnoro", CreateZalnoro},
			{"Lornera", CreateLornera},
			{"Pelvetec", CreatePelvetec},
			{"Obvivio", CreateObvivio},
			{"Dalvelio", CreateDalvelio},
			{"Krug4d792195d49e4c159d04a683c12a2386", CreateKrug4d792195d49e4c159d04a683c12a2386},
			{"Kruga37b960a10c24426918d933b27458490", CreateKruga37b960a10c24426918d933b27458490},
			{"Krug2cd8c339678b40b8b007da5f6ecb5f65", CreateKrug2cd8c339678b40b8b007da5f6ecb5f65},

		
			#endregion
		};

		#region ScriptsCreateMethods
		/// <summary>
		/// Every call constructs a new loader, so two invocations for the same key give two
		/// separate objects. The declared return type is object, but the Synofen loader, for one,
		/// implements IStandartScript and derives from MarshalByRefObject.
		/// </summary>
		static object CreateSynofen() { return new Synofen._KrugScriptLoader();}
		static object CreateKrug1b20e8626b2547b2a154b8d9fb98a101() { return new Krug1b20e8626b2547b2a154b8d9fb98a101._KrugScriptLoader();}
		static object CreateKrug9b4bb86252db4f7ab4837d8e47a398ef() { return new Krug9b4bb86252db4f7ab4837d8e47a398ef._KrugScriptLoader();}
		static object CreateKruge318abc38d0d49fab9a2605ab41bd547() { return new Kruge318abc38d0d49fab9a2605ab41bd547._KrugScriptLoader();}
		static object CreateKrug479a9b6588544b8a94a22fa4e7cb1b31() { return new Krug479a9b6588544b8a94a22fa4e7cb1b31._KrugScriptLoader();}
		static object CreateKruge9809aa981194c97bcdf83854b4e5696() { return new Kruge9809aa981194c97bcdf83854b4e5696._KrugScriptLoader();}
		static object CreateKrug0e2bee7c97364e64a48810186ae89eb4() { return new Krug0e2bee7c97364e64a48810186ae89eb4._KrugScriptLoader();}
		static object CreateKrug7db6858cebbb495aabaf45efe0d11e3b() { return new Krug7db6858cebbb495aabaf45efe0d11e3b._KrugScriptLoader();}
		static object CreateKrug5c6db6478d2d45ff9edff184f0e523bf() { return new Krug5c6db6478d2d45ff9edff184f0e523bf._KrugScriptLoader();}
		static object CreateKrug84bed3f240e94463a0585067b475ca70() { return new Krug84bed3f240e94463a0585067b475ca70._KrugScriptLoader();}
		static object CreateKrug794ace1b0ba84450ba5e6dad1a8ad66d() { return new Krug794ace1b0ba84450ba5e6dad1a8ad66d._KrugScriptLoader();}
		static object CreateKrug45d40cc645c14b86a36ccd81cb7a447a() { return new Krug45d40cc645c14b86a36ccd81cb7a447a._KrugScriptLoader();}
		static object CreateKrugfc7e9d8dfb7543d495800b0722637f73() { return new Krugfc7e9d8dfb7543d495800b0722637f73._KrugScriptLoader();}
		static object CreateKrug47e857f599f04242a828f0aea52673d2() { return new Krug47e857f599f04242a828f0aea52673d2._KrugScriptLoader();}
		static object CreateKrugff3033b7bc4a47238b7c6be1968f06c3() { return new Krugff3033b7bc4a47238b7c6be1968f06c3._KrugScriptLoader();}
		static object CreateKrugff47ebb6e6874a469f2516ac47d96b46() { return new Krugff47ebb6e6874a469f2516ac47d96b46._KrugScriptLoader();}
		static object CreateKrugb798375ff95f480ea179e7016a680934() { return new Krugb798375ff95f480ea179e7016a680934._KrugScriptLoader();}
		static object CreateKruge03ab27a75a34e6c9b102ae5cca4322e() { return new Kruge03ab27a75a34e6c9b102ae5cca4322e._KrugScriptLoader();}
		static object CreateKrug64783ea412b044cebb33451a35d49fe8() { return new Krug64783ea412b044cebb33451a35d49fe8._KrugScriptLoader();}
		static object CreateKrug97965a45716a46daad10a1db95ee0bb4() { return new Krug97965a45716a46daad10a1db95ee0bb4._KrugScriptLoader();}
		static object CreateKrug45ddb018e3964e468786e15b3deea982() { return new Krug45ddb018e3964e468786e15b3deea982._KrugScriptLoader();}
		static object CreateKrug6a1b9848ca9646a2825f265910e0a74f() { return new Krug6a1b9848ca9646a2825f265910e0a74f._KrugScriptLoader();}
		static object CreateKrugab0883aeae614db0b8c3cdc833871219() { return new Krugab0883aeae614db0b8c3cdc833871219._KrugScriptLoader();}
		static object CreateKrugca6d5a0484824e10b89eaa18775acd1a() { return new Krugca6d5a0484824e10b89eaa18775acd1a._KrugScriptLoader();}
		static object CreateKrugd65d2d98e46c472799391cd0f018b687() { return new Krugd65d2d98e46c472799391cd0f018b687._KrugScriptLoader();}
		static object CreateKrug5349b4656adc408584cafff28cbdd8ab() { return new Krug5349b4656adc408584cafff28cbdd8ab._KrugScriptLoader();}
		static object CreateKrugb0203cb5a96e443d89ef409f42dbd86b() { return new Krugb0203cb5a96e443d89ef409f42dbd86b._KrugScriptLoader();}
		static object CreateKrug309464a739ef4923bb4342b2ea9f87b7() { return new Krug309464a739ef4923bb4342b2ea9f87b7._KrugScriptLoader();}
		static object CreateKrug1ee3ece8966c410db8e7fe16a3054b45() { return new Krug1ee3ece8966c410db8e7fe16a3054b45._KrugScriptLoader();}
		static object CreateKrugd335938ad63145ecb1db5e8b691b9f24() { return new Krugd335938ad63145ecb1db5e8b691b9f24._KrugScriptLoader();}
		/// <summary>
		/// The keys from here on have plain names instead of the Krug prefix, but their factories
		/// follow the same pattern: construct the _KrugScriptLoader of the matching namespace and
		/// return it as object.
		/// </summary>
		static object CreateZalnoro() { return new Zalnoro._KrugScriptLoader();}
		static object CreateLornera() { return new Lornera._KrugScriptLoader();}
		static object CreatePelvetec() { return new Pelvetec._KrugScriptLoader();}
		static object CreateObvivio() { return new Obvivio._KrugScriptLoader();}
		static object CreateDalvelio() { return new Dalvelio._KrugScriptLoader();}
		static object CreateKrug4d792195d49e4c159d04a683c12a2386() { return new Krug4d792195d49e4c159d04a683c12a2386._KrugScriptLoader();}
		static object CreateKruga37b960a10c24426918d933b27458490() { return new Kruga37b960a10c24426918d933b27458490._KrugScriptLoader();}
		/// <summary>
		/// This is the last factory. Its position at the end of the initializer has no effect on
		/// lookups, because the dictionary finds entries by key, not by order.
		/// </summary>
		static object CreateKrug2cd8c339678b40b8b007da5f6ecb5f65() { return new Krug2cd8c339678b40b8b007da5f6ecb5f65._KrugScriptLoader();}
		#endregion

	}
}
