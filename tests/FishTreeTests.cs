/*
 * Checks the generated fish tree through agents that log every callback the tree makes, so each
 * test can compare the exact order of calls. RecordingAgent only answers through IAgent, so it
 * shows the fallback path, while HandlerAgent and OddFormsAgent add methods whose names and
 * signatures decide, by these tests' expectations, which handlers the tree binds when it is built.
 * The tests drive Tick, Reset, TickAgent, ResetAgent and the SetForward overloads, then check
 * results, the priorities offered and the tree's bookkeeping properties. OtherTree gives Type a
 * Tree subclass it does not know.
 */
using System.Collections.Generic;
using Behave.Runtime;
using Xunit;

/// <summary>
/// The caller's part: an agent that records what the tree asks of it and answers with the
/// priority and result the test sets.
/// </summary>
public class RecordingAgent : IAgent
{
    /// <summary>
    /// Subclasses append to this same list, so one log shows agent fallbacks and bound handlers
    /// interleaved in order; tests clear it between phases to see only the next step's calls.
    /// </summary>
    public readonly List<string> Calls = new List<string>();
    /// <summary>
    /// Defaults make a new tree pick the Flee branch and keep it running until a test changes them.
    /// </summary>
    public BLNewBehaveLibrary0.PriorityType Priority = BLNewBehaveLibrary0.PriorityType.Enemy_is_near_1;
    public BehaveResult Result = BehaveResult.Running;
    /// <summary>
    /// The IDs array from the last SelectTopPriority call; null until the tree asks.
    /// </summary>
    public int[] Offered;
    /// <summary>
    /// The tree passed to the last Tick or Reset, so a test can check that the tree passes itself
    /// as sender.
    /// </summary>
    public Tree Sender;

    public BehaveResult Tick(Tree sender, bool init)
    {
        Calls.Add("Tick " + init);
        Sender = sender;
        return Result;
    }

    public void Reset(Tree sender)
    {
        Calls.Add("Reset");
        Sender = sender;
    }

    /// <summary>
    /// Returns Priority even when it is not among the offered IDs, which lets a test feed the tree
    /// Unknown.
    /// </summary>
    public int SelectTopPriority(Tree sender, params int[] IDs)
    {
        Calls.Add("Select");
        Offered = IDs;
        return (int)Priority;
    }
}

/// <summary>
/// Full-form Flee handlers beside a short TickFleeAction, and short-form Wander handlers.
/// </summary>
public class HandlerAgent : RecordingAgent
{
    /// <summary>
    /// Kept apart from Result so a test can fail the init step while the tick handler would still
    /// succeed.
    /// </summary>
    public BehaveResult InitResult = BehaveResult.Running;
    /// <summary>
    /// -1 until a tick handler runs; Handle reads these from the tree during the call because the
    /// tests expect ActiveContext to be back at Unknown once the tick returns.
    /// </summary>
    public int ContextInHandler = -1;
    public int IdInHandler = -1;

    private BehaveResult Handle(Tree sender, string call)
    {
        Calls.Add(call);
        ContextInHandler = sender.ActiveContext;
        IdInHandler = sender.ActiveID;
        return Result;
    }

    public BehaveResult InitFleeAction(Tree sender, string stringParameter, float floatParameter, IAgent agent, object data)
    {
        Calls.Add("InitFlee full");
        return InitResult;
    }

    /// <summary>
    /// Both TickFleeAction overloads exist so the binding test can show that the full form is
    /// chosen over the short one.
    /// </summary>
    public BehaveResult TickFleeAction(Tree sender, string stringParameter, float floatParameter, IAgent agent, object data)
    {
        return Handle(sender, "TickFlee full");
    }

    public BehaveResult TickFleeAction(Tree sender)
    {
        return Handle(sender, "TickFlee short");
    }

    /// <summary>
    /// Flee has only the full reset and Wander only the short forms, so one tree covers both
    /// signatures.
    /// </summary>
    public void ResetFleeAction(Tree sender, string stringParameter, float floatParameter, IAgent agent, object data)
    {
        Calls.Add("ResetFlee full");
    }

    public BehaveResult InitWanderAction(Tree sender)
    {
        Calls.Add("InitWander short");
        return InitResult;
    }

