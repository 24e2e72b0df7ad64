/*
 * Drives the fish tree from the command line, one tick per argument: Main stores the word in Seen,
 * the tree asks SelectTopPriority which priority ranks highest, then calls TickFleeAction or
 * TickWanderAction for the chosen action, and Main prints the result with the last ticked action.
 * Seen is the only state, written before each tick and read by every answer.
 */
using System;
using Behave.Runtime;

/// <summary>
/// The game's part: a fish that runs the FishTree. The tree binds TickFleeAction (full form) and
/// TickWanderAction (short form) by reflection.
/// </summary>
public class Fish : IAgent
{
    /// <summary>
    /// What the fish sees on this tick: "near", "far" or anything else.
    /// </summary>
    public string Seen;

    private bool EnemyNear
    {
        get
        {
            return Seen == "near";
        }
    }

    /// <summary>
    /// Ignores the offered IDs and maps the word alone; a word other than near or far, or null,
    /// gives Unknown, which the tests expect to fail the tick with no child ticked.
    /// </summary>
    public int SelectTopPriority(Tree sender, params int[] IDs)
    {
        switch (Seen)
        {
            case "near":
                return (int)BLNewBehaveLibrary0.PriorityType.Enemy_is_near_1;
            case "far":
                return (int)BLNewBehaveLibrary0.PriorityType.PriorityOutput1;
        }
        return (int)BLNewBehaveLibrary0.PriorityType.Unknown;
    }

    public BehaveResult TickFleeAction(Tree sender, string stringParameter, float floatParameter, IAgent agent, object data)
    {
        return EnemyNear ? BehaveResult.Running : BehaveResult.Success;
    }

    public BehaveResult TickWanderAction(Tree sender)
    {
        return EnemyNear ? BehaveResult.Failure : BehaveResult.Running;
    }

    public BehaveResult Tick(Tree sender, bool init)
    {
        return BehaveResult.Failure;
    }

    public void Reset(Tree sender)
    {
    }

    public static int Main(string[] args)
    {
        if (args.Length == 0) {
            Console.Error.WriteLine("usage: dotnet run --project example -- WORD... (near, far or any other word, one a tick)");
            return 1;
        }
        Fish fish = new Fish();
        Tree tree = BLNewBehaveLibrary0.InstantiateTree(BLNewBehaveLibrary0.TreeType.BehaveCollection_FishTree, fish);
        for (int i = 0; i < args.Length; i++) {
            fish.Seen = args[i];
            BehaveResult result = tree.Tick(fish, tree, null);
            Console.WriteLine("tick " + (i + 1) + " " + args[i] + ": " + result + ", last ticked " + (BLNewBehaveLibrary0.ActionType)tree.LastTicked);
        }
        return 0;
    }
}
