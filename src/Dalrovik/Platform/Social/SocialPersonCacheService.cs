/*
 * Bridges a native "game" library's social person cache into managed code and decodes the people
 * it reports from JSON. SerializedTypeBinder holds a process-wide name-to-Type table that Json.NET
 * consults for type names embedded in payloads, so those types must be registered before any
 * payload naming them is parsed. SocialPersonCacheService forwards clear, activate and deactivate
 * calls straight to native functions. Query and provider calls pin a holder object with a
 * GCHandle, pass its pointer to native code, and read back whatever the static callback stored
 * there. Refresh instead returns a pending response that OnRefreshCallback fulfills when native
 * code reports.
 */
using System;
using System.Collections.Generic;
using AOT;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Extensions;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
namespace Dalrovik.Platform.Social
{
    using Dalrovik.Platform.Core; // here, not only above, so Tuple is Core.Tuple rather than System.Tuple
    /// <summary>
    /// Resolves type names found in serialized data against the types registered here, instead of
    /// loading them by assembly.
    /// </summary>
    public class SerializedTypeBinder : System.Runtime.Serialization.SerializationBinder
    {
        /// <summary>
        /// Shared by every binder instance and every settings object, keyed by the bare name that
        /// BindToType receives; registering the same name again replaces the earlier type.
        /// </summary>
        private static Dictionary<string, Type> BoundTypes = new Dictionary<string, Type>();

        /// <summary>
        /// Keys the type by its short Name, without namespace, so two types sharing a short name
        /// overwrite each other; the two-argument overload lets the caller pick a distinct key.
        /// </summary>
        public static void RegisterType(Type t)
        {
            RegisterType(t.Name, t);
        }

        public static void RegisterType(string name, Type t)
        {
            BoundTypes[name] = t;
        }

        /// <summary>
        /// Builds fresh settings on each call; only the binder object is new, while its lookup
        /// table is the static one.
        /// </summary>
        public static JsonSerializerSettings MakeJsonSerializerSettings()
        {
            SerializedTypeBinder binder = new SerializedTypeBinder();
            JsonSerializerSettings settings = new JsonSerializerSettings();
            // Auto makes Json.NET read a type name from the payload where an object's type can
            // differ from the declared one, and that name is routed through this binder.
            settings.TypeNameHandling = TypeNameHandling.Auto;
            settings.Binder = binder;
            return settings;
        }

