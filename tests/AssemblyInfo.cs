// LDCMDS32 keeps its state in static fields and its dialogs are modal, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