    public BehaveResult TickWanderAction(Tree sender)
    {
        return Handle(sender, "TickWander short");
    }

    public void ResetWanderAction(Tree sender)
    {
        Calls.Add("ResetWander short");
    }
}

/// <summary>
/// Flee as a property; Wander with a full tick and a short reset of the wrong return type.
/// </summary>
public class OddFormsAgent : RecordingAgent
{
    /// <summary>
    /// The getter serves as the tick and the setter as the reset; the tests expect the setter to
    /// receive the result the tick ended with.
    /// </summary>
    public BehaveResult FleeAction
    {
        get
        {
            Calls.Add("get FleeAction");
            return Result;
        }
        set
        {
            Calls.Add("set FleeAction " + value);
        }
    }

    /// <summary>
    /// Returns void, so it does not fit TickForward and the tests expect it unbound, leaving the
    /// short overload to be used.
    /// </summary>
    public void TickWanderAction(Tree sender, string stringParameter, float floatParameter, IAgent agent, object data)
    {
        Calls.Add("TickWander full");
    }

    public BehaveResult TickWanderAction(Tree sender)
    {
        Calls.Add("TickWander short");
        return Result;
    }

    /// <summary>
    /// Returns BehaveResult where a reset must return void, so it is expected to stay unbound and
    /// Wander resets fall back to the agent's Reset.
    /// </summary>
    public BehaveResult ResetWanderAction(Tree sender)
    {
        Calls.Add("ResetWander short");
        return Result;
    }
}

/// <summary>
/// A tree of the caller's own, not made by this library.
/// </summary>
public class OtherTree : Tree
{
    /// <summary>
    /// Every member returns a fixed value or does nothing; the tests only use this class to check
    /// that Type gives Unknown for it.
    /// </summary>
    public override int ActiveContext => 0;
    public override float Frequency => 0;
    public override int ActiveID => 0;
    public override int LastTicked => 0;
    public override int LastTickedAction { get; set; }
    public override int LastTickedDecorator { get; set; }
    public override float LastTickTime => 0;
    public override string Name => "Other";
    public override int ActiveComponent => 0;
    public override bool DebugAvailable => false;
    public override object AssetData => null;
    public override object ActiveAssetComponent => null;
    public override object ActiveReferenceTree => null;
    public override BehaveResult Tick(IAgent agent, Tree sender, object data) => BehaveResult.Failure;
    public override void Reset(IAgent agent, Tree sender, object data) { }
    public override BehaveResult TickAgent(IAgent agent, int id, bool init, Tree sender, string stringParameter, float floatParameter, object data) => BehaveResult.Failure;
    public override void ResetAgent(IAgent agent, int id, Tree sender, string stringParameter, float floatParameter, object data) { }
    public override void SetInitForward(int id, TickForward init) { }
    public override void SetInitForward(int id, TickForwardShort init) { }
    public override void SetTickForward(int id, TickForward tick) { }
    public override void SetTickForward(int id, TickForwardShort tick) { }
    public override void SetTickForward(int id, TickForwardProperty tick) { }
    public override void SetResetForward(int id, ResetForward reset) { }
    public override void SetResetForward(int id, ResetForwardShort reset) { }
    public override void SetResetForward(int id, ResetForwardProperty reset) { }
}

public class FishTreeTests
{
    /// <summary>
    /// Far is the priority the tests pair with the Wander branch, Near the one paired with Flee.
    /// </summary>
    private const BLNewBehaveLibrary0.TreeType Fish = BLNewBehaveLibrary0.TreeType.BehaveCollection_FishTree;
    private const BLNewBehaveLibrary0.PriorityType Near = BLNewBehaveLibrary0.PriorityType.Enemy_is_near_1;
    private const BLNewBehaveLibrary0.PriorityType Far = BLNewBehaveLibrary0.PriorityType.PriorityOutput1;

    private static Tree FishTree(IAgent agent)
    {
        return BLNewBehaveLibrary0.InstantiateTree(Fish, agent);
    }

