/*
 * Yields up to four timed waits, fewer when maxRetries is smaller; each table entry is divided by
 * 1000, so 2000, 4000, 6000 and 6000 become delays of 2, 4, 6 and 6.
 */
using System.Collections;
using Dalrovik.Platform.Coroutines;
using Dalrovik.Beast.Internal;

namespace Dalrovik.Beast.Internal
{
    public class ExponentialBackoff
    {
        public ExponentialBackoff() 
        {
        }

        public static IEnumerator Do(Beast beast, int maxRetries)
        {
            var backoffs = new double[] {
                2000.0, 4000.0, 6000.0, 6000.0
            };

            int i = 0;
            // A maxRetries of zero or less yields nothing.
            while (i < backoffs.Length && i < maxRetries) {
                double currentRetryMs = backoffs[i];
                yield return new BeastTimeRoutine(beast, (float)(currentRetryMs / 1000.0));

                i++;
            }
        }
    }
}
