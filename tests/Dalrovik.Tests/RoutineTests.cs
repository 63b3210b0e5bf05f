/*
 * Checks the coroutine types. MethodRoutine carries a typed return value out of an iterator,
 * SplitRoutine and SequenceRoutine combine routines and actions, ExceptionRoutine adds catch and
 * finally handlers, and Routines runs a set of them. The tests advance routines by hand with Step,
 * and the iterators yield null to take one step at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dalrovik.Platform.Coroutines;
using Xunit;

namespace Dalrovik.Tests
{
    public class RoutineTests
    {
        /// <summary>
        /// Steps until Done or until maxSteps is reached, so a routine that never finishes stops
        /// after 100 steps instead of hanging, and the caller's asserts then fail.
        /// </summary>
        static void Run(IRoutine routine, int maxSteps = 100)
        {
            for (int i = 0; i < maxSteps && !routine.Done; ++i) routine.Step();
        }

        /// <summary>
        /// Yields null once per frame, then a Return&lt;int&gt; holding the value, which
        /// MethodRoutine takes as its result.
        /// </summary>
        static IEnumerator Answer(int frames, int value)
        {
            for (int i = 0; i < frames; ++i) yield return null;
            yield return new Return<int>(value);
        }

        static IEnumerator Throws()
        {
            yield return null;
            throw new InvalidOperationException("boom");
        }

        [Fact]
        public void MethodRoutineYieldsItsReturnValue()
        {
            var routine = new MethodRoutine<int>(Answer(2, 42));
            // Return is tested as a bool here; it reads false before the routine has run.
            Assert.False(routine.Return);
            Run(routine);
            Assert.Equal(RoutineState.Completed, routine.State);
            Assert.True(routine.Return.HasValue);
            Assert.Equal(42, routine.Return.Value);
        }

        [Fact]
        public void MethodRoutineRefusesAReturnOfAnotherType()
        {
            // Answer returns an int, so a string routine ends with a TypeMismatchException instead
            // of a value.
            var routine = new MethodRoutine<string>(Answer(0, 1));
            Run(routine);
            Assert.IsType<TypeMismatchException>(routine.Exception);
        }

        [Fact]
        public void SplitWaitsForAllAndSequenceRunsInOrder()
        {
            var order = new List<string>();
            // The split holds a three-frame routine and an action. The sequence starts it only
            // after "a" runs, and adds "b" only once the split completes.
            var split = new SplitRoutine(Answer(3, 1), new Action(() => order.Add("split")));
            var sequence = new SequenceRoutine(new Action(() => order.Add("a")), split, new Action(() => order.Add("b")));
            Run(sequence);
            Assert.Equal(RoutineState.Completed, split.State);
            Assert.Equal(new[] { "a", "split", "b" }, order);
        }

        [Fact]
        public void ExceptionRoutineCatchesAndRunsFinally()
        {
            Exception caught = null;
            bool finallyRan = false;
            var routine = new ExceptionRoutine(Throws())
                .Catch<InvalidOperationException>(e => caught = e)
                .Finally(() => finallyRan = true);
            Run(routine);
            Assert.Equal("boom", caught.Message);
            Assert.True(finallyRan);
            // A caught exception leaves the routine's Exception null.
            Assert.Null(routine.Exception);
        }

        [Fact]
        public void AnUncaughtExceptionKillsTheRoutineAndRoutinesRethrowsIt()
        {
            var routines = new Routines();
            routines.Add(Throws());
            // The first Update runs to the yield; the second resumes into the throw, rethrows it
            // and leaves the set empty.
            routines.Update();
            Assert.Throws<InvalidOperationException>(() => routines.Update());
            Assert.Equal(0, routines.Count);
        }
    }
}