        /// <summary>
        /// The assembly name is ignored and lookup is by type name alone; a name never registered
        /// makes the dictionary indexer throw KeyNotFoundException, which propagates out of
        /// deserialization.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            // This has the potential to go super wrong
            Type type = BoundTypes[typeName];
            return type;
        }
    }

    public class SocialPersonCacheService : ISocialPersonCacheService
    {
		#region P/Invoke

		/// <summary>
		/// Each entry point is resolved from the native library named "game"; string parameters use
		/// DllImport's default marshaling since no CharSet is given.
		/// </summary>
		[DllImport ("game")]
		static extern void BFSocialPersonCacheClearAllOwnerCaches();

		[DllImport ("game")]
		static extern void BFSocialPersonCacheClearAllOwnerCachesForProvider(string providerId);

		[DllImport ("game")]
		static extern void BFSocialPersonCacheClear();

		[DllImport ("game")]
		static extern void BFSocialPersonCacheClearForProvider(string providerId);

		[DllImport ("game")]
		static extern void BFSocialPersonCacheActivateProvider(string providerId);

		[DllImport ("game")]
		static extern void BFSocialPersonCacheDeactivateProvider(string providerId);

        /// <summary>
        /// Names arrive through the callback into the pinned holder; the int result is discarded by
        /// the wrappers below.
        /// </summary>
        [DllImport ("game")]
		static extern int BFSocialPersonCacheGetActiveProviders(GetProvidersDelegate callback, IntPtr handle);

        [DllImport ("game")]
		static extern int BFSocialPersonCacheGetProviders(GetProvidersDelegate callback, IntPtr handle);

		/// <summary>
		/// Native code reports the refresh through the callback with the handle passed here, which
		/// OnRefreshCallback maps back to its ServiceResponseHandle.
		/// </summary>
		[DllImport ("game")]
        static extern void BFSocialPersonCacheRefresh(OnRefreshDelegate callback, IntPtr handle);

		[DllImport ("game")]
		static extern void BFSocialPersonCacheRefreshForProvider(OnRefreshDelegate callback, IntPtr handle, string providerId);
			
		/// <summary>
		/// sortOptions is the integer value of a SocialPersonCacheQuerySortOptions member, passed
		/// unchanged.
		/// </summary>
		[DllImport ("game")]
		static extern void BFSocialPersonCacheQueryAll(OnQueryDelegate callback, IntPtr handle, int sortOptions);

		[DllImport ("game")]
		static extern void BFSocialPersonCacheQueryAllForOwner(OnQueryDelegate callback, IntPtr handle, string ownerId, int sortOptions);

		[DllImport ("game")]
		static extern void BFSocialPersonCacheQueryById(OnQueryDelegate callback, IntPtr handle, string personId, int sortOptions);

		[DllImport ("game")]
		static extern void BFSocialPersonCacheQueryByIdForOwner(OnQueryDelegate callback, IntPtr handle, string ownerId, string personId, int sortOptions);

		[DllImport ("game")]
		static extern void BFSocialPersonCacheQueryByIdAndProvider(OnQueryDelegate callback, IntPtr handle, string personId, string providerId, int sortOptions);

		[DllImport ("game")]
		static extern void BFSocialPersonCacheQueryByIdAndProviderAndOwner(OnQueryDelegate callback, IntPtr handle, string ownerId, string personId, string providerId, int sortOptions);

		[DllImport ("game")]
		static extern void BFSocialPersonCacheQueryAllForProvider(OnQueryDelegate callback, IntPtr handle, string providerId, int sortOptions);

		[DllImport ("game")]
		static extern void BFSocialPersonCacheQueryAllForProviderAndOwner(OnQueryDelegate callback, IntPtr handle, string ownerId, string providerId, int sortOptions);

		[DllImport ("game")]
		static extern void BFSocialPersonCacheQueryOwners(OnQueryDelegate callback, IntPtr handle, int sortOptions);

		[DllImport ("game")]
		static extern void BFSocialPersonCacheQueryOwnersForProvider(OnQueryDelegate callback, IntPtr handle, string providerId, int sortOptions);

        [DllImport ("game")]
		static extern int BFSocialPersonCacheGetProviderRefreshToken(string providerId);

		#endregion
        #region C Function Pointer Declarations

		/// <summary>
		/// Delivers a byte count and a pointer to JSON text, plus an error value that becomes part
		/// of the response.
		/// </summary>
		private delegate void OnRefreshDelegate(IntPtr handle, int jsonBytesLength, IntPtr jsonBytes, PlatformErrorInternal error);
        /// <summary>
        /// Same JSON payload shape as refresh but with no error; the result goes into the pinned
        /// holder.
        /// </summary>
        private delegate void OnQueryDelegate(IntPtr handle, int jsonBytesLength, IntPtr jsonBytes);
		/// <summary>
		/// names points to an array of namesLength pointers, each to a null-terminated ANSI string.
		/// </summary>
		private delegate void GetProvidersDelegate(IntPtr handle, int namesLength, IntPtr names);

        // Native code may call these back after the call returns, so the delegates must outlive the call.
        private static readonly OnRefreshDelegate onRefresh = OnRefreshCallback;
        #endregion

        /// <summary>
        /// Private, so no code outside this class can create an instance.
        /// </summary>
        private SocialPersonCacheService()
        {
        }

        /// <summary>
        /// Fixed identifier string for this service.
        /// </summary>
        public static string ServiceId
        {
            get
            {
                return "social_person_cache";
            }
        }

        /// <summary>
        /// The attribute lets an ahead-of-time compiled runtime expose this static method as a
        /// native function pointer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(OnRefreshDelegate))]
        static void OnRefreshCallback(IntPtr handle, int jsonBytesLength, IntPtr jsonBytes, PlatformErrorInternal error)
        {
            ServiceResponseHandle<SocialPersonCacheResponseCode, List<Person>> handleObject = ServiceResponseHandle<SocialPersonCacheResponseCode, List<Person>>.ServiceResponseHandleFromIntPtr(handle);
            // A null result means the pointer did not map back to a handle, and the callback then
            // does nothing.
            if (null != handleObject)
            {
                List<Person> social_persons = null;
                // Zero length or a null pointer yields an empty list instead of null, so a
                // response with no payload still carries a list.
                if (0 < jsonBytesLength && IntPtr.Zero != jsonBytes)
                {
                    string jsonStr = jsonBytes.IntPtrByteArrayToString(jsonBytesLength);
                    // Deserializes through the shared binder, so any type names in the JSON must
                    // already be registered.
                    social_persons = JsonConvert.DeserializeObject<List<Person>>(jsonStr, SerializedTypeBinder.MakeJsonSerializerSettings());
                }
                else
                {
                    social_persons = new List<Person>();
                }
                // Fulfills with the converted error and the list together; the list is passed
                // whatever the error says.
                handleObject.Fulfill(PlatformError<SocialPersonCacheResponseCode>.MakeFromInternal(error), social_persons);
            }
        }


        /// <summary>
        /// Runs while the query wrapper still holds the GCHandle, storing its result in the
        /// holder's Item1 for the wrapper to read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(OnQueryDelegate))]
        static void OnQueryCallback(IntPtr handle, int jsonBytesLength, IntPtr jsonBytes)
        {

            GCHandle gch;
            // If the pointer does not yield a handle, the holder keeps its null Item1 and the
            // query method returns null.
            if (handle.GetGCHandle(out gch))
            {
                // The cast needs the handle to target a Tuple<List<Person>>, which is what every
                // query wrapper here allocates.
                Tuple<List<Person>> list = (Tuple<List<Person>>)gch.Target;
                if (0 < jsonBytesLength && IntPtr.Zero != jsonBytes)
                {
                    string jsonStr = jsonBytes.IntPtrByteArrayToString(jsonBytesLength);
                    list.Item1 = JsonConvert.DeserializeObject<List<Person>>(jsonStr, SerializedTypeBinder.MakeJsonSerializerSettings());
                }
                else
                {
                    list.Item1 = new List<Person>();
                }
            }
        }

        /// <summary>
        /// Appends to the list already in the holder rather than replacing it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(GetProvidersDelegate))]
		static void GetProvidersCallback(IntPtr handle, int namesLength, IntPtr names)
        {
            GCHandle gch;
            if (handle.GetGCHandle(out gch))
            {
                Tuple<List<string>> providers = (Tuple<List<string>>)gch.Target;
                // A count of zero or less leaves the list as it was, and names is not read.
                if (0 < namesLength)
                {
                    IntPtr[] buffer = new IntPtr[namesLength];
                    // Copies the pointer array out of native memory; for example namesLength 3
                    // reads three pointer-sized values starting at names.
                    System.Runtime.InteropServices.Marshal.Copy(names, buffer, 0, namesLength);
					foreach (IntPtr ptr in buffer)
					{
						// Each name becomes a new managed string; the native strings are not freed
						// here.
						providers.Item1.Add(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptr));
					}
                }
            }
        }

        /// <summary>
        /// Forwards directly; no managed state is kept or cleared by any of the clear methods.
        /// </summary>
        public void ClearAllOwnerCaches()
        {
            BFSocialPersonCacheClearAllOwnerCaches();
        }

        public void ClearAllOwnerCaches(string providerId)
        {
			BFSocialPersonCacheClearAllOwnerCachesForProvider(providerId);
        }

        public void Clear()
        {
            BFSocialPersonCacheClear();
        }

        public void Clear(string providerId)
        {
			BFSocialPersonCacheClearForProvider(providerId);
        }

        /// <summary>
        /// Returns before results arrive; the returned ServiceResponse is completed later by
        /// OnRefreshCallback.
        /// </summary>
        public ServiceResponse<SocialPersonCacheResponseCode, List<Person>> Refresh()
        {
            ServiceResponseHandle<SocialPersonCacheResponseCode, List<Person>> handle = new ServiceResponseHandle<SocialPersonCacheResponseCode, List<Person>>();
            // Uses the static onRefresh field, so the delegate is not created per call and stays
            // reachable.
            BFSocialPersonCacheRefresh(onRefresh, handle.GCHandleAsIntPtr);
            return handle.ServiceResponse;
        }

        public ServiceResponse<SocialPersonCacheResponseCode, List<Person>> Refresh(string providerId)
        {
            ServiceResponseHandle<SocialPersonCacheResponseCode, List<Person>> handle = new ServiceResponseHandle<SocialPersonCacheResponseCode, List<Person>>();
            BFSocialPersonCacheRefreshForProvider(onRefresh, handle.GCHandleAsIntPtr, providerId);
            return handle.ServiceResponse;
        }

        /// <summary>
        /// Each query method follows one pattern: pin a holder whose Item1 starts null, pass its
        /// handle, free it, then return Item1.
        /// </summary>
        public List<Person> QueryAll(SocialPersonCacheQuerySortOptions sortOptions)
        {
            var list = Tuple.Create((List<Person>) null);
            // The GCHandle lets native code carry a reference to the holder as an IntPtr, which
            // OnQueryCallback turns back into the object.
            var gcHandle = GCHandle.Alloc(list);
            BFSocialPersonCacheQueryAll(new OnQueryDelegate(OnQueryCallback), (IntPtr)gcHandle, (int)sortOptions);
            // Freed as soon as the call returns, so the result is seen only if the callback ran
            // during the native call.
            gcHandle.Free();
            // Null if the callback never stored a result; an empty payload gives an empty list
            // instead.
            return list.Item1;
        }

        /// <summary>
        /// sortOptions defaults to None in this overload only, unlike the other query methods.
        /// </summary>
        public List<Person> QueryAll(string ownerId, SocialPersonCacheQuerySortOptions sortOptions = SocialPersonCacheQuerySortOptions.None)
        {
            var list = Tuple.Create((List<Person>) null);
            var gcHandle = GCHandle.Alloc(list);
            BFSocialPersonCacheQueryAllForOwner(new OnQueryDelegate(OnQueryCallback), (IntPtr)gcHandle, ownerId, (int)sortOptions);
            gcHandle.Free();
            return list.Item1;
            
        }

        public List<Person> QueryById(string personId, SocialPersonCacheQuerySortOptions sortOptions)
        {
            var list = Tuple.Create((List<Person>) null);
            var gcHandle = GCHandle.Alloc(list);
            BFSocialPersonCacheQueryById(new OnQueryDelegate(OnQueryCallback), (IntPtr)gcHandle, personId, (int)sortOptions);
            gcHandle.Free();
            return list.Item1;
        }
        
		/// <summary>
		/// Owner overload of QueryById; the owner id is passed to native code before the person id.
		/// </summary>
		public List<Person> QueryById(string ownerId, string personId, SocialPersonCacheQuerySortOptions sortOptions)
        {
			var list = Tuple.Create((List<Person>) null);
            var gcHandle = GCHandle.Alloc(list);
            BFSocialPersonCacheQueryByIdForOwner(new OnQueryDelegate(OnQueryCallback), (IntPtr)gcHandle, ownerId, personId, (int)sortOptions);
            gcHandle.Free();
            return list.Item1;
        }

        public List<Person> QueryByIdAndProvider(string personId, string providerId, SocialPersonCacheQuerySortOptions sortOptions)
        {
            var list = Tuple.Create((List<Person>) null);
            var gcHandle = GCHandle.Alloc(list);
            BFSocialPersonCacheQueryByIdAndProvider(new OnQueryDelegate(OnQueryCallback), (IntPtr)gcHandle, personId, providerId, (int)sortOptions);
            gcHandle.Free();
            return list.Item1;
        }
        
		/// <summary>
		/// Arguments reach native code in the order owner, person, provider.
		/// </summary>
		public List<Person> QueryByIdAndProvider(string ownerId, string personId, string providerId, SocialPersonCacheQuerySortOptions sortOptions)
        {
			var list = Tuple.Create((List<Person>) null);
            var gcHandle = GCHandle.Alloc(list);
            BFSocialPersonCacheQueryByIdAndProviderAndOwner(new OnQueryDelegate(OnQueryCallback), (IntPtr)gcHandle, ownerId, personId, providerId, (int)sortOptions);
            gcHandle.Free();
            return list.Item1;
        }

        public List<Person> QueryAllForProvider(string providerId, SocialPersonCacheQuerySortOptions sortOptions)
        {
            var list = Tuple.Create((List<Person>) null);
            var gcHandle = GCHandle.Alloc(list);
            BFSocialPersonCacheQueryAllForProvider(new OnQueryDelegate(OnQueryCallback), (IntPtr)gcHandle, providerId, (int)sortOptions);
            gcHandle.Free();
            return list.Item1;
        }

        public List<Person> QueryAllForProvider(string ownerId, string providerId, SocialPersonCacheQuerySortOptions sortOptions)
        {
			var list = Tuple.Create((List<Person>) null);
            var gcHandle = GCHandle.Alloc(list);
            BFSocialPersonCacheQueryAllForProviderAndOwner(new OnQueryDelegate(OnQueryCallback), (IntPtr)gcHandle, ownerId, providerId, (int)sortOptions);
            gcHandle.Free();
            return list.Item1;
        }

		/// <summary>
		/// Results use the same Person list shape as the other queries, filled by OnQueryCallback.
		/// </summary>
		public List<Person> QueryOwners(SocialPersonCacheQuerySortOptions sortOptions)
        {
			var list = Tuple.Create((List<Person>) null);
            var gcHandle = GCHandle.Alloc(list);
            BFSocialPersonCacheQueryOwners(new OnQueryDelegate(OnQueryCallback), (IntPtr)gcHandle, (int)sortOptions);
            gcHandle.Free();
            return list.Item1;
        }

		public List<Person> QueryOwnersForProvider(string providerId, SocialPersonCacheQuerySortOptions sortOptions)
        {
			var list = Tuple.Create((List<Person>) null);
			var gcHandle = GCHandle.Alloc(list);
            BFSocialPersonCacheQueryOwnersForProvider(new OnQueryDelegate(OnQueryCallback), (IntPtr)gcHandle, providerId, (int)sortOptions);
            gcHandle.Free();
            return list.Item1;
        }

		public void ActivateProvider(string providerId)
        {
			BFSocialPersonCacheActivateProvider(providerId);
        }

		public void DeactivateProvider(string providerId)
        {
			BFSocialPersonCacheDeactivateProvider(providerId);
        }

		/// <summary>
		/// The holder starts with an empty list, so the result is empty rather than null when
		/// native code reports no names or skips the callback.
		/// </summary>
		public List<string> GetActiveProviders()
        {
            Tuple<List<string>> providers = Tuple.Create(new List<string>());
            GCHandle gch = GCHandle.Alloc(providers);
            // Names arrive only through GetProvidersCallback, which appends them to the holder's
            // list.
            BFSocialPersonCacheGetActiveProviders(new GetProvidersDelegate(GetProvidersCallback), (IntPtr)gch);
            gch.Free();
            return providers.Item1;
        }

		public List<string> GetProviders()
        {
            Tuple<List<string>> providers = Tuple.Create(new List<string>());
            GCHandle gch = GCHandle.Alloc(providers);
            BFSocialPersonCacheGetProviders(new GetProvidersDelegate(GetProvidersCallback), (IntPtr)gch);
            gch.Free();
            return providers.Item1;
        }

		/// <summary>
		/// Returns the native value unchanged.
		/// </summary>
		public int GetProviderRefreshToken(string providerId)
        {
			return BFSocialPersonCacheGetProviderRefreshToken(providerId);
        }
    }
}
