// Stand-in for the engine-side runtime that the generated trees are compiled against.

namespace Behave.Runtime
{
    /// <summary>
    /// The game's side of a tree: implemented by the class the tree controls.
    /// </summary>
    public interface IAgent
    {
        /// <summary>
        /// Ticks an action that has no forward bound on the tree.
        /// </summary>
        BehaveResult Tick(Tree sender, bool init);

        /// <summary>
        /// Resets an action that has no reset forward bound on the tree.
        /// </summary>
        void Reset(Tree sender);

        /// <summary>
        /// Returns the one of the offered priority ids that ranks highest now.
        /// </summary>
        int SelectTopPriority(Tree sender, params int[] IDs);
    }
}
