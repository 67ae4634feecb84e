/*
 * Thin wrappers over the .NET thread pool, plus DoParallel. DoParallel splits a sequence into a
 * fixed number of lists and runs the action once per list on the thread pool with a shared
 * parameter. It then waits for all of them, disposes the tasks and forces a full garbage
 * collection.
 */
using Mivolix.DeviceAdmin.Agent.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
    public static class ThreadPoolUtility
    {
        public static int GetMaxWorkerThread()
        {
            int threadMax;
            int dummy;
            // Only the worker-thread maximum is returned; the I/O completion maximum is discarded.
            ThreadPool.GetMaxThreads(out threadMax, out dummy);
            return threadMax;
        }

        public static void SetMinWorkerThread(int min)
        {
            ArgumentChecker.ThrowIfOutOfRange(min, 1, int.MaxValue, "min");

            int dummy;
            int nowMin;
            ThreadPool.GetMinThreads(out nowMin, out dummy);
            // Passing back the current I/O completion minimum means only the worker minimum
            // changes.
            ThreadPool.SetMinThreads(min, dummy);
        }


        public static void DoParallel<T1, T2>(IEnumerable<T1> array, int separation, T2 parameter, Action<IEnumerable<T1>, T2> action)
        where T1 : class
        where T2 : class
        {
            ArgumentChecker.ThrowIfNull(array, "array");
            ArgumentChecker.ThrowIfOutOfRange(separation, 1, int.MaxValue, "separation");
            ArgumentChecker.ThrowIfNull(action, "action");

            // Classify to [separation] list.
            var list = new List<T1>[separation];
            foreach (int index in Enumerable.Range(0, separation))
            {
                list[index] = new List<T1>();
            }

            int count = 0;
            foreach (T1 value in array)
            {
                // Items are split round-robin: with 5 items and separation 2, items 0, 2 and 4 go
                // to the first list and items 1 and 3 to the second. Lists stay empty when there
                // are fewer items than separation, yet each still gets a task.
                var index = count % separation;
                count++;
                list[index].Add(value);
            }

            // Create task
            var tasks = new Task[separation];
            foreach (int index in Enumerable.Range(0, separation))
            {
                // Each task closes over its own list, but every task receives the same parameter
                // object, so the action must tolerate concurrent use of it.
                var localArray = list[index];
                tasks[index] = Task.Factory.StartNew(() =>
                {
                    action(localArray, parameter);
                });
            }

            // If any action throws, WaitAll throws an AggregateException once all tasks end, and
            // the disposal and collection below are skipped.
            Task.WaitAll(tasks);
            for (int i = 0; i < tasks.Length; i++)
            {
                if (tasks[i] != null)
                {
                    tasks[i].Dispose();
                    tasks[i] = null;
                }
            }

            tasks = null;
            GC.Collect(2);
            GC.WaitForPendingFinalizers();
            GC.Collect(2);
        }

    }
}