    [Fact]
    public void InstantiateTree_MakesTheFishTree_AndTypeTellsIt()
    {
        Tree tree = FishTree(new RecordingAgent());

        Assert.Equal("BehaveCollection.FishTree", tree.Name);
        Assert.Equal("BehaveCollection.FishTree", tree.ToString());
        Assert.Equal(Fish, BLNewBehaveLibrary0.Type(tree));
        // An Unknown tree type gives null rather than a tree.
        Assert.Null(BLNewBehaveLibrary0.InstantiateTree(BLNewBehaveLibrary0.TreeType.Unknown, new RecordingAgent()));
        Assert.Equal(BLNewBehaveLibrary0.TreeType.Unknown, BLNewBehaveLibrary0.Type(new OtherTree()));
    }

    [Theory]
    [InlineData(0, false, false)]
    [InlineData(1, true, false)]
    [InlineData(3, true, false)]
    [InlineData(4, false, true)]
    [InlineData(5, false, false)]
    public void IsActionAndIsDecorator_ClassifyIds(int id, bool action, bool decorator)
    {
        Assert.Equal(action, BLNewBehaveLibrary0.IsAction(id));
        Assert.Equal(decorator, BLNewBehaveLibrary0.IsDecorator(id));
    }

    [Fact]
    public void Binding_FullFormWinsOverShort_AndShortIsUsedWhenNoFull()
    {
        HandlerAgent agent = new HandlerAgent();
        Tree tree = FishTree(agent);
        tree.Tick(agent, tree, null);

        agent.Priority = Far;
        // A second tree is needed because the first keeps its running Flee branch and would not
        // ask for a priority again.
        Tree wanderTree = FishTree(agent);
        wanderTree.Tick(agent, wanderTree, null);

        Assert.Equal(new[] { "Select", "InitFlee full", "TickFlee full", "Select", "InitWander short", "TickWander short" }, agent.Calls);
    }

    [Fact]
    public void Binding_PropertyTicksAndResets_AndWrongReturnTypesAreNotBound()
    {
        OddFormsAgent agent = new OddFormsAgent();
        agent.Result = BehaveResult.Success;
        Tree tree = FishTree(agent);

        // The property getter's Success ends the branch, and the test expects the setter to get
        // Success and the agent's own Reset to run for the unbound Wander reset.
        Assert.Equal(BehaveResult.Success, tree.Tick(agent, tree, null));
        Assert.Contains("get FleeAction", agent.Calls);
        Assert.Contains("set FleeAction Success", agent.Calls);
        Assert.Contains("Reset", agent.Calls);
        Assert.DoesNotContain("ResetWander short", agent.Calls);

        agent.Priority = Far;
        agent.Calls.Clear();
        // The same tree asks again after its branch succeeded, so the Far priority now reaches
        // Wander through its short tick.
        tree.Tick(agent, tree, null);
        Assert.Contains("TickWander short", agent.Calls);
        Assert.DoesNotContain("TickWander full", agent.Calls);
    }

    [Fact]
    public void Binding_WithNothingBound_FallsBackOnTheAgent()
    {
        RecordingAgent agent = new RecordingAgent();
        // The null-agent tree and the directly constructed one bind nothing, so every call must go
        // to the agent passed to Tick or Reset, not to the one given at construction.
        Tree[] trees = { FishTree(agent), FishTree(null), new BTNewBehaveLibrary0C0T0() };
        foreach (Tree tree in trees) {
            agent.Calls.Clear();
            tree.Tick(agent, tree, null);
            tree.Tick(agent, tree, null);
            Assert.Same(tree, agent.Sender);
            tree.Reset(agent, tree, null);

            // Expected: the first tick selects and ticks with init True, the second keeps the
            // running branch and ticks with init False, and Reset reaches the agent once for each
            // of the two actions.
            Assert.Equal(new[] { "Select", "Tick True", "Tick False", "Reset", "Reset" }, agent.Calls);
        }
    }

