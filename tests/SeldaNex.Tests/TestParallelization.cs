using Xunit;

// The screens share the program's static session (cActiveConn.ActiveConn, cStartData.JTUser), so
// the test classes of this part run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
