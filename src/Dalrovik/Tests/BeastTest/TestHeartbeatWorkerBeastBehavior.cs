/*
 * Exercises HeartbeatWorker as a coroutine test. Each case builds a worker from a container tied
 * to the test's Beast and a work callback. It then starts the worker at a fixed or variable
 * period, waits a set time and checks how many times the callback bumped the shared counter.
 * HandleTest runs the cases one after another, each awaited. The cases share counter and
 * throwError, so each one resets counter first.
 */
using System.Collections;
using Dalrovik.Beast;
using Dalrovik.Beast.Internal;
using Dalrovik.Platform.Coroutines;
using UnityEngine;

namespace Dalrovik.Tests.BeastTest {
class TestHeartbeatWorkerBeastBehavior : TestBaseBeastBehavior {
  /// <summary>
  /// Minimal BeastContainer that holds the given Beast, so a HeartbeatWorker can be bound to the
  /// test's Beast. DoDispose wraps Dispose in a MethodRoutine and runs it through ServiceViaBeast.
  /// </summary>
  class TestDisposed: Beast.BeastContainer {
    public TestDisposed(Beast.Beast beast) {
      this.Beast = beast;
    }

    public IRoutine DoDispose() {
      return this.ServiceViaBeast (new MethodRoutine (doDispose()));
    }

    private IEnumerator doDispose() {
      Dispose();
      yield break;
    }
  }

  /// <summary>
  /// Read by DoWork on each beat. While it is true the callback throws before incrementing, so
  /// beats leave counter unchanged.
  /// </summary>
  private bool throwError = false;
  /// <summary>
  /// Counts callback runs that got past the error check.
  /// </summary>
  private int counter = 0;

  public TestHeartbeatWorkerBeastBehavior () {
  }

  protected override IEnumerator HandleTest() {
    yield return TestVariableFrequency();
    yield return TestBasics();
    yield return TestInitialWait();
    Pass();
  }

  private IEnumerator TestBasics() {
    counter = 0;
    using (var heartbeat = new HeartbeatWorker(
      new TestDisposed(Beast), DoWork, "TestBasics")) {

      // Runs the callback once without Start, so counter goes from 0 to 1.
      yield return heartbeat.ForceHeartbeat();
      if (counter != 1) {
        Fail("Work did not complete");
      }

      // The first beat is expected right away, then every 0.2 s. In the 0.8 s wait that gives runs
      // near 0, 0.2, 0.4 and 0.6, hence the expected +4.
      heartbeat.Start(0.2f);
      var counterBefore = counter;
      yield return new TimeRoutine(0.8f);
      if (counter != counterBefore + 4) {
        Fail(string.Format("Work did not complete: expected {0}, obtained {1}", counterBefore + 4, counter));
      }

      // Test restarting errors
      bool threw = false;
      try {
        heartbeat.Start(100f);
      } catch (System.InvalidOperationException) {
        threw = true;
      }
      if (!threw)
        Fail("Starting while started should throw an exception");

      yield return heartbeat.Stop();

      // Restarting with a slow frequency should not work until we have waited
      // half a minute (should not be immediate, since we should account for
      // priod of the last wait)
      heartbeat.Start(0.75f);
      counterBefore = counter;
      // With a 0.75 s period the immediate beat gives +1 within the first 0.25 s. The next beat is
      // not due until 0.75 s, so the following 0.25 s wait (0.5 s in total) must add nothing.
      yield return new TimeRoutine(0.25f);
      if (counter != counterBefore + 1) {
        Fail("Work should have ran once after restarting with slow frequency");
      }
      counterBefore = counter;
      yield return new TimeRoutine(0.25f);
      if (counter != counterBefore) {
        Fail("Work should have not completed again after only a fast beat wait with a slow frequency");
      }
      // True restart
      yield return heartbeat.Stop();
      heartbeat.Start(0.2f);
      counterBefore = counter;
      // 0.375 s covers the beats at 0 and 0.2 but stops short of the one at 0.4, so the count is
      // exactly +2.
      yield return new TimeRoutine(0.375f);
      if (counter != counterBefore + 2) {
        Fail(string.Format("Work should have resumed and ran twice: expected {0}, obtained {1}", counterBefore + 2, counter));
      }

      // Ensure that after we stop we still dont get any extra work
      yield return heartbeat.Stop();
      counterBefore = counter;
      yield return new TimeRoutine(0.25f);
      if (counter != counterBefore) {
        Fail("Work should stopped after ending heartbeat");
      }

      // Now test errors
      throwError = true;
      heartbeat.Start(0.2f);
      counterBefore = counter;
      // Five 0.25 s waits span several 0.2 s beats, and DoWork throws on each one, so counter must
      // not move.
      for (int i = 0; i < 5; ++i) {
        yield return new TimeRoutine(0.25f);
      }
      if (counter != counterBefore) {
        Fail("Work should not happen at all with errors being thrown");
      }
      throwError = false;
      yield return new TimeRoutine(0.25f);
      // Only a lower bound. The worker is expected to survive the thrown errors and reach at least
      // one successful beat within 0.25 s.
      if (counter < counterBefore + 1) {
        Fail("After errors are disabled, work should continue");
      }
    }
  }

