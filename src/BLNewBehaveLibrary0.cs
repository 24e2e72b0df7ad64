using System;
using Behave.Runtime;

public class BLNewBehaveLibrary0 {
    public enum ActionType {
        Flee = 1,
        Wander = 2,
        Unknown = 3
    }

    public enum DecoratorType {
        Unknown = 4
    }
    

    public enum ContextType {
        check_enemy = 0,
        Unknown = 1
    }

    public enum PriorityType { 
        PriorityOutput1 = 0,
        Enemy_is_near_1 = 1,
		Unknown = 2
    }

    public enum TreeType { 
        BehaveCollection_FishTree = 0,
		Unknown = 1
    }

    /// <summary>
    /// Auto-generated constructor
    /// </summary>
    public BLNewBehaveLibrary0() { }

    /// <summary>
    /// For clients with good runtime reflection support.
    /// <para>
    /// Instantiate a tree for specified animal (or return null if the tree type 
    /// is not known). This variant of the function will work with pre-generated
    /// LiteTree subclass implementations and will always work with the legacy 
    /// code generation option (Reflection).
    /// </para>
    /// <para>
    /// Clients that are restricted in their use of Reflection, but still wish to 
    /// use the pre-generated trees should use the overload that supplies an Action 
    /// argument (i.e. TreeCreator)
    /// </para>
    /// </summary>
    public static Tree InstantiateTree(TreeType treeType, IAgent agent) {
        switch (treeType)
        {
            case TreeType.BehaveCollection_FishTree:
                return new BTNewBehaveLibrary0C0T0(agent);
        }
        return null;
    } 
    
    /// <summary>
    /// Get info on the tree associated with the Tree class
    /// instance provided referenced via TreeType enum.
    /// </summary>
    public static TreeType Type(Tree tree) {
        // Only the exact generated class and its subclasses map to FishTree, and every other tree
        // maps to Unknown.
        if (tree is BTNewBehaveLibrary0C0T0) {
            return TreeType.BehaveCollection_FishTree;
        }
        return TreeType.Unknown;
    }

    /// <summary>
    /// Valid action ids run from 1 to 3, and 3 is ActionType.Unknown.
    /// </summary>
    public static bool IsAction(int id) {
        return (id >= (int)ActionType.Flee && id <= (int)ActionType.Unknown);
    }

    /// <summary>
    /// Decorator ids cover only 4, which is DecoratorType.Unknown, since this library has no real
    /// decorators.
    /// </summary>
    public static bool IsDecorator(int id) {
        return (id >= (int)DecoratorType.Unknown && id <= (int)DecoratorType.Unknown);
    }
}
