using Xunit;

// The program keeps its settings, languages and windows in static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
