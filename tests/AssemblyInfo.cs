// WinForms tests share mono's single UI state, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
