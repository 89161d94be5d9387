using Xunit;

// The app keeps static state (the platform, the stored app link, the UI thread), so tests run one
// after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
