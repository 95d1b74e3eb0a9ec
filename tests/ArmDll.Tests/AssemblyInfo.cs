// The program's session (ArmDll.Session.CurrentSession) is static: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
