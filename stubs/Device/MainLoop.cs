// Part of the Android device stand-in: the app's main thread. Work posted to it (awaits resuming,
// Device.BeginInvokeOnMainThread) runs in order on the thread that drives the device, and it counts
// the app's async void handlers that have not finished yet.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace HandheldDevice
{
    internal sealed class MainLoop : SynchronizationContext
    {
        private readonly BlockingCollection<(SendOrPostCallback Callback, object State)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        private int running;

        public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));

        public override void Send(SendOrPostCallback d, object state) => d(state);

        public override void OperationStarted() => Interlocked.Increment(ref running);

        public override void OperationCompleted() => Interlocked.Decrement(ref running);

        /// <summary>
        /// Runs posted work until nothing is queued and every handler has finished or waits for
        /// the person (an open dialog).
        /// </summary>
        public void RunUntilIdle(Func<bool> waitingForPerson, TimeSpan timeout)
        {
            SetSynchronizationContext(this);
            var deadline = DateTime.UtcNow + timeout;
            while (true)
            {
                while (queue.TryTake(out var work))
                {
                    work.Callback(work.State);
                }
                if (Volatile.Read(ref running) <= 0 || waitingForPerson())
                {
                    return;
                }
                var left = deadline - DateTime.UtcNow;
                if (left <= TimeSpan.Zero || !queue.TryTake(out var next, left))
                {
                    throw new TimeoutException("The app did not finish its work in " + timeout);
                }
                next.Callback(next.State);
            }
        }
    }
}
