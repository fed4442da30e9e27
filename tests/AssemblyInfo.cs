// The programs keep their state in static classes and WinForms runs on one thread: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