    [Theory]
    [InlineData(Near, "InitFlee full", "TickFlee full", BLNewBehaveLibrary0.ActionType.Flee)]
    [InlineData(Far, "InitWander short", "TickWander short", BLNewBehaveLibrary0.ActionType.Wander)]
    public void Tick_OffersBothPriorities_AndTicksTheChosenAction(BLNewBehaveLibrary0.PriorityType priority, string init, string tick, BLNewBehaveLibrary0.ActionType action)
    {
        HandlerAgent agent = new HandlerAgent();
        agent.Priority = priority;
        Tree tree = FishTree(agent);

        Assert.Equal(BehaveResult.Running, tree.Tick(agent, tree, null));
        // Both priorities are offered on every selection, in the order Near then Far, whichever
        // one wins.
        Assert.Equal(new[] { (int)Near, (int)Far }, agent.Offered);
        Assert.Equal(new[] { "Select", init, tick }, agent.Calls);
        // During the handler the tree reports check_enemy as its context and the action as its
        // active id; afterwards the context is Unknown while LastTickedAction and LastTicked both
        // keep the action.
        Assert.Equal((int)BLNewBehaveLibrary0.ContextType.check_enemy, agent.ContextInHandler);
        Assert.Equal((int)action, agent.IdInHandler);
        Assert.Equal((int)BLNewBehaveLibrary0.ContextType.Unknown, tree.ActiveContext);
        Assert.Equal((int)action, tree.LastTickedAction);
        Assert.Equal((int)action, tree.LastTicked);
    }

    [Fact]
    public void Tick_KeepsARunningBranch_WithoutAskingTheAgentAgain()
    {
        HandlerAgent agent = new HandlerAgent();
        Tree tree = FishTree(agent);
        tree.Tick(agent, tree, null);
        agent.Priority = Far;
        agent.Calls.Clear();

        // The priority change is ignored while Flee is still running: no Select, no init, only
        // Flee's tick again.
        Assert.Equal(BehaveResult.Running, tree.Tick(agent, tree, null));
        Assert.Equal(new[] { "TickFlee full" }, agent.Calls);
    }

    [Fact]
    public void Tick_AfterABranchEnds_AsksTheAgentAgain()
    {
        HandlerAgent agent = new HandlerAgent();
        Tree tree = FishTree(agent);
        tree.Tick(agent, tree, null);
        agent.Result = BehaveResult.Success;
        Assert.Equal(BehaveResult.Success, tree.Tick(agent, tree, null));

        agent.Priority = Far;
        agent.Result = BehaveResult.Running;
        agent.Calls.Clear();
        // Once Flee has succeeded the next tick selects afresh and runs Wander's init before its
        // tick.
        Assert.Equal(BehaveResult.Running, tree.Tick(agent, tree, null));
        Assert.Equal(new[] { "Select", "InitWander short", "TickWander short" }, agent.Calls);
    }

    [Fact]
    public void Tick_UnknownPriority_FailsAndTicksNoChild()
    {
        HandlerAgent agent = new HandlerAgent();
        agent.Priority = BLNewBehaveLibrary0.PriorityType.Unknown;
        Tree tree = FishTree(agent);

        // With Unknown chosen no child matches, so the tick fails without calling any tick
        // handler.
        Assert.Equal(BehaveResult.Failure, tree.Tick(agent, tree, null));
        Assert.DoesNotContain("TickFlee full", agent.Calls);
        Assert.DoesNotContain("TickWander short", agent.Calls);
    }

    [Fact]
    public void Tick_InitFailure_FailsAndSkipsTheTickHandler()
    {
        HandlerAgent agent = new HandlerAgent();
        agent.InitResult = BehaveResult.Failure;
        Tree tree = FishTree(agent);

        // A failing init fails the whole tick and the tick handler is never reached.
        Assert.Equal(BehaveResult.Failure, tree.Tick(agent, tree, null));
        Assert.Contains("InitFlee full", agent.Calls);
        Assert.DoesNotContain("TickFlee full", agent.Calls);
    }

