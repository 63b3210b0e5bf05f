// The engine's part and no more: makes a GameObject with the behaviour named on the command line,
// calls Start(), then Update() once a frame, and passes pause, unpause and quit on as the engine
// would (type "pause", "unpause" or "quit" on standard input; Ctrl+C quits). It ends on quit, when
// an engine-hosted test reports through IntegrationTest (or its test routine ends without a report,
// which is a failure), or after the frames asked for. "--set Field=true" ticks a public bool field of
// the behaviour before it starts, as one would on the scene object.
//   Host [behaviour type] [--frames N] [--set Field=true|false]...
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string typeName = "Dalrovik.Beast.BeastBehavior";
            int frames = int.MaxValue;
            var fields = new System.Collections.Generic.List<string>();
            for (int i = 0; i < args.Length; ++i)
            {
                if (args[i] == "--frames") frames = int.Parse(args[++i]);
                else if (args[i] == "--set") fields.Add(args[++i]);
                else typeName = args[i];
            }

            Type type = typeof(Dalrovik.Beast.BeastBehavior).Assembly.GetTypes().FirstOrDefault(t => t.FullName == typeName || t.Name == typeName);
            if (type == null)
            {
                Console.Error.WriteLine("no behaviour named " + typeName);
                return 2;
            }

            var commands = new BlockingCollection<string>();
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; commands.Add("quit"); };
            new Thread(() => { string line; while ((line = Console.ReadLine()) != null) commands.Add(line.Trim()); }) { IsBackground = true }.Start();

            var gameObject = new GameObject(type.Name);
            Component behaviour = gameObject.AddComponent(type);
            foreach (string field in fields)
            {
                string[] nameValue = field.Split('=');
                type.GetField(nameValue[0]).SetValue(behaviour, bool.Parse(nameValue[1]));
            }
            Call(behaviour, "Start");

            IEnumerator pauseRoutine = null;
            // An engine-hosted test runs its test in this list of routines.
            FieldInfo testRoutines = type.GetField("routines", BindingFlags.Instance | BindingFlags.NonPublic);
            string ended = null;
            for (int frame = 0; frame < frames; ++frame)
            {
                string command;
                if (commands.TryTake(out command))
                {
                    if (command == "quit") break;
                    if (command == "pause" || command == "unpause")
                    {
                        pauseRoutine = Call(behaviour, "OnApplicationPause", command == "pause") as IEnumerator;
                    }
                }
                // Like the engine, a coroutine returned by an event is stepped once a frame.
                if (pauseRoutine != null && !pauseRoutine.MoveNext()) pauseRoutine = null;

                Time.frameCount = frame + 1;
                Time.deltaTime = 1 / 60f;
                Call(behaviour, "Update");
                if (IntegrationTest.HasResult(gameObject)) break;
                if (testRoutines != null && ((Dalrovik.Platform.Coroutines.Routines)testRoutines.GetValue(behaviour)).Count == 0)
                {
                    ended = "the test ended without a report: " + lastException;
                    break;
                }
                Thread.Sleep(16);
            }

            Call(behaviour, "OnApplicationQuit");
            Call(behaviour, "OnDestroy");

            if (ended != null)
            {
                Console.WriteLine("FAIL " + type.Name + ": " + ended);
                return 1;
            }
            if (IntegrationTest.HasResult(gameObject))
            {
                string reason;
                bool failed = IntegrationTest.HasFailed(gameObject, out reason);
                Console.WriteLine(failed ? "FAIL " + type.Name + ": " + reason : "PASS " + type.Name);
                return failed ? 1 : 0;
            }
            return 0;
        }

        private static Exception lastException;

        /// <summary>
        /// Calls an engine event by name, if the behaviour has it; like the engine, an exception is
        /// logged and the program goes on.
        /// </summary>
        private static object Call(Component behaviour, string name, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null);
            if (method == null) return null;
            try
            {
                return method.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                lastException = e.InnerException;
                return null;
            }
        }
    }
}
