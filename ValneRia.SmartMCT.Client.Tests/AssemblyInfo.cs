using Xunit;

// The value formats follow the static MainWinParameter.SelectedFunctionView, which the tests set:
// they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
