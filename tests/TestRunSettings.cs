using Xunit;

// The engine keeps its sessions in process-wide maps and the WinForms tests share one display and one
// focus, so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
