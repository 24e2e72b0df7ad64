// Stand-in for the engine-side runtime that the generated trees are compiled against.

namespace Behave.Runtime
{
    /// <summary>
    /// The outcome of ticking a node or a whole tree.
    /// </summary>
    public enum BehaveResult
    {
        Running,
        Success,
        Failure
    }
}
