/*
 * A routine that completes once a delay has passed, measured on the environment's real-time clock
 * from the first Step rather than from construction.
 */
using System;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast
{
    public class BeastTimeRoutine: BasicRoutine
    {
        IEnvironment environ;
        Func<double> getDelay;
        double firstStepTime;
        bool steppedOnce;

        public BeastTimeRoutine(Beast beast, double delay)
        {
            environ = beast.Environment;
            getDelay = () => delay;
        }

        public BeastTimeRoutine(Beast beast, Func<double> getDelay)
        {
            environ = beast.Environment;
            this.getDelay = getDelay;
        }

        public double Delay {
            get {
                return getDelay();
            }
        }

        public override void Step()
        {
            if (Done) {
                return;
            }

            double now = environ.RealtimeSinceAppStart;
            if (!steppedOnce) {
                firstStepTime = now;
                steppedOnce = true;
            }

            // Delay is re-read on every step, so a Func can change it mid-wait; e.g. a first step
            // at 10.0 with delay 2.0 completes on the first step where now reaches 12.0.
            if (now - firstStepTime >= Delay) {
                state = RoutineState.Completed;
            }
        }
    }
}
