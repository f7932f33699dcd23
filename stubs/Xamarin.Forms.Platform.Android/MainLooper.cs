// Part of the Xamarin.Forms.Platform.Android stand-in (no Xamarin.Forms type of its own): the app's main
// thread, as Android's main looper. Work posted to it runs one item at a time on a thread of its own, whose
// SynchronizationContext brings awaits back to it, as on a device. A host or test runs its calls into the
// app on it with Invoke, and waits with WaitIdle until the app has nothing left to do.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Xamarin.Forms.Platform.Android
{
    public static class MainLooper
    {
        static readonly object _lock = new object();
        static readonly Queue<Action> _queue = new Queue<Action>();
        static readonly List<Exception> _unhandled = new List<Exception>();
        static Thread _thread;
        static int _pending;

        public static bool IsMainThread => Thread.CurrentThread == _thread;

        /// <summary>
        /// Queues the action to run on the main thread after the work queued before it.
        /// </summary>
        public static void Post(Action action)
        {
            lock (_lock)
            {
                if (_thread == null)
                {
                    _thread = new Thread(Loop) { IsBackground = true, Name = "main" };
                    _thread.Start();
                }
                _queue.Enqueue(action);
                _pending++;
                Monitor.PulseAll(_lock);
            }
        }

        /// <summary>
        /// Runs the action on the main thread and waits for it; its exception is thrown here.
        /// </summary>
        public static void Invoke(Action action)
        {
            Invoke<object>(() =>
            {
                action();
                return null;
            });
        }

        public static T Invoke<T>(Func<T> function)
        {
            if (IsMainThread)
                return function();
            T result = default;
            ExceptionDispatchInfo error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try
                    {
                        result = function();
                    }
                    catch (Exception e)
                    {
                        error = ExceptionDispatchInfo.Capture(e);
                    }
                    done.Set();
                });
                done.Wait();
            }
            error?.Throw();
            return result;
        }

        /// <summary>
        /// Waits until no work is queued or running and no async void method begun on the main thread
        /// (an event handler, a command) is still running. False when the timeout passes first. An
        /// exception that escaped the app's work on the main thread (on a device, the crash) is thrown here.
        /// </summary>
        public static bool WaitIdle(TimeSpan timeout)
        {
            DateTime deadline = DateTime.UtcNow + timeout;
            lock (_lock)
            {
                while (_pending > 0)
                {
                    TimeSpan remaining = deadline - DateTime.UtcNow;
                    if (remaining <= TimeSpan.Zero)
                        return false;
                    Monitor.Wait(_lock, remaining);
                }
                if (_unhandled.Count > 0)
                {
                    Exception error = _unhandled[0];
                    _unhandled.Clear();
                    ExceptionDispatchInfo.Capture(error).Throw();
                }
                return true;
            }
        }

        static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext());
            while (true)
            {
                Action action;
                lock (_lock)
                {
                    while (_queue.Count == 0)
                        Monitor.Wait(_lock);
                    action = _queue.Dequeue();
                }
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("E/AndroidRuntime: FATAL EXCEPTION: main " + e);
                    lock (_lock)
                    {
                        _unhandled.Add(e);
                    }
                }
                Done();
            }
        }

        static void Done()
        {
            lock (_lock)
            {
                _pending--;
                Monitor.PulseAll(_lock);
            }
        }

        /// <summary>
        /// Counts the async void methods begun on the main thread until they end, so WaitIdle waits for them.
        /// </summary>
        sealed class LooperSynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
                MainLooper.Post(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                Invoke(() => d(state));
            }

            public override void OperationStarted()
            {
                lock (_lock)
                {
                    _pending++;
                }
            }

            public override void OperationCompleted()
            {
                Done();
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
