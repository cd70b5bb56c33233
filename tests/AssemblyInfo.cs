using Xunit;

// WinForms controls are made on one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
