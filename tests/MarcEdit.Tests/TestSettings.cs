using Xunit;

// The screens under test share one Windows Forms driver and the user's settings folder, so the
// test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
