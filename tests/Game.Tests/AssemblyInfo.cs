// The engine stand-in is global (one frame loop, one set of objects), so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