    [Fact]
    public void Reset_ResetsBothActions_AndForgetsOnlyLastTickedAction()
    {
        HandlerAgent agent = new HandlerAgent();
        Tree tree = FishTree(agent);
        tree.Tick(agent, tree, null);
        agent.Calls.Clear();

        tree.Reset(agent, tree, null);

        // Both actions are reset in the order Flee then Wander, although only Flee had been
        // ticked.
        Assert.Equal(new[] { "ResetFlee full", "ResetWander short" }, agent.Calls);
        Assert.Equal((int)BLNewBehaveLibrary0.ActionType.Unknown, tree.LastTickedAction);
        // Reset clears LastTickedAction but leaves LastTicked on Flee.
        Assert.Equal((int)BLNewBehaveLibrary0.ActionType.Flee, tree.LastTicked);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void SetForward_EachForm_ReplacesTheOtherForms(int id)
    {
        RecordingAgent agent = new RecordingAgent();
        Tree tree = FishTree(agent);
        List<string> log = new List<string>();
        List<string> Run()
        {
            log.Clear();
            // init is true, so the expected log shows the init handler running before the tick
            // handler.
            tree.TickAgent(agent, id, true, tree, string.Empty, 0f, null);
            tree.ResetAgent(agent, id, tree, string.Empty, 0f, null);
            return log;
        }

        // The casts choose the overload; a one-parameter lambda would otherwise fit both the short
        // and the property reset delegates.
        tree.SetInitForward(id, (TickForward)((s, p, f, a, d) => { log.Add("init full"); return BehaveResult.Running; }));
        tree.SetTickForward(id, (TickForward)((s, p, f, a, d) => { log.Add("tick full"); return BehaveResult.Running; }));
        tree.SetResetForward(id, (ResetForward)((s, p, f, a, d) => log.Add("reset full")));
        Assert.Equal(new[] { "init full", "tick full", "reset full" }, Run());

        tree.SetInitForward(id, (TickForwardShort)(s => { log.Add("init short"); return BehaveResult.Running; }));
        tree.SetTickForward(id, (TickForwardShort)(s => { log.Add("tick short"); return BehaveResult.Running; }));
        tree.SetResetForward(id, (ResetForwardShort)(s => log.Add("reset short")));
        Assert.Equal(new[] { "init short", "tick short", "reset short" }, Run());

        tree.SetTickForward(id, (TickForwardProperty)(() => { log.Add("tick property"); return BehaveResult.Running; }));
        tree.SetResetForward(id, (ResetForwardProperty)(value => log.Add("reset property " + value)));
        // No property init form exists, so the short init stays bound while the property tick and
        // reset replace the short ones; the test expects the reset setter to receive Success.
        Assert.Equal(new[] { "init short", "tick property", "reset property Success" }, Run());
        // Bound handlers keep the agent out entirely, so its log stays empty.
        Assert.Empty(agent.Calls);
    }

    [Fact]
    public void SetForward_OtherId_BindsNothing()
    {
        RecordingAgent agent = new RecordingAgent();
        Tree tree = FishTree(agent);
        List<string> log = new List<string>();

        // Id 3 counts as an action by IsAction, yet every form set for it is expected to be
        // ignored.
        tree.SetInitForward(3, (TickForward)((s, p, f, a, d) => { log.Add("init"); return BehaveResult.Running; }));
        tree.SetInitForward(3, (TickForwardShort)(s => { log.Add("init"); return BehaveResult.Running; }));
        tree.SetTickForward(3, (TickForward)((s, p, f, a, d) => { log.Add("tick"); return BehaveResult.Running; }));
        tree.SetTickForward(3, (TickForwardShort)(s => { log.Add("tick"); return BehaveResult.Running; }));
        tree.SetTickForward(3, (TickForwardProperty)(() => { log.Add("tick"); return BehaveResult.Running; }));
        tree.SetResetForward(3, (ResetForward)((s, p, f, a, d) => log.Add("reset")));
        tree.SetResetForward(3, (ResetForwardShort)(s => log.Add("reset")));
        tree.SetResetForward(3, (ResetForwardProperty)(value => log.Add("reset")));
        tree.TickAgent(agent, 3, true, tree, string.Empty, 0f, null);
        tree.ResetAgent(agent, 3, tree, string.Empty, 0f, null);
        tree.Tick(agent, tree, null);

        Assert.Empty(log);
        // TickAgent and ResetAgent on id 3 fall back to the agent, and the later tree tick still
        // selects and falls back for the chosen branch.
        Assert.Equal(new[] { "Tick True", "Reset", "Select", "Tick True" }, agent.Calls);
    }
}
