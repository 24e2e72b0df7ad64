// Stand-in for the engine-side runtime that the generated trees are compiled against.

namespace Behave.Runtime
{
    /// <summary>
    /// Init or tick handler in full form.
    /// </summary>
    public delegate BehaveResult TickForward(Tree sender, string stringParameter, float floatParameter, IAgent agent, object data);

    /// <summary>
    /// Init or tick handler taking the tree alone.
    /// </summary>
    public delegate BehaveResult TickForwardShort(Tree sender);

    /// <summary>
    /// Tick handler that is a property getter.
    /// </summary>
    public delegate BehaveResult TickForwardProperty();

    /// <summary>
    /// Reset handler in full form.
    /// </summary>
    public delegate void ResetForward(Tree sender, string stringParameter, float floatParameter, IAgent agent, object data);

    /// <summary>
    /// Reset handler taking the tree alone.
    /// </summary>
    public delegate void ResetForwardShort(Tree sender);

    /// <summary>
    /// Reset handler that is a property setter.
    /// </summary>
    public delegate void ResetForwardProperty(BehaveResult value);
}
