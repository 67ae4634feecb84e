/*
 * Holds one shared set of always-running workers, given by Create, and starts, stops and toggles
 * them as a group. Start calls each worker in order, while Stop runs every worker's Stop on its
 * own task and waits for all. In both, an exception from one worker goes to the error log and the
 * rest still run.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Mivolix.DeviceAdmin.Agent.Utils;

namespace Mivolix.DeviceAdmin.Agent.ServiceCore {
    public sealed class AlwaysWorkerController {
        public static AlwaysWorkerController GetInstance() {
            return singleton;
        }
        /// <summary>
        /// Create must run before the other members, since Items is null until then. Calling it
        /// again replaces the set on the same instance.
        /// </summary>
        public static AlwaysWorkerController Create(IAlwaysWorkable[] items) {
            ArgumentChecker.ThrowIfNull(items, "items");
            singleton.Items = items;
            return singleton;
        }
        static readonly AlwaysWorkerController singleton = new AlwaysWorkerController();

        private AlwaysWorkerController() {
        }

        private IAlwaysWorkable[] Items { get; set; }

        public void Start() {
            Array.ForEach(this.Items, (s) => {
                try {
                    s.Start();
                }
                catch (Exception ex)
                {
                    ErrorLogHelper.GetInstance().WriteEntry( ex.ToString(), System.Diagnostics.EventLogEntryType.Error );
                }
            });
        }

        public void Stop() {
            var tasks = new Task[this.Items.Length];
            for (int i = 0; i < this.Items.Length; ++i ) {
                // Copied to a loop-local so each task stops its own worker instead of reading the
                // shared index later.
                var worker = this.Items[i];
                tasks[i] = Task.Factory.StartNew( () => {
                    try {
                        worker.Stop();
                    }
                    catch (Exception ex)
                    {
                        ErrorLogHelper.GetInstance().WriteEntry( ex.ToString(), System.Diagnostics.EventLogEntryType.Error );
                    }
                } );
            }
            Task.WaitAll( tasks );
        }

        public void SetDisabled( Type type, bool isDisabled ) {
            Array.ForEach( FindWorkers( type ), ( w ) => {
                w.Disabled = isDisabled;
            } );
        }
        /// <summary>
        /// Reports true when no worker has that type. When several match, the first one's flag is
        /// returned.
        /// </summary>
        public bool GetDisabled( Type type ) {
            var worker = FindWorkers( type ).FirstOrDefault();
            return worker == null ? true : worker.Disabled;
        }

        /// <summary>
        /// Matches the exact runtime type only, so subclasses are not found.
        /// </summary>
        private IAlwaysWorkable[] FindWorkers( Type type ) {
            return Items.Where(x => x.GetType() == type).ToArray();
        }
    }
}