  private IEnumerator TestVariableFrequency() {
    counter = 0;
    using (var heartbeat = new HeartbeatWorker(
      new TestDisposed(Beast), DoWork, "TestVariableFrequency")) {

      var fast = true;
      double fastBeat = 0.2;
      double slowBeat = 0.5;
      double wait = 0.1;

      var counterBefore = counter;
      // The test expects the period delegate to be consulted for each beat, so flipping fast
      // changes the spacing without a restart. Beats 0.2 s apart within 0.9 s give +4.
      heartbeat.Start(() => { return fast ? fastBeat : slowBeat; });

      yield return this.Beast.AddRoutine(new BeastTimeRoutine(
        this.Beast, (float)(fastBeat * 4 + 0.1)));

      if (counter != counterBefore + 4) {
        Fail(string.Format("Work did not complete: expected {0}, obtained {1}", counterBefore + 4, counter));
      }

      counterBefore = counter;
      fast = false;

      // After switching to slow, 4 × 0.5 s + 0.1 s = 2.1 s is expected to hold exactly four more
      // beats.
      yield return new BeastTimeRoutine(this.Beast, (float)(slowBeat * 4 + wait));

      if (counter != counterBefore + 4) {
        Fail(string.Format("Work did not complete: expected {0}, obtained {1}", counterBefore + 4, counter));
      }

      counterBefore = counter;
      fast = true;

      yield return new BeastTimeRoutine(this.Beast, (float)(fastBeat * 4 + wait));

      if (counter != counterBefore + 4) {
        Fail(string.Format("Work did not complete: expected {0}, obtained {1}", counterBefore + 4, counter));
      }

      // Ensure that after we stop we still dont get any extra work
      yield return heartbeat.Stop();
      counterBefore = counter;
      yield return new BeastTimeRoutine(this.Beast, (float)(fastBeat * 4 + wait));
      if (counter != counterBefore) {
        Fail("Work should stopped after ending heartbeat");
      }

      // Restart without waiting for fast-to-slow transition
      counterBefore = counter;

      heartbeat.Start(() => { return fast ? fastBeat : slowBeat; });
      counterBefore = counter;

      yield return new BeastTimeRoutine(this.Beast, (float)(fastBeat * 4));

      if (counter != counterBefore + 4) {
        Fail(string.Format("Work did not complete: expected {0}, obtained {1}", counterBefore + 4, counter));
      }


      yield return heartbeat.Stop();
    }
  }

  private IEnumerator TestInitialWait() {
    counter = 0;
    using (var heartbeat = new HeartbeatWorker(
      new TestDisposed(Beast), DoWork, "TestInitialWait")) {

      // Set before Start so the first beat waits a full 0.5 s period. After 0.1 s counter must
      // still be 0.
      heartbeat.StartWaitsInitially = true;
      heartbeat.Start(0.5f);

      yield return this.Beast.AddRoutine(new BeastTimeRoutine(
        this.Beast, 0.1f));

      if (counter != 0) {
        Fail("counter should not have updated before initial wait is up");
      }
    }
  }

  private IEnumerator TestCancellation() {
    counter = 0;
    using (var heartbeat = new HeartbeatWorker(
      new TestDisposed(Beast), DoFatalWork, "TestCancellation")) {

      float wait = 0.3f;
      heartbeat.Start(wait);
      yield return this.Beast.AddRoutine(new BeastTimeRoutine(
        this.Beast, wait+0.1f));

      if (counter != 1) {
        Fail("counter should have updated");
      }
      throwError = true;

      yield return this.Beast.AddRoutine(new BeastTimeRoutine(
        this.Beast, wait+0.1f));

      if (counter != 1) {
        Fail("counter should not have updated after shutdown");
      }

      if (heartbeat.Started) {
        Fail("should not be started after fatal exception");
      }
    }
  }

  /// <summary>
  /// Heartbeat callback. It throws UnrecoverableError with TemporarilyUnavailable while throwError
  /// is set; otherwise it counts and logs one run.
  /// </summary>
  private IEnumerator DoWork() {
    if (throwError) {
      throw new UnrecoverableError(ErrorCode.TemporarilyUnavailable);
    }
    ++counter;
    UnityEngine.Debug.LogFormat("counter == {0}", counter);
    yield break;
  }

  private IEnumerator DoFatalWork() {
    if (throwError) {
      throw new UnrecoverableError(ErrorCode.InternalError);
    }
    ++counter;
    UnityEngine.Debug.LogFormat("counter == {0}", counter);
    yield break;
  }
}
}
