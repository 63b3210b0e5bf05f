/*
 * Exercises the Guts layer: the tagged JSON serializer and its type database, range sampling,
 * GameObject hierarchy helpers, hashing, frame-spread iteration, layered property lookup,
 * context-based injection, object pools, the phased prefab loader and the message bus. Each test
 * builds its own objects. Step.Log is static, so the loader test clears it before use. Scene tests
 * create real GameObjects and call lifecycle methods such as Setup and OnDestroy directly, so the
 * assertions depend on the call order within each test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Dalrovik.Guts;
using Dalrovik.Guts.Larva;
using Dalrovik.Guts.Loading;
using Dalrovik.Guts.Math;
using Dalrovik.Guts.Messages;
using Dalrovik.Guts.Pooling;
using Dalrovik.Guts.Properties;
using Dalrovik.Guts.Serialization;
using Dalrovik.Guts.Utilities;
using Dalrovik.Platform.Coroutines;
using UnityEngine;
using Xunit;
using PTree = Dalrovik.Guts.PTree.PTree;
using Range = Dalrovik.Guts.Math.Range;

namespace Dalrovik.Tests
{
    public class GutsTests
    {
        [Fact]
        public void TaggedValuesRoundTripThroughTheTypeDatabase()
        {
            // Expected as whole Unix seconds. 1588748889 is this UTC time with no fraction, so the
            // value read back compares equal.
            var when = new DateTime(2020, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            // Each tagged value is written as a two-element array of tag and payload string.
            // Range(3, 1.5f) comes out as "1.5_3", with the lower bound first even though the
            // arguments gave it second.
            string json = Serialization.Serialize(new List<object> { (GutsDateTime)when, new Range(3, 1.5f) });
            Assert.Equal("[[\"_gDT\",1588748889],[\"_gRange\",\"1.5_3\"]]", json);

            // The tag at the head of each pair picks the type, so the list holds typed values
            // again, not raw arrays.
            var back = (List<object>)Serialization.Deserialize(json);
            Assert.Equal(when, (DateTime)(GutsDateTime)back[0]);
            var range = (Range)back[1];
            Assert.Equal(1.5f, range.Lower);
            // 2 lies between 1.5 and 3 and 3.5 is above them, so the swapped constructor arguments
            // still give the span 1.5 to 3.
            Assert.True(range.Contains(2) && !range.Contains(3.5f));
            Assert.Equal(typeof(GutsDateTime), TypeDatabase.GetTypeForTag("_gDT"));
            // An unknown tag yields null, not an exception.
            Assert.Null(TypeDatabase.GetTypeForTag("nope"));
        }

        /// <summary>
        /// With this tag and converter, the enum is written as a tagged pair holding its name, not
        /// its number.
        /// </summary>
        [SerializationTag("_tSpeed")]
        [Newtonsoft.Json.JsonConverter(typeof(EnumBaseConverter))]
        enum Speed { Slow, Fast }

        [Fact]
        public void ATaggedEnumIsWrittenWithItsTagAndItsNameReadsBack()
        {
            string json = Serialization.Serialize(Speed.Fast);
            Assert.Equal("[\"_tSpeed\",\"Fast\"]", json);
            // Reads only the payload element back with plain Newtonsoft, which shows the name
            // alone recovers the member.
            Assert.Equal(Speed.Fast, Newtonsoft.Json.Linq.JArray.Parse(json)[1].ToObject<Speed>());
        }

        [Fact]
        public void RectanglesAndIntVectorsRoundTripThroughTheirTags()
        {
            string json = Serialization.Serialize(new List<object> { new Rect2 { x = -1.5f, y = 2, width = 3, height = 4.25f }, new Rect2i { x = 1, y = -2, width = 3, height = 4 }, new Vector2i { x = 5, y = 6 } });
            // Payload fields are joined with underscores in x, y, width, height order. Floats keep
            // only the digits they need, so 2f is "2" and 4.25f is "4.25".
            Assert.Equal("[[\"_gR2\",\"-1.5_2_3_4.25\"],[\"_gR2i\",\"1_-2_3_4\"],[\"_gV2i\",\"5_6\"]]", json);

            var back = (List<object>)Serialization.Deserialize(json);
            var rect = (Rect2)back[0];
            Assert.Equal(new[] { -1.5f, 2, 3, 4.25f }, new[] { rect.x, rect.y, rect.width, rect.height });
            var recti = (Rect2i)back[1];
            Assert.Equal(new[] { 1, -2, 3, 4 }, new[] { recti.x, recti.y, recti.width, recti.height });
            Assert.Equal(6, ((Vector2i)back[2]).y);
            // A two-field vector payload holding one number must fail with FormatException.
            Assert.Throws<FormatException>(() => Serialization.Deserialize("[\"_gV2i\",\"5\"]"));
        }

        [Fact]
        public void RangeSamplesStayInside()
        {
            var range = new Range(1, 2);
            // Sampling is random, so fifty draws per sampler check more than one would. Every draw
            // must pass Contains.
            for (int i = 0; i < 50; ++i)
            {
                Assert.True(range.Contains(range.RandomUniform));
                Assert.True(range.Contains(range.RandomDiscrete(0.5f)));
            }
        }

        interface IMarker { }
        class Marked : MonoBehaviour, IMarker { }

        [Fact]
        public void ExtensionsWalkTheHierarchy()
        {
            var root = new GameObject("root");
            var child = new GameObject("child");
            var grandChild = new GameObject("grandChild");
            child.transform.SetParent(root.transform, false);
            grandChild.transform.SetParent(child.transform, false);
            grandChild.AddComponent<Marked>();
            // A non-default layer on the middle object shows which objects the recursive setter
            // leaves alone.
            child.layer = 4;

            // Only objects still on layer 0 change. Root and grandChild go to 9, child keeps 4,
            // and the walk still continues below the skipped child.
            root.SetLayerRecursivelyIfDefault(9);
            Assert.Equal(new[] { 9, 4, 9 }, new[] { root.layer, child.layer, grandChild.layer });

            var names = new List<string>();
            // Breadth-first order visits each level before the next. With a single chain, that is
            // root, child, grandChild.
            root.VisitBreadthFirst(go => names.Add(go.name));
            Assert.Equal(new[] { "root", "child", "grandChild" }, names);
            // GetInterface checks only the object itself, so root gives null. The in-children
            // variant searches downward and finds the Marked component on grandChild.
            Assert.Null(root.GetInterface<IMarker>());
            Assert.NotNull(root.GetInterfaceInChildren<IMarker>());

            // Reordered (the odds of staying in order are 1 in 100!), the same items.
            var list = new List<int>();
            for (int i = 0; i < 100; ++i) list.Add(i);
            var ordered = new List<int>(list);
            list.Shuffle();
            Assert.NotEqual(ordered, list);
            list.Sort();
            Assert.Equal(ordered, list);
        }

        [Fact]
        public void Md5IsLowercaseHex()
        {
            // The expected digest is 32 lowercase hex characters, two for each byte of the 16-byte
            // MD5 result.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", EasyMD5.HashFromString("abc"));
        }

        [Fact]
        public void BoundForeachSpreadsItemsOverFrames()
        {
            var seen = new List<int>();
            // The last argument caps items per step. Five items at two per step take three steps,
            // handling 2, 2 and 1. The first step alone must show exactly two.
            var routine = new MethodRoutine(BoundForeach.RunPerFrame(new[] { 1, 2, 3, 4, 5 }, seen.Add, 2));
            routine.Step();
            Assert.Equal(2, seen.Count);
            while (!routine.Done) routine.Step();
            Assert.Equal(5, seen.Count);
        }

        [Fact]
        public void PropertiesResolveParametersDefaultsAndParents()
        {
            // The parent holds plain values. Each child entry names a parent key under "[params]",
            // and that key's value selects among the entry's keys, with "[default]" used when none
            // matches.
            var parent = new PTreePropertyDataSource(PTree.Parse("{\"speed\":2,\"level\":2,\"difficulty\":\"hard\"}"));
            var child = new PTreePropertyDataSource(PTree.Parse(
                "{\"lives\":{\"[params]\":\"level\",\"1\":9,\"2\":3,\"[default]\":5},\"score\":{\"[params]\":\"difficulty\",\"hard\":30}}"), parent);

            // Traced: the parent's level is 2, so "lives" picks key "2" and gives 3. Difficulty
            // "hard" gives score 30. "speed" is absent from the child, so it falls through to the
            // parent's 2.
            Assert.Equal(3, child.GetValue<int>("lives"));
            Assert.Equal(30, child.GetValue<int>("score"));
            Assert.Equal(2, child.GetValue<int>("speed"));
            // A key missing from both sources returns the supplied default.
            Assert.Equal(7, child.GetValue("none", 7));
            // HasLocalValue ignores the parent, so a key found only there reports false.
            Assert.False(child.HasLocalValue<int>("speed"));

            var lives = new Property<int>(child, "lives", 1);
            // Starts at -1 so the final assert proves the update event actually fired.
            int updated = -1;
            lives.UpdateEvent += v => updated = v;
            Assert.Equal(3, lives.Value);
            // Level 4 has no "4" key under lives, so the value falls to "[default]" 5. After
            // Invalidate on the parent, the child's Property reports it.
            parent.InternalData.Set("level", 4);
            parent.Invalidate();
            Assert.Equal(5, updated);
        }

        class Service { }
        class Client { [Inject] public Service Service { get; set; } }

        [Fact]
        public void TheInjectorFillsPropertiesFromTheNearestContext()
        {
            // Two nested Contexts bind the same type. The context on the transform passed to
            // Inject is nearer than its parent's, so its binding wins.
            var outer = new GameObject("outer").AddComponent<Context>();
            var inner = new GameObject("inner");
            inner.transform.SetParent(outer.transform, false);
            var near = inner.AddComponent<Context>();
            Service far = new Service(), close = new Service();
            outer.Bind<Service>(far);
            near.Bind<Service>(close);

            var client = new Client();
            Injector.Inject(client, inner.transform);
            Assert.Same(close, client.Service);
            // Binding a string as a Service is refused with BindingException, since the value is
            // not of the bound type.
            Assert.Throws<BindingException>(() => near.Bind<Service>("not a service"));
        }

        [Fact]
        public void PoolsReuseAndResetObjects()
        {
            int resets = 0;
            // The reset delegate clears a list and counts its calls, so the test can check when
            // the pool resets objects.
            var pool = new Pool<List<int>>(1, () => new List<int>(), l => { l.Clear(); resets++; });
            var first = pool.Allocate();
            first.Add(1);
            pool.Reclaim(first);
            // The reclaimed list comes back as the next allocation, already emptied by the reset
            // delegate.
            Assert.Same(first, pool.Allocate());
            Assert.Empty(first);
            // The only pooled list is handed out, so the next Allocate builds a new one.
            Assert.NotSame(first, pool.Allocate());
            // Three resets over one construction, three allocations and one reclaim show the
            // delegate runs at more points than Reclaim alone.
            Assert.Equal(3, resets);
        }

        /// <summary>
        /// Records each loader phase with its object's name in one shared log, so the test can
        /// check the global order of calls.
        /// </summary>
        class Step : MonoBehaviour, IBindable, ILoadable
        {
            /// <summary>
            /// Static and shared by every Step, so it must be cleared before each use.
            /// </summary>
            public static List<string> Log = new List<string>();
            public BindableFlags BindableStatus { get; set; }
            public LoadableFlags LoadableStatus { get; set; }
            public void InstallBindings() { Log.Add("bind " + gameObject.name); }
            public void Setup() { Log.Add("setup " + gameObject.name); }
            public void Begin() { Log.Add("begin " + gameObject.name); }
        }

        [Fact]
        public void TheLoaderRunsEachPhaseOverTheWholePrefabOnce()
        {
            var prefab = new GameObject("p");
            prefab.AddComponent<Step>();
            var child = new GameObject("c");
            child.AddComponent<Step>();
            child.transform.SetParent(prefab.transform, false);

            Step.Log.Clear();
            // The instance's root is named "p(Clone)", while the child keeps "c", as the expected
            // log shows.
            var instance = Loader.InstantiatePrefab(prefab, null, 3, true);
            Loader.StartPrefab(instance);
            // Each phase runs over every object, parent before child, before the next phase
            // starts: all binds, then all setups, then all begins.
            Assert.Equal(new[] { "bind p(Clone)", "bind c", "setup p(Clone)", "setup c", "begin p(Clone)", "begin c" }, Step.Log);
            // The layer argument, 3, is applied to the instance's root.
            Assert.Equal(3, instance.layer);
        }

        class Ping : Message { }
        class Listener : MessageBehaviour
        {
            public int Pings;
            void OnMessage(Ping ping) { Pings++; }
        }
        class ListenerObject : MessageObject
        {
            public int Pings;
            /// <summary>
            /// Takes the base Message type, so a Ping reaches it through the parameter's base type.
            /// </summary>
            void OnMessage(Message message) { Pings++; }
        }

        /// <summary>
        /// Declares no handler of its own. Only the private OnMessage inherited from ListenerObject
        /// can receive.
        /// </summary>
        class DerivedListenerObject : ListenerObject { }

        /// <summary>
        /// NoInlining keeps the listener's only strong local reference inside this frame. Once it
        /// returns, only the bus and the weak reference refer to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static WeakReference AddAndDrop(MessageBus bus)
        {
            var dropped = new ListenerObject { Messages = bus };
            bus.Add(dropped);
            return new WeakReference(dropped);
        }

        [Fact]
        public void TheBusReachesAnOnMessageOfABaseClassAndLetsGoOfADroppedReceiver()
        {
            var bus = new MessageBus();
            var derived = new DerivedListenerObject();
            bus.Add(derived);
            bus.SendMessage(new Ping());
            Assert.Equal(1, derived.Pings);

            WeakReference dropped = AddAndDrop(bus);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // After a full collection the dropped listener is gone, so the bus held it only
            // weakly. The next send must skip it and still reach derived.
            Assert.False(dropped.IsAlive);
            bus.SendMessage(new Ping());
            Assert.Equal(2, derived.Pings);
        }

        [Fact]
        public void MessagesReachRegisteredBehavioursContextsAndObjects()
        {
            var root = new GameObject("root");
            var context = root.AddComponent<MessageContext>();
            var bus = new MessageBus();
            // Both bindings sit on root's context. The listener lives on root, and the object
            // reaches it through its Transform.
            context.Bind<MessageBus>(bus);
            context.Bind<Coroutines>(root.AddComponent<Coroutines>());
            var listener = root.AddComponent<Listener>();
            var obj = new ListenerObject { Transform = root.transform };

            // The context is set up before the listener and the object, whose Setup calls register
            // them for messages.
            context.Setup();
            listener.Setup();
            obj.Setup();
            // One send reaches both the behaviour and the object, each counting once.
            obj.SendMessage(new Ping());
            Assert.Equal(1, listener.Pings);
            Assert.Equal(1, obj.Pings);

            // After OnDestroy the listener no longer receives. Its own later send still reaches
            // the object but not itself.
            listener.OnDestroy();
            listener.SendMessage(new Ping());
            Assert.Equal(1, listener.Pings);
            Assert.Equal(2, obj.Pings);

            var unbound = new GameObject("lone");
            unbound.AddComponent<Context>();
            // A context with no bus bound makes a listener's Setup throw ApplicationException.
            Assert.Throws<ApplicationException>(() => unbound.AddComponent<Listener>().Setup());
        }
    }
}
