using Xunit;

// the engine stand-in holds one scene at a time
[assembly: CollectionBehavior (DisableTestParallelization = true)]
