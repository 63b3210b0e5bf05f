/*
 * Coroutine helpers that spread work over an enumerable across several frames. Each one either
 * keeps to a time budget measured with a Stopwatch or handles a fixed item count, and yields null
 * to wait for the next frame.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Guts.Utilities
{
    public static class BoundForeach
    {
        /// <summary>
        /// At least one item runs before any yield; for example, with a 5 ms budget and 2 ms items,
        /// three items run (6 ms) before the first null.
        /// </summary>
        public static IEnumerator Run<T>(IEnumerable<T> enumerable, Action<T> action, double maxMilliseconds)
        {
            var timer = new Stopwatch();
            timer.Start();

            foreach (T item in enumerable)
            {
                action(item);
                if (timer.ElapsedMilliseconds >= maxMilliseconds)
                {
                    yield return null; // yield next frame
                    timer.Reset();
                    timer.Start();
                }
            }
        }

        public static IEnumerator RunCoroutine<T>(IEnumerable<T> enumerable, Func<T,IRoutine> func, double maxMilliseconds)
        {
            var timer = new Stopwatch();
            timer.Start();

            foreach (T item in enumerable)
            {
                IRoutine funcResult = func(item);
                if (funcResult != null)
                {
                    // The stopwatch keeps running while the routine is awaited, so that wait
                    // counts toward the budget.
                    yield return funcResult;
                }

                if (timer.ElapsedMilliseconds >= maxMilliseconds)
                {
                    yield return null; // yield next frame
                    timer.Reset();
                    timer.Start();
                }
            }
        }

        /// <summary>
        /// Yields after every batch, including the last partial one. For example, 5 items with
        /// perFrame 2 give batches of 2, 2 and 1 with three yields, and an empty sequence still
        /// yields once.
        /// </summary>
        public static IEnumerator RunPerFrame<T>(IEnumerable<T> enumerable, Action<T> action, int perFrame)
        {
            bool finished = false;
            IEnumerator<T> en = enumerable.GetEnumerator();

            while (!finished)
            {
                for (int i = 0; i < perFrame; i++)
                {
                    if (!en.MoveNext())
                    {
                        finished = true;
                        break;
                    }
                    else
                    {
                        action(en.Current);
                    }
                }
                yield return null;
            }
        }
    }
}
