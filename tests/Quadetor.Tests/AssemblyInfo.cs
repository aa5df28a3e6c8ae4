using Xunit;

// The tests share process-wide state (XpoDefault, the queue root variable, the service's device list):
// they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
