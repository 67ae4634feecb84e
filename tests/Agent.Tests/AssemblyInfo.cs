// The agent keeps process-wide state (DB folder, device file, singletons): its test classes run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
