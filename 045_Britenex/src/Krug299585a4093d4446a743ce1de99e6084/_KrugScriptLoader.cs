/*
 * Recomputes two properties of a VolumeRectangle client each time one of two transformations
 * fires. _KrugScriptLoad fetches a bound value by GUID, looks up the named Transformation sources
 * and hooks each OnTransformation event through its own EventProxy. _Stop runs the stop hook, then
 * unhooks those same proxies and drops its references. On each event, a handler builds a fixed
 * table of 12 pairs and passes it, with the current property value and the bound value, to an
 * algorithm. The algorithm's result is written back to IsInversion or FillBrush. The ТЗ property
 * exposes the bound value as a double.
 */
namespace Krug299585a4093d4446a743ce1de99e6084 {
	/// <summary>
	/// Derives from MarshalByRefObject, so a host in another application domain reaches it through
	/// a proxy rather than a copy. _KrugScriptLoad must run before _Stop, because _Stop
	/// dereferences fields that only load sets.
	/// </summary>
	public sealed class _KrugScriptLoader : System.MarshalByRefObject, Krug.Tools.Scripting.IStandartScript {
		/// <summary>
		/// The module's client, cast to VolumeRectangle; both handlers read their current value
		/// from it and write the transformed result back to it.
		/// </summary>
		Krug.GraphicEngine.Primitives.VolumeRectangle Client;
		Krug.Tools.Scripting.ScriptModule Module;
		/// <summary>
		/// Kept in a field because _Stop must remove the delegate bound to this very proxy
		/// instance; an OnEvent taken from a new proxy would not compare equal, and removal would
		/// do nothing.
		/// </summary>
		Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationIsInversion_Proxy;
		Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationFillBrush_Proxy;
		Krug.GraphicEngine.Primitives.VolumeRectangle _primitive;
		/// <summary>
		/// Event sources found by name during load; their OnTransformation events are what run the
		/// two handlers.
		/// </summary>
		Krug.GraphicEngine.Transformation Transformation_IsInversion;
		Krug.GraphicEngine.Transformation Transformation_FillBrush;
		/// <summary>
		/// Bound value fetched by a fixed GUID during load; the ТЗ property guards against it being
		/// null.
		/// </summary>
		Krug.Tools.Binding.BoundValue _ТЗ;
		/// <summary>
		/// Exposes the bound value as a double, with no local caching: each read and write goes
		/// straight to the bound value.
		/// </summary>
		public double ТЗ {
			get {
				// With no bound value, the getter returns the AsDouble of a freshly made
				// Double-typed AttributeValue instead of throwing.
				if (_ТЗ == null) return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Double).AsDouble;
				return _ТЗ.GetValue().AsDouble;
			}
			set {
				// With no bound value, a write is silently dropped.
				if (_ТЗ != null) _ТЗ.SetValue(new Krug.Tools.AttributeValue(value));
			}
		}
		/// <summary>
		/// Fills every field the handlers and _Stop use, in this order: bound value, proxies, named
		/// sources, subscriptions, then user start code. There is no try/catch here, so any failure
		/// propagates to the caller and leaves load part-done.
		/// </summary>
		public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module) {
			Module = module;
			// Direct cast, so a client of any other type throws InvalidCastException here, before
			// anything is subscribed.
			Client = (Krug.GraphicEngine.Primitives.VolumeRectangle)module.Client;
			// Throws InvalidCastException if the argument engine is not an
			// ArgumentEngineWithBoundValues.
			_ТЗ = ((Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("20de6f4b-c294-4e0d-92cc-951e4ea342f8"));
			// The proxies are built before subscribing because the events are hooked to each
			// proxy's OnEvent, not to the handler methods directly.
			_OnOnTransformationIsInversion_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationIsInversion);
			_OnOnTransformationFillBrush_Proxy = new Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationFillBrush);
			
			_primitive = (Krug.GraphicEngine.Primitives.VolumeRectangle)Module.Client.GetEventSourceInstance("_primitive");
			// If a named source lookup yields null, the matching += below throws
			// NullReferenceException, and only a subscription made before it stays attached.
			Transformation_IsInversion = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_IsInversion");
			Transformation_FillBrush = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_FillBrush");
			
			// Subscriptions come after all lookups, so a failed cast or lookup leaves no handler
			// attached.
			Transformation_IsInversion.OnTransformation += _OnOnTransformationIsInversion_Proxy.OnEvent;
			Transformation_FillBrush.OnTransformation += _OnOnTransformationFillBrush_Proxy.OnEvent;
		    // User start code runs last, once both handlers are live.
		    _StartUserCode();
		}
		
		/// <summary>
		/// Needs a completed load, since it dereferences both Transformation fields and both
		/// proxies.
		/// </summary>
		public void _Stop(){		    
		    // User stop code runs first, while both handlers are still subscribed.
		    _StopUserCode();

			// Removal uses the proxy instances stored at load, which is why the proxies are nulled
			// only after this.
			Transformation_IsInversion.OnTransformation -= _OnOnTransformationIsInversion_Proxy.OnEvent;
			Transformation_FillBrush.OnTransformation -= _OnOnTransformationFillBrush_Proxy.OnEvent;
			
			// Only these references are cleared; Module, Client and _ТЗ stay set, so ТЗ still
			// reads and writes after stopping.
			_OnOnTransformationIsInversion_Proxy = null;
			_OnOnTransformationFillBrush_Proxy = null;
			
			_primitive = null;
			
			Transformation_IsInversion = null;
			Transformation_FillBrush = null;
		}
		#region User's event handlers
			/// <summary>
			/// Runs on each OnTransformation of Transformation_IsInversion, via its proxy. It
			/// computes a new IsInversion from the current value, the bound value and a 12-pair
			/// table, using AlgorithmBasicTransformBool.
			/// </summary>
			void OnOnTransformationIsInversion(object sender, System.EventArgs e) {
				// Any exception is logged as a Warning trace with event id 0 and swallowed, so the
				// event raiser never sees it. Because the assignment comes after the call, a
				// failure leaves IsInversion unchanged.
				try{
				// Each braced block adds one pair: an Object-typed value n and an Int32-typed
				// value n-1, for n from 1 to 12. The pairs therefore run (1,0), (2,1) … (12,11).
				// The table is rebuilt on every event. The BoundValue object itself is passed, not
				// the double read through ТЗ, together with Client and a fixed GUID.
				Krug.GraphicEngine.Algorithms.InOutValuePairCollection _0df13e8573cf41b8ba34fd6388081211 = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();{Krug.Tools.AttributeValue _74ea25f3a8e04ec1b53d3ff5b4ddf1e8 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _74ea25f3a8e04ec1b53d3ff5b4ddf1e8.AsObject = 1; Krug.Tools.AttributeValue _7860616c70e5478aad1804533ddf3f6c = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _7860616c70e5478aad1804533ddf3f6c.AsInt32 = 0; _0df13e8573cf41b8ba34fd6388081211.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_74ea25f3a8e04ec1b53d3ff5b4ddf1e8, _7860616c70e5478aad1804533ddf3f6c));}{Krug.Tools.AttributeValue _fcad3dd0c179424db5ffa03b63916142 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _fcad3dd0c179424db5ffa03b63916142.AsObject = 2; Krug.Tools.AttributeValue _e81dd4aedc304a4e9a9160ac208b2918 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _e81dd4aedc304a4e9a9160ac208b2918.AsInt32 = 1; _0df13e8573cf41b8ba34fd6388081211.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_fcad3dd0c179424db5ffa03b63916142, _e81dd4aedc304a4e9a9160ac208b2918));}{Krug.Tools.AttributeValue _cf4bfa1f63be4d4a91dc356f15fc6569 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _cf4bfa1f63be4d4a91dc356f15fc6569.AsObject = 3; Krug.Tools.AttributeValue _065bd23809cf43f6b1e77e07d425b3cd = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _065bd23809cf43f6b1e77e07d425b3cd.AsInt32 = 2; _0df13e8573cf41b8ba34fd6388081211.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_cf4bfa1f63be4d4a91dc356f15fc6569, _065bd23809cf43f6b1e77e07d425b3cd));}{Krug.Tools.AttributeValue _0dc32be2373a4f55a2387c41e9dbd916 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _0dc32be2373a4f55a2387c41e9dbd916.AsObject = 4; Krug.Tools.AttributeValue _cfd26057466f41b78181caae5f6ad7f0 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _cfd26057466f41b78181caae5f6ad7f0.AsInt32 = 3; _0df13e8573cf41b8ba34fd6388081211.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_0dc32be2373a4f55a2387c41e9dbd916, _cfd26057466f41b78181caae5f6ad7f0));}{Krug.Tools.AttributeValue _e21a3914cd3848fcbac0c903dfeeda6c = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _e21a3914cd3848fcbac0c903dfeeda6c.AsObject = 5; Krug.Tools.AttributeValue _fabe8075b25742acbb9fe156b2bfc70b = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _fabe8075b25742acbb9fe156b2bfc70b.AsInt32 = 4; _0df13e8573cf41b8ba34fd6388081211.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_e21a3914cd3848fcbac0c903dfeeda6c, _fabe8075b25742acbb9fe156b2bfc70b));}{Krug.Tools.AttributeValue _d4f3f43d898b48d4876bcf93a97d9a63 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _d4f3f43d898b48d4876bcf93a97d9a63.AsObject = 6; Krug.Tools.AttributeValue _7c518db5a0994d68950c3afb8f214880 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _7c518db5a0994d68950c3afb8f214880.AsInt32 = 5; _0df13e8573cf41b8ba34fd6388081211.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_d4f3f43d898b48d4876bcf93a97d9a63, _7c518db5a0994d68950c3afb8f214880));}{Krug.Tools.AttributeValue _6e6fe7cc2979424eac35e26ea5becf55 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _6e6fe7cc2979424eac35e26ea5becf55.AsObject = 7; Krug.Tools.AttributeValue _890a5b5de4f643e28a4dbd38dbb8f7bf = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _890a5b5de4f643e28a4dbd38dbb8f7bf.AsInt32 = 6; _0df13e8573cf41b8ba34fd6388081211.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_6e6fe7cc2979424eac35e26ea5becf55, _890a5b5de4f643e28a4dbd38dbb8f7bf));}{Krug.Tools.AttributeValue _bb4367d36ab14c8b9018eb95b7ad5cbf = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _bb4367d36ab14c8b9018eb95b7ad5cbf.AsObject = 8; Krug.Tools.AttributeValue _d358883a9dbb42bcb6a6284f4df0f5e9 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _d358883a9dbb42bcb6a6284f4df0f5e9.AsInt32 = 7; _0df13e8573cf41b8ba34fd6388081211.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_bb4367d36ab14c8b9018eb95b7ad5cbf, _d358883a9dbb42bcb6a6284f4df0f5e9));}{Krug.Tools.AttributeValue _f7b1e106a4af43cba3fed3378936128e = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _f7b1e106a4af43cba3fed3378936128e.AsObject = 9; Krug.Tools.AttributeValue _2ab9cfca555a444f944ea4366167bdf5 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _2ab9cfca555a444f944ea4366167bdf5.AsInt32 = 8; _0df13e8573cf41b8ba34fd6388081211.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_f7b1e106a4af43cba3fed3378936128e, _2ab9cfca555a444f944ea4366167bdf5));}{Krug.Tools.AttributeValue _6447a390dbe6482b9fa5327e1111c9b3 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _6447a390dbe6482b9fa5327e1111c9b3.AsObject = 10; Krug.Tools.AttributeValue _a319d2ed79c3447cac53e11fa85d7856 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _a319d2ed79c3447cac53e11fa85d7856.AsInt32 = 9; _0df13e8573cf41b8ba34fd6388081211.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_6447a390dbe6482b9fa5327e1111c9b3, _a319d2ed79c3447cac53e11fa85d7856));}{Krug.Tools.AttributeValue _2e1cfca1a796475f8f86ffc39ef24e8a = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _2e1cfca1a796475f8f86ffc39ef24e8a.AsObject = 11; Krug.Tools.AttributeValue _1ddfbb824af84a0e9c18fd101ad9ee16 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _1ddfbb824af84a0e9c18fd101ad9ee16.AsInt32 = 10; _0df13e8573cf41b8ba34fd6388081211.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_2e1cfca1a796475f8f86ffc39ef24e8a, _1ddfbb824af84a0e9c18fd101ad9ee16));}{Krug.Tools.AttributeValue _a5fab40c4be84ab792cfdae0dbe7fdaa = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _a5fab40c4be84ab792cfdae0dbe7fdaa.AsObject = 12; Krug.Tools.AttributeValue _8a6bafe5ec8948b09b7da3fb145839ca = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _8a6bafe5ec8948b09b7da3fb145839ca.AsInt32 = 11; _0df13e8573cf41b8ba34fd6388081211.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_a5fab40c4be84ab792cfdae0dbe7fdaa, _8a6bafe5ec8948b09b7da3fb145839ca));}bool _578e71bcc59f402caa4dd0410cff324b = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBool.FunctionExpression(Client.IsInversion , _ТЗ , _0df13e8573cf41b8ba34fd6388081211 , Client , new System.Guid("de5326fc-fbe3-4df2-8398-1915d6837f8b")); Client.IsInversion = _578e71bcc59f402caa4dd0410cff324b;}catch(System.Exception exc){Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning , 0, exc );}}
			/// <summary>
			/// Same pattern for Transformation_FillBrush: the BrushX that
			/// AlgorithmBasicTransformBrushX.FunctionExpressionDiscret returns replaces
			/// Client.FillBrush, and it is guarded by the same log-and-swallow catch.
			/// </summary>
			void OnOnTransformationFillBrush(object sender, System.EventArgs e) {
				try{
				// The table matches the IsInversion one pair for pair, for example third pair (3,
				// 2) and last pair (12, 11). Only the algorithm, the property read and the GUID
				// differ.
				Krug.GraphicEngine.Algorithms.InOutValuePairCollection _1c6db8a1dd634c4a89da3b65b1db16a6 = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();{Krug.Tools.AttributeValue _e0b7a3420fbb46ff9cc13c534456e68d = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _e0b7a3420fbb46ff9cc13c534456e68d.AsObject = 1; Krug.Tools.AttributeValue _dbc1db9eb5de4fcc82e2ca475b7c1086 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _dbc1db9eb5de4fcc82e2ca475b7c1086.AsInt32 = 0; _1c6db8a1dd634c4a89da3b65b1db16a6.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_e0b7a3420fbb46ff9cc13c534456e68d, _dbc1db9eb5de4fcc82e2ca475b7c1086));}{Krug.Tools.AttributeValue _2b106c60da9f48c8b9e80cd1e7d0dcf5 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _2b106c60da9f48c8b9e80cd1e7d0dcf5.AsObject = 2; Krug.Tools.AttributeValue _a2642e9887314f98a7f45e9c5813eb80 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _a2642e9887314f98a7f45e9c5813eb80.AsInt32 = 1; _1c6db8a1dd634c4a89da3b65b1db16a6.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_2b106c60da9f48c8b9e80cd1e7d0dcf5, _a2642e9887314f98a7f45e9c5813eb80));}{Krug.Tools.AttributeValue _909783e3711b4c269872f8b5ab7ba28e = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _909783e3711b4c269872f8b5ab7ba28e.AsObject = 3; Krug.Tools.AttributeValue _aaf95b3408c84a08bd980abe1b4fa579 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _aaf95b3408c84a08bd980abe1b4fa579.AsInt32 = 2; _1c6db8a1dd634c4a89da3b65b1db16a6.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_909783e3711b4c269872f8b5ab7ba28e, _aaf95b3408c84a08bd980abe1b4fa579));}{Krug.Tools.AttributeValue _b3dd1025af1a4b4ea998de24f3801e2f = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _b3dd1025af1a4b4ea998de24f3801e2f.AsObject = 4; Krug.Tools.AttributeValue _7c7de7453e73431c8f81282b4343c647 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _7c7de7453e73431c8f81282b4343c647.AsInt32 = 3; _1c6db8a1dd634c4a89da3b65b1db16a6.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_b3dd1025af1a4b4ea998de24f3801e2f, _7c7de7453e73431c8f81282b4343c647));}{Krug.Tools.AttributeValue _919ea682686549eeb8eb9630b68fe4a0 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _919ea682686549eeb8eb9630b68fe4a0.AsObject = 5; Krug.Tools.AttributeValue _59a4eb28b1c841d998094c6b777880cd = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _59a4eb28b1c841d998094c6b777880cd.AsInt32 = 4; _1c6db8a1dd634c4a89da3b65b1db16a6.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_919ea682686549eeb8eb9630b68fe4a0, _59a4eb28b1c841d998094c6b777880cd));}{Krug.Tools.AttributeValue _e673aa73cf41469dbfaf913d54acec12 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _e673aa73cf41469dbfaf913d54acec12.AsObject = 6; Krug.Tools.AttributeValue _a60c1b75bf774a4aa876eee61cfaf383 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _a60c1b75bf774a4aa876eee61cfaf383.AsInt32 = 5; _1c6db8a1dd634c4a89da3b65b1db16a6.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_e673aa73cf41469dbfaf913d54acec12, _a60c1b75bf774a4aa876eee61cfaf383));}{Krug.Tools.AttributeValue _2119f41843ef470082b4ec75ad92ce34 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _2119f41843ef470082b4ec75ad92ce34.AsObject = 7; Krug.Tools.AttributeValue _9c97c0202d0b414497571371b3b44bc7 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _9c97c0202d0b414497571371b3b44bc7.AsInt32 = 6; _1c6db8a1dd634c4a89da3b65b1db16a6.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_2119f41843ef470082b4ec75ad92ce34, _9c97c0202d0b414497571371b3b44bc7));}{Krug.Tools.AttributeValue _840f25d09dee499680844fe9136a7b5d = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _840f25d09dee499680844fe9136a7b5d.AsObject = 8; Krug.Tools.AttributeValue _aa21cbff4d4248e08b5665c2baea24f0 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _aa21cbff4d4248e08b5665c2baea24f0.AsInt32 = 7; _1c6db8a1dd634c4a89da3b65b1db16a6.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_840f25d09dee499680844fe9136a7b5d, _aa21cbff4d4248e08b5665c2baea24f0));}{Krug.Tools.AttributeValue _910c344b45c6444fb7225159af82a16a = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _910c344b45c6444fb7225159af82a16a.AsObject = 9; Krug.Tools.AttributeValue _d06af53e838a451cbcac46dcd2693406 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _d06af53e838a451cbcac46dcd2693406.AsInt32 = 8; _1c6db8a1dd634c4a89da3b65b1db16a6.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_910c344b45c6444fb7225159af82a16a, _d06af53e838a451cbcac46dcd2693406));}{Krug.Tools.AttributeValue _81ccd376b66647289ad3ca542635096f = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _81ccd376b66647289ad3ca542635096f.AsObject = 10; Krug.Tools.AttributeValue _8db5ebd0ec5942bfa6bf8785af5a15f9 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _8db5ebd0ec5942bfa6bf8785af5a15f9.AsInt32 = 9; _1c6db8a1dd634c4a89da3b65b1db16a6.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_81ccd376b66647289ad3ca542635096f, _8db5ebd0ec5942bfa6bf8785af5a15f9));}{Krug.Tools.AttributeValue _a1c9050497994cc3b9b79fd20f7c24df = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _a1c9050497994cc3b9b79fd20f7c24df.AsObject = 11; Krug.Tools.AttributeValue _755b1470bdec4fa5ba3d07671b01c8c0 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _755b1470bdec4fa5ba3d07671b01c8c0.AsInt32 = 10; _1c6db8a1dd634c4a89da3b65b1db16a6.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_a1c9050497994cc3b9b79fd20f7c24df, _755b1470bdec4fa5ba3d07671b01c8c0));}{Krug.Tools.AttributeValue _b4cc38115ec54cb99dbee75f68b1ec22 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object); _b4cc38115ec54cb99dbee75f68b1ec22.AsObject = 12; Krug.Tools.AttributeValue _390d66dd14b7444195bef024b70b0e9e = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32); _390d66dd14b7444195bef024b70b0e9e.AsInt32 = 11; _1c6db8a1dd634c4a89da3b65b1db16a6.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(_b4cc38115ec54cb99dbee75f68b1ec22, _390d66dd14b7444195bef024b70b0e9e));}Krug.Tools.Colors.BrushX _cde79f838d2541e58d3e9ad19a78e19c = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(Client.FillBrush , _ТЗ , _1c6db8a1dd634c4a89da3b65b1db16a6 , Client , new System.Guid("c166564e-732b-4a4a-b3f6-cf09c2b909ac")); Client.FillBrush = _cde79f838d2541e58d3e9ad19a78e19c;}catch(System.Exception exc){Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning , 0, exc );}}
		#endregion		
	    /// <summary>
	    /// Called as the last step of load; anything thrown inside its try is logged as a warning
	    /// rather than aborting load.
	    /// </summary>
	    void _StartUserCode(){
	    	try{
	    	
	    	}
	    	catch(System.Exception exc){Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning , 0, exc );}
	    }
	    /// <summary>
	    /// Called first in _Stop, before any unsubscription; its exceptions are logged the same
	    /// way, so _Stop still goes on to detach both handlers.
	    /// </summary>
	    void _StopUserCode(){
	    	try{
	    	
	    	}
	    	catch(System.Exception exc){Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning , 0, exc );}
	    }
		
	}	
}
