using System;
using System.Reflection;
using Behave.Runtime;

/// <summary>
/// Behaviour tree with one priority selector over two actions, Flee (id 1) and Wander (id 2).
/// Action work is forwarded to delegates bound to agent members found by reflection; when none is
/// bound, the agent's own Tick and Reset are used.
/// </summary>
public class BTNewBehaveLibrary0C0T0 : Behave.Runtime.Tree
{
    /// <summary>
    /// Binds the Flee and Wander forwards to the agent, if given. With a null agent no forwards are
    /// bound, so every action falls back on agent.Tick and agent.Reset.
    /// </summary>
    public BTNewBehaveLibrary0C0T0(Behave.Runtime.IAgent agent)
    {
        
        
        // These repeat the field initialisers so that state is fixed before base.Init runs with
        // the agent.
        activeComponent = -1;
        activeID = -1;
        activeContext = BLNewBehaveLibrary0.ContextType.Unknown;
        
        lastTickedAction = BLNewBehaveLibrary0.ActionType.Unknown;
        lastTickedDecorator = BLNewBehaveLibrary0.DecoratorType.Unknown;
        // True means the node starts afresh on its next tick; each is cleared only while its node
        // keeps returning Running.
        init0 = true;
        init1 = true;
        init2 = true;
        Resources.Log("AngryAnt Behave version 1.2 loading behaviour tree...");
        base.Init(agent);
		if(agent != null)
		{
			Type type = agent.GetType();
            // Only public instance members are bound. Static or non-public Init, Tick and Reset
            // methods on the agent are never found.
            BindingFlags flags = BindingFlags.Instance 
                    | BindingFlags.Public 
                    | BindingFlags.InvokeMethod;
            // Action 1 with no data object
            MethodInfo MIInit 
                = type.GetMethod("InitFleeAction"
                                    , flags
                            		, null                    
                            		, new Type[] { 
                                        typeof(Behave.Runtime.Tree)
                                        , typeof(System.String)
                                        , typeof(System.Single)
                            	        , typeof(Behave.Runtime.IAgent)
                                        , typeof(System.Object)
                                    }
                                    , null);
            MethodInfo MITick = type.GetMethod("TickFleeAction"
                                    , flags
                                    , null                    
                                    , new Type[] { 
                                        typeof(Behave.Runtime.Tree)
                                        , typeof(System.String)
                                        , typeof(System.Single)
                            	        , typeof(Behave.Runtime.IAgent)
                                        , typeof(System.Object)
                                    }
                                    , null);
            MethodInfo MIReset = type.GetMethod("ResetFleeAction"
                                    , flags
                                    , null                    
                                    , new Type[] { 
                                        typeof(Behave.Runtime.Tree)
                                        , typeof(System.String)
                                        , typeof(System.Single)
                            	        , typeof(Behave.Runtime.IAgent)
                                        , typeof(System.Object)
                                    }
                                    , null);
            // A method found by name and parameter list is still dropped unless its return type
            // matches: BehaveResult for init and tick, void for reset. That clears the way for the
            // short form to be tried.
            if (MIInit == null || MIInit.ReturnType != typeof(Behave.Runtime.BehaveResult)) {
                MIInit = null; 
            }
            if (MITick == null || MITick.ReturnType != typeof(Behave.Runtime.BehaveResult)) {
                MITick = null; 
            }
            if (MIReset == null || MIReset.ReturnType != typeof(void)) {
                MIReset = null; 
            }
            
            // The full form, taking tree, string, float, agent and data, always wins over the
            // short form, which takes the tree alone.
            bool isAbridgedInit = false;
            if (MIInit == null) {
                // fall back on abridged version where data object is not supplied
                MIInit = type.GetMethod("InitFleeAction"
                                    , flags
                                    , null                    
                                    , new Type[] { 
                                        typeof(Behave.Runtime.Tree)
                                    }
                                    , null);
                isAbridgedInit = true;
            }
            bool isAbridgedTick = false;
            if (MITick == null) {
                // fall back on abridged version where data object is not supplied
                MITick = type.GetMethod("TickFleeAction"
                                    , flags
                                    , null                    
                                    , new Type[] { 
                                        typeof(Behave.Runtime.Tree)
                                    }
                                    , null);  
                isAbridgedTick = true;
            }
            bool isAbridgedReset = false;
            if (MIReset == null) {
                MIReset = type.GetMethod("ResetFleeAction"
                                    , flags
                                    , null                    
                                    , new Type[] { 
                                        typeof(Behave.Runtime.Tree)
                                    }
                                    , null);      
                isAbridgedReset = true;
            }    
            
            
            // The short form gets the same return type check. The abridged flag is cleared on a
            // miss, so a null method never reads as abridged.
            if (MIInit == null || MIInit.ReturnType != typeof(Behave.Runtime.BehaveResult)) {
                MIInit = null; 
                isAbridgedInit = false;
            }
            if (MITick == null || MITick.ReturnType != typeof(Behave.Runtime.BehaveResult)) {
                MITick = null; 
                isAbridgedTick = false;
            }
            if (MIReset == null || MIReset.ReturnType != typeof(void)) {
                MIReset = null; 
                isAbridgedReset = false;
            }
            

            // A public BehaveResult property named FleeAction with no index is the last fallback.
            // Its getter stands in for tick and its setter for reset.
            PropertyInfo ActionProperty 
                = type.GetProperty("FleeAction"
                                    , flags
    		                        , null
    		                        , typeof(Behave.Runtime.BehaveResult)
                            		, new Type[] { }
                            		, null);           
            bool isProperty = false;
            bool isPropertySetter = false;
            if (ActionProperty != null) {
                // The property is used only for the forwards still unbound, so a tick method and a
                // reset setter may come from different sources. Init has no property form.
                if (MITick == null) {
                    // For a read-only property GetSetMethod returns null, so reset stays unbound
                    // and the guard below skips it.
                    MITick = ActionProperty.GetGetMethod();
                    isProperty = true;
                }
                if (MIReset == null) {
                    MIReset = ActionProperty.GetSetMethod();
                    isPropertySetter = true;
                }
            }

            // The flags chosen above pick the delegate type, and it must match the method's
            // signature or CreateDelegate throws.
            if (MIInit != null) {
                if (isAbridgedInit) {
                    SetInitForward(
                            (int)BLNewBehaveLibrary0.ActionType.Flee
                            , (TickForwardShort)Delegate.CreateDelegate(
                                    typeof(TickForwardShort)
                                    , agent
                                    , MIInit));
                } else {
                    // Each SetXForward call clears the other forms for the same id, so only one
                    // init, tick and reset form per action stays live.
                    SetInitForward(
                            (int)BLNewBehaveLibrary0.ActionType.Flee
                            , (TickForward)Delegate.CreateDelegate(
                                    typeof(TickForward)
                                    , agent
                                    , MIInit));
                }
            }
            if (MITick != null) {
                if (isProperty) {
                    SetTickForward(
                            (int)BLNewBehaveLibrary0.ActionType.Flee
                            , (TickForwardProperty)Delegate.CreateDelegate(
                                    typeof(TickForwardProperty)
                                    , agent
                                    , MITick));
                } else if (isAbridgedTick) {
                    SetTickForward(
                            (int)BLNewBehaveLibrary0.ActionType.Flee
                            , (TickForwardShort)Delegate.CreateDelegate(
                                    typeof(TickForwardShort)
                                    , agent
                                    , MITick));
                } else {
                    SetTickForward(
                            (int)BLNewBehaveLibrary0.ActionType.Flee
                            , (TickForward)Delegate.CreateDelegate(
                                    typeof(TickForward)
                                    , agent
                                    , MITick));
                }
            }
            if (MIReset != null) {
                if (isPropertySetter) {
                    SetResetForward(
                            (int)BLNewBehaveLibrary0.ActionType.Flee
                            , (ResetForwardProperty)Delegate.CreateDelegate(
                                    typeof(ResetForwardProperty)
                                    , agent
                                    , MIReset));
                } else if (isAbridgedReset) {
                    SetResetForward(
                            (int)BLNewBehaveLibrary0.ActionType.Flee
                            , (ResetForwardShort)Delegate.CreateDelegate(
                                    typeof(ResetForwardShort)
                                    , agent
                                    , MIReset));
                } else {
                    SetResetForward(
                            (int)BLNewBehaveLibrary0.ActionType.Flee
                            , (ResetForward)Delegate.CreateDelegate(
                                    typeof(ResetForward)
                                    , agent
                                    , MIReset));
                }
            }

            // The locals used for Flee are reused for Wander, so every flag and MethodInfo is
            // overwritten before use, and only id 2 receives these bindings.
            isProperty = false;
            isPropertySetter = false;
            // Action 2 with no data object
            MIInit 
                = type.GetMethod("InitWanderAction"
                                    , flags
                            		, null                    
                            		, new Type[] { 
                                        typeof(Behave.Runtime.Tree)
                                        , typeof(System.String)
                                        , typeof(System.Single)
                            	        , typeof(Behave.Runtime.IAgent)
                                        , typeof(System.Object)
                                    }
                                    , null);
            MITick = type.GetMethod("TickWanderAction"
                                    , flags
                                    , null                    
                                    , new Type[] { 
                                        typeof(Behave.Runtime.Tree)
                                        , typeof(System.String)
                                        , typeof(System.Single)
                            	        , typeof(Behave.Runtime.IAgent)
                                        , typeof(System.Object)
                                    }
                                    , null);
            MIReset = type.GetMethod("ResetWanderAction"
                                    , flags
                                    , null                    
                                    , new Type[] { 
                                        typeof(Behave.Runtime.Tree)
                                        , typeof(System.String)
                                        , typeof(System.Single)
                            	        , typeof(Behave.Runtime.IAgent)
                                        , typeof(System.Object)
                                    }
                                    , null);
            if (MIInit == null || MIInit.ReturnType != typeof(Behave.Runtime.BehaveResult)) {
                MIInit = null; 
            }
            if (MITick == null || MITick.ReturnType != typeof(Behave.Runtime.BehaveResult)) {
                MITick = null; 
            }
            if (MIReset == null || MIReset.ReturnType != typeof(void)) {
                MIReset = null; 
            }
            
            // The abridged flags must be reset here, or a leftover true from Flee would pick the
            // short delegate type for a full-form Wander method.
            isAbridgedInit = false;
            if (MIInit == null) {
                // fall back on abridged version where data object is not supplied
                MIInit = type.GetMethod("InitWanderAction"
                                    , flags
                                    , null                    
                                    , new Type[] { 
                                        typeof(Behave.Runtime.Tree)
                                    }
                                    , null);
                isAbridgedInit = true;
            }
            isAbridgedTick = false;
            if (MITick == null) {
                // fall back on abridged version where data object is not supplied
                MITick = type.GetMethod("TickWanderAction"
                                    , flags
                                    , null                    
                                    , new Type[] { 
                                        typeof(Behave.Runtime.Tree)
                                    }
                                    , null);  
                isAbridgedTick = true;
            }
            isAbridgedReset = false;
            if (MIReset == null) {
                MIReset = type.GetMethod("ResetWanderAction"
                                    , flags
                                    , null                    
                                    , new Type[] { 
                                        typeof(Behave.Runtime.Tree)
                                    }
                                    , null);      
                isAbridgedReset = true;
            }    
            
            
            if (MIInit == null || MIInit.ReturnType != typeof(Behave.Runtime.BehaveResult)) {
                MIInit = null; 
                isAbridgedInit = false;
            }
            if (MITick == null || MITick.ReturnType != typeof(Behave.Runtime.BehaveResult)) {
                MITick = null; 
                isAbridgedTick = false;
            }
            if (MIReset == null || MIReset.ReturnType != typeof(void)) {
                MIReset = null; 
                isAbridgedReset = false;
            }
            

            ActionProperty 
                = type.GetProperty("WanderAction"
                                    , flags
    		                        , null
    		                        , typeof(Behave.Runtime.BehaveResult)
                            		, new Type[] { }
                            		, null);           
            isProperty = false;
            isPropertySetter = false;
            if (ActionProperty != null) {
                if (MITick == null) {
                    MITick = ActionProperty.GetGetMethod();
                    isProperty = true;
                }
                if (MIReset == null) {
                    MIReset = ActionProperty.GetSetMethod();
                    isPropertySetter = true;
                }
            }

            if (MIInit != null) {
                if (isAbridgedInit) {
                    SetInitForward(
                            (int)BLNewBehaveLibrary0.ActionType.Wander
                            , (TickForwardShort)Delegate.CreateDelegate(
                                    typeof(TickForwardShort)
                                    , agent
                                    , MIInit));
                } else {
                    SetInitForward(
                            (int)BLNewBehaveLibrary0.ActionType.Wander
                            , (TickForward)Delegate.CreateDelegate(
                                    typeof(TickForward)
                                    , agent
                                    , MIInit));
                }
            }
            if (MITick != null) {
                if (isProperty) {
                    SetTickForward(
                            (int)BLNewBehaveLibrary0.ActionType.Wander
                            , (TickForwardProperty)Delegate.CreateDelegate(
                                    typeof(TickForwardProperty)
                                    , agent
                                    , MITick));
                } else if (isAbridgedTick) {
                    SetTickForward(
                            (int)BLNewBehaveLibrary0.ActionType.Wander
                            , (TickForwardShort)Delegate.CreateDelegate(
                                    typeof(TickForwardShort)
                                    , agent
                                    , MITick));
                } else {
                    SetTickForward(
                            (int)BLNewBehaveLibrary0.ActionType.Wander
                            , (TickForward)Delegate.CreateDelegate(
                                    typeof(TickForward)
                                    , agent
                                    , MITick));
                }
            }
            if (MIReset != null) {
                if (isPropertySetter) {
                    SetResetForward(
                            (int)BLNewBehaveLibrary0.ActionType.Wander
                            , (ResetForwardProperty)Delegate.CreateDelegate(
                                    typeof(ResetForwardProperty)
                                    , agent
                                    , MIReset));
                } else if (isAbridgedReset) {
                    SetResetForward(
                            (int)BLNewBehaveLibrary0.ActionType.Wander
                            , (ResetForwardShort)Delegate.CreateDelegate(
                                    typeof(ResetForwardShort)
                                    , agent
                                    , MIReset));
                } else {
                    SetResetForward(
                            (int)BLNewBehaveLibrary0.ActionType.Wander
                            , (ResetForward)Delegate.CreateDelegate(
                                    typeof(ResetForward)
                                    , agent
                                    , MIReset));
                }
            }
       }
	}
	
	/// <summary>
	/// -1 means no component or node is being ticked. TickAgent and ResetAgent set activeID and
	/// restore -1 only on the fallback path to the agent.
	/// </summary>
	private int activeComponent = -1;
    private int activeID = -1;

    private BLNewBehaveLibrary0.ContextType activeContext = BLNewBehaveLibrary0.ContextType.Unknown;
    private BLNewBehaveLibrary0.ActionType lastTickedAction = BLNewBehaveLibrary0.ActionType.Unknown;
    private BLNewBehaveLibrary0.DecoratorType lastTickedDecorator = BLNewBehaveLibrary0.DecoratorType.Unknown;
    /// <summary>
    /// Holds whichever of LastTickedAction or LastTickedDecorator was set last. Their values do not
    /// overlap, with actions 1 to 3 and decorator 4.
    /// </summary>
    private int lastTicked;
    // Priority state
    private bool init0 = true;
    /// <summary>
    /// 1 selects Flee and 2 selects Wander; 0, set by Reset0 with init0, is replaced by the next
    /// selection.
    /// </summary>
    private int idx0; // Priority indexing state variable
    private bool init1 = true;
    private bool init2 = true;

    /// <summary>
    /// Auto-generated constructor
    /// </summary>
    public BTNewBehaveLibrary0C0T0()
    {
        // This constructor binds no forwards, so actions fall back on the agent's own Tick and
        // Reset.
        Resources.Log("AngryAnt Behave version 1.2 loading behaviour tree...");
    }

    /// <summary>
    /// Get the active context id of the tree (as recently as the most recent call to 
    /// Tick(Agent, Tree, Object).
    /// </summary>
    public override int ActiveContext
    {
        get
        {
             // Outside a Tick call this reports Unknown, because Tick restores it on exit.
             return (int)activeContext;
        }
    }
    
	/// <summary>
    /// Not used.
    /// <para>
    /// Tick frequency of the tree in Hz. Value of 0 indicates max available rate.
    /// </para>
    /// </summary>
    public override float Frequency
    {
        get
        {
             // 0 stands for the highest available rate.
             return 0;
        }
    }

    /// <summary>
    /// Get the id of the action/decorator node currently being ticked (as recently as the most
    /// recent call to Tick(Agent, Tree, Object).
    /// </summary>
    public override int ActiveID
    {
        get
        {
             return activeID;
        }
    }
    
    /// <summary>
    /// Get the ID of the most recent ticked action or decorator node. This is the last ticked 
    /// action or decorator node whether or not it is assigned to the current context. When the action or decorator 
    /// node unambiguously represents the current state of the tree this value will be the same as pass-forward value
    /// for LastTickedAction and LastTickedDecorator.
    /// </summary>
    public override int LastTicked
    {
        get
        {
            return lastTicked;
        }
    }

    /// <summary>
    /// Get the id of the most recent action node that returned Failure or Success during the most recent 
    /// tick. This value is passed forward from within the data parameter of the Tick(Agent, Tree, object) function
    /// in order to ensure tree-wide availability.
    /// </summary>
    public override int LastTickedAction
    {
        get
        {
            return (int)lastTickedAction;
        }
        // This setter also moves LastTicked, so Tick1 and Tick2 writing through sender update both
        // values.
        set
        {
            this.lastTickedAction = (BLNewBehaveLibrary0.ActionType)value;
            lastTicked = (int)lastTickedAction;
        }
    }
    
    /// <summary>
    /// Get the Id of the most recent decorator node that returned Failure or Success during the most recent 
    /// tick. This value is passed forward from within the data parameter of the Tick(Agent, Tree, object) function
    /// in order to ensure tree-wide availability.
    /// </summary>
    public override int LastTickedDecorator
    {
        get
        {
            return (int)lastTickedDecorator;
        }
        set
        {
            this.lastTickedDecorator = (BLNewBehaveLibrary0.DecoratorType)value;
            lastTicked = (int)lastTickedDecorator;
        }
    }

    /// <summary>
    /// Get the most recent time at which the tree was ticked.
    /// </summary>
    public override float LastTickTime
    {
        get
        {
            return lastTickTime;
        }
    }
    private float lastTickTime = 0;
        
    /// <summary>
    /// Get the name of the tree.
    /// </summary>
    public override string Name
    {
        get
        {
            return "BehaveCollection.FishTree";
        }
    }
    
    /// <summary>
    /// Get the name of the tree.
    /// </summary>
    public override string ToString()
    {
        return Name;
    }
    
    /// <summary>
    /// Get the index of the active tree component (as recently as the most recent 
    /// call to Tick(Agent, Tree, Object). Trees that are not composed of multiple 
    /// components always have a default value of -1.
    /// </summary>
    public override int ActiveComponent
    {
        get
        {
            return activeComponent;
        }
    }
    
    /// <summary>
    /// Indicates whether the debug data for the tree is accessible. This depends
    /// on the nature of the tree implementation. Debug field access only applies
    /// to LiteTree (and TreeInterpreter) implementations.
    /// </summary>
    public override bool DebugAvailable
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// The TreeAssetData object related to this tree (if assent) - otherwise null.
    /// </summary>
    public override object AssetData
    {
        get
        {
            return null;
        }
    }
    
    /// <summary>
    /// The selected ComponentAssetData object related to this tree (if assent) - otherwise null.
    /// </summary>
    public override object ActiveAssetComponent
    {
        get
        {
            return null;
        }
    }
    
    /// <summary>
    /// The ReferenceTree object related to this tree (if assent) - otherwise null.
    /// </summary>
    public override object ActiveReferenceTree
    {
        get
        {
            return null;
        }
    }

    /// <summary>
    /// Tick the tree
    /// </summary>
    /// <param name="agent">The agent being controlled by this tree</param>
    /// <param name="sender">The tree - in most cases you may use this instance (this)</param>
    /// <param name="data">Data you may supply for access by action nodes in the tree. It is useful to ensure that the data
    ///  supplied is an instance of a class or struct type. Supplying a value type such as int is also possible but may result in  
    ///  garbage creation overhead. When no relevant data is required it is acceptable to supply null as an argument for data. 
    ///  data must not be of type AccessToken.</param>
    public override BehaveResult Tick(IAgent agent, Tree sender, object data)
    {
        // The context comes from sender, so when sender is this tree it is whatever the last exit
        // left, which is Unknown.
        activeContext = (BLNewBehaveLibrary0.ContextType)sender.ActiveContext;
        lastTickTime = Resources.Time;
        BehaveResult result = Tick0(agent, sender, data);
        // Once the tree finishes with Success or Failure, its state is cleared so the next tick
        // starts from the root. Running keeps the chosen branch.
        if (result == BehaveResult.Failure || result == BehaveResult.Success)
        {
            Reset(agent, sender, data);
        }
        activeContext = BLNewBehaveLibrary0.ContextType.Unknown;
        return result;
    }

    /// <summary>
    /// Reset the tree. This has the effect of clearing all internal node state such that the tree will "forget" what has been going on
    /// and restart from the root node. This function is already called internally when a tick failure or success occurs but might be useful 
    /// for other situations too, for example resetting for later reuse in an object-pool type scenario.
    /// </summary>
    /// <param name="agent">The agent being controlled by this tree</param>
    /// <param name="sender">The tree - in most cases you may use this instance (this)</param>
    /// <param name="data">Data you can use to interact with this node</param>
    public override void Reset(IAgent agent, Tree sender, object data)
    {
        // Only the action and decorator ids are cleared. lastTicked keeps its value across a
        // reset.
        lastTickedAction = BLNewBehaveLibrary0.ActionType.Unknown;
        lastTickedDecorator = BLNewBehaveLibrary0.DecoratorType.Unknown;
        Reset0(agent, sender, data);
    }

    // Priority function
    private BehaveResult Tick0(IAgent agent, Tree sender, object data)
    {
        // Selection runs only while init0 is true. While a branch is Running, idx0 stays fixed and
        // the agent is not asked again, so Wander is not broken off for Flee until it ends.
        activeContext = BLNewBehaveLibrary0.ContextType.check_enemy;
        if (init0) {
            // The agent ranks the two priorities. The value returned must be one of those offered,
            // and any other value, Unknown included, fails the tick without touching a child.
            switch((BLNewBehaveLibrary0.PriorityType)agent.SelectTopPriority(sender, new int[]{
                (int)BLNewBehaveLibrary0.PriorityType.Enemy_is_near_1
                , (int)BLNewBehaveLibrary0.PriorityType.PriorityOutput1
            }))
            {
                case BLNewBehaveLibrary0.PriorityType.Enemy_is_near_1:
                    idx0 = 1;
                    break;
                case BLNewBehaveLibrary0.PriorityType.PriorityOutput1:
                    idx0 = 2;
                    break;
                case BLNewBehaveLibrary0.PriorityType.Unknown:
                default:
                    return BehaveResult.Failure;

            }
        }
        BehaveResult pResult = BehaveResult.Failure;
        // If idx0 is neither 1 nor 2, neither child runs and pResult stays Failure.
        switch (idx0) {
            case 1:
                pResult = Tick1(agent, sender, data);
                break;
            case 2:
                pResult = Tick2(agent, sender, data);
                break;
        }
        switch(pResult)
        {
            case BehaveResult.Failure:
                // Both children are reset on an outcome, not only the one ticked, so a later
                // selection starts each from init.
                Reset0(agent, sender, data);
                return BehaveResult.Failure;
            case BehaveResult.Success:
                Reset0(agent, sender, data);
                return BehaveResult.Success;
            case BehaveResult.Running:
                init0 = false;
                return BehaveResult.Running;
            default:
                // Any other result, such as an idle one, returns Failure without a reset, so init0
                // and idx0 keep their values for the next tick.
                return BehaveResult.Failure;

        }
    }
    // Priority reset
    private void Reset0(IAgent agent, Tree sender, object data)
    {
        init0 = true;
        idx0 = 0;
        Reset1(agent, sender, data);
        Reset2(agent, sender, data);
    }
    

    // Action 1
    private BehaveResult Tick1(IAgent agent, Tree sender, object data)
    {
        // The tree passes an empty string and 0 as the string and float parameters. sender must be
        // the tree that holds the forwards, because TickAgent is called on it.
        BehaveResult result = sender.TickAgent(agent, (int)BLNewBehaveLibrary0.ActionType.Flee, init1, sender, string.Empty, 0f, data);
        sender.LastTickedAction = (int)BLNewBehaveLibrary0.ActionType.Flee;
        // init stays true until the action first returns Running, so the action's init forward
        // runs again on each tick until then.
        init1 = (result != BehaveResult.Running);

        if (result == BehaveResult.Failure) {
            Reset1(agent, sender, data);
            return BehaveResult.Failure;
        }
        if (result == BehaveResult.Success) {
            Reset1(agent, sender, data);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    // Action 1 reset
    private void Reset1(IAgent agent, Tree sender, object data)
    {
        init1 = true;
        // Resetting calls the agent's reset forward each time, even for an action that never ran,
        // because Reset0 resets both children.
        sender.ResetAgent(agent, (int)BLNewBehaveLibrary0.ActionType.Flee, sender, string.Empty, 0f, data);
    }
    

    // Action 2
    private BehaveResult Tick2(IAgent agent, Tree sender, object data)
    {
        BehaveResult result = sender.TickAgent(agent, (int)BLNewBehaveLibrary0.ActionType.Wander, init2, sender, string.Empty, 0f, data);
        sender.LastTickedAction = (int)BLNewBehaveLibrary0.ActionType.Wander;
        init2 = (result != BehaveResult.Running);

        if (result == BehaveResult.Failure) {
            Reset2(agent, sender, data);
            return BehaveResult.Failure;
        }
        if (result == BehaveResult.Success) {
            Reset2(agent, sender, data);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    // Action 2 reset
    private void Reset2(IAgent agent, Tree sender, object data)
    {
        init2 = true;
        sender.ResetAgent(agent, (int)BLNewBehaveLibrary0.ActionType.Wander, sender, string.Empty, 0f, data);
    }
    

	// ITick Partial Implementations
    // (Not required by Planner)
    // ---------------------------------

	// Action initialization forwards
	private TickForward AIFFlee = null;
	private TickForwardShort AIFSFlee = null;
	private TickForward AIFWander = null;
	private TickForwardShort AIFSWander = null;


	// Action tick forwards
	private TickForward ATFFlee = null;
	private TickForwardShort ATFSFlee = null;
	private TickForwardProperty ATFPFlee = null;
	private TickForward ATFWander = null;
	private TickForwardShort ATFSWander = null;
	private TickForwardProperty ATFPWander = null;


	// Action reset forwards
	private ResetForward ARFFlee = null;
	private ResetForwardShort ARFSFlee = null;
	private ResetForwardProperty ARFPFlee = null;
	private ResetForward ARFWander = null;
	private ResetForwardShort ARFSWander = null;
	private ResetForwardProperty ARFPWander = null;



	/// <summary>
    /// Tick a regular action node, given its id.
    /// <para>The tree implementation chooses how to call the tick on the provided (animal) class so this interface
	/// does not give any guarantee as to exactly how the tick will occur (and cannot). Note that not all action nodes
	/// may be present in the tree.
    /// </para>
	/// The data parameter is provided for the optional access of data by action nodes in the tree. Note that the data object
	/// will originate from (be supplied to) the Tree.Tick(Agent, Tree, object) function, which will most likely have been called
	/// from a helper function in the animal's update cycle. 
	/// </summary>
	/// <param name="agent">The agent being controlled by this tree</param>
    /// <param name="id">The id of the action node you wish to tick</param>
    /// <param name="init">Whether this action is being ticked for the first time.</param>
    /// <param name="sender">The tree.</param>
    /// <param name="stringParameter">A string parameter for the tick code which may or may not be used.</param>
    /// <param name="floatParameter">A float parameter for the tick code which may or may not be used.</param>
    /// <param name="data">An object </param>
    /// <returns></returns>
    public override BehaveResult TickAgent(
                IAgent agent
                , int id 
                , bool init
                , Tree sender
                , string stringParameter
                , float floatParameter
                , object data)
    {
        // activeID is cleared only on the agent fallback path. When a forward returns, it keeps
        // the action id until the next call.
        activeID = id;
        switch (id)
        {
            case (int)BLNewBehaveLibrary0.ActionType.Flee:
                if (init) {
                    if (AIFFlee != null) {
                        // An init failure fails the tick at once and the tick forward is skipped.
                        // Init results other than Failure are ignored.
                        if (AIFFlee(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) {
                            return BehaveResult.Failure;
                        }
                    } else if (AIFSFlee != null) {
                        if (AIFSFlee(sender) == BehaveResult.Failure) {
                            return BehaveResult.Failure;
                        }
                    }
                }
                if (ATFFlee != null) {
                    return ATFFlee(sender, stringParameter, floatParameter, agent, data);
                } else if (ATFSFlee != null) {
                    return ATFSFlee(sender);
                } else if (ATFPFlee != null) {
                    // The property form takes no arguments, so data and the parameters do not
                    // reach it.
                    return ATFPFlee();
                }
                break;
            case (int)BLNewBehaveLibrary0.ActionType.Wander:
                if (init) {
                    if (AIFWander != null) {
                        if (AIFWander(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) {
                            return BehaveResult.Failure;
                        }
                    } else if (AIFSWander != null) {
                        if (AIFSWander(sender) == BehaveResult.Failure) {
                            return BehaveResult.Failure;
                        }
                    }
                }
                if (ATFWander != null) {
                    return ATFWander(sender, stringParameter, floatParameter, agent, data);
                } else if (ATFSWander != null) {
                    return ATFSWander(sender);
                } else if (ATFPWander != null) {
                    return ATFPWander();
                }
                break;
        }
        // Reached for ids other than 1 and 2, and for an action with no tick forward. The agent
        // then gets the tick with the init flag alone.
        BehaveResult result = agent.Tick(sender, init);
        activeID = -1;
        return result;
    }            
				
	/// <summary>
    /// Reset the state of a regular action node, given its id. This function is already called internally when a tick
	/// failure or success occurs but is useful 
	/// for situations such as reset via tree-based animation feedback.
	/// <para>The tree implementation chooses how to call the function on the provided (animal) class so this interface
	/// does not give any guarantee as to exactly how the reset will occur (and cannot). Note that not all action nodes
	/// may be present in the tree.
    /// </para>
	/// The data parameter is provided for the optional access of data by action nodes in the tree. Note that the data object
	/// will originate from (be supplied to) the Tree.Reset(Agent, Tree, object) function, which will most likely have been called
	/// from a helper function in the animal's update cycle. 
	/// </summary>
	/// <param name="agent">The agent being controlled by this tree</param>
    /// <param name="id">The id of the action node you wish to reset</param>
    /// <param name="sender">The tree.</param>
    /// <param name="stringParameter">A string parameter for the tick code which may or may not be used.</param>
    /// <param name="floatParameter">A float parameter for the tick code which may or may not be used.</param>
    /// <param name="data">An optional access token object passed from within the tree node (dependent on context data provision).</param>
    public override void ResetAgent(
                IAgent agent
                , int id 
                , Tree sender
                , string stringParameter
                , float floatParameter
                , object data)
    {
        activeID = id;
        switch (id)
        {
            case (int)BLNewBehaveLibrary0.ActionType.Flee:
                if (ARFFlee != null) {
                    ARFFlee(sender, stringParameter, floatParameter, agent, data);
                    return;
                } else if (ARFSFlee != null) {
                    ARFSFlee(sender);
                    return;
                } else if (ARFPFlee != null) {
                    // The property setter is handed Success as the reset value.
                    ARFPFlee(BehaveResult.Success);
                    return;
                }
                break;
            case (int)BLNewBehaveLibrary0.ActionType.Wander:
                if (ARFWander != null) {
                    ARFWander(sender, stringParameter, floatParameter, agent, data);
                    return;
                } else if (ARFSWander != null) {
                    ARFSWander(sender);
                    return;
                } else if (ARFPWander != null) {
                    ARFPWander(BehaveResult.Success);
                    return;
                }
                break;
        }
        // Reached when no reset forward is bound or the id is unknown.
        agent.Reset(sender);
        activeID = -1;
    }
				

    /// <summary>
    /// A null delegate clears only its own slot and leaves the others alone. Ids other than 1 or 2
    /// are logged as errors and ignored.
    /// </summary>
    public override void SetInitForward(
                    int id
                    , TickForward init)
    {
        switch(id)
        {
            case (int)BLNewBehaveLibrary0.ActionType.Flee:
                AIFFlee = init;
                if (init != null) {
                    AIFSFlee = null;
                }
                break;
            case (int)BLNewBehaveLibrary0.ActionType.Wander:
                AIFWander = init;
                if (init != null) {
                    AIFSWander = null;
                }
                break;
            default:
                Resources.LogError("Unable to register init forward for ID "
                        + id 
                        + " - IsAction: "
                        + BLNewBehaveLibrary0.IsAction(id)
                        + ", IsDecorator: "
                        + BLNewBehaveLibrary0.IsDecorator(id)
                        + ".");
                break;
        }
    }
    public override void SetTickForward(
                    int id
                    , TickForward tick)
    {
        switch(id)
        {
            case (int)BLNewBehaveLibrary0.ActionType.Flee:
                ATFFlee = tick;
                // Both checks guard the same condition; together they null the short and property
                // forms only when a real delegate arrives.
                if (tick != null) {
                    ATFSFlee = null;
                }
                if (tick != null) {
                    ATFPFlee = null;
                }
                break;
            case (int)BLNewBehaveLibrary0.ActionType.Wander:
                ATFWander = tick;
                if (tick != null) {
                    ATFSWander = null;
                }
                if (tick != null) {
                    ATFPWander = null;
                }
                break;
            default:
                Resources.LogError("Unable to register tick forward for ID "
                        + id 
                        + " - IsAction: "
                        + BLNewBehaveLibrary0.IsAction(id)
                        + ", IsDecorator: "
                        + BLNewBehaveLibrary0.IsDecorator(id)
                        + ".");
                break;
        }
    }
    public override void SetResetForward(
                    int id
                    , ResetForward reset)
    {
        switch(id)
        {
            case (int)BLNewBehaveLibrary0.ActionType.Flee:
                ARFFlee = reset;
                if (reset != null) {
                    ARFSFlee = null;
                }
                if (reset != null) {
                    ARFPFlee = null;
                }
                break;
            case (int)BLNewBehaveLibrary0.ActionType.Wander:
                ARFWander = reset;
                if (reset != null) {
                    ARFSWander = null;
                }
                if (reset != null) {
                    ARFPWander = null;
                }
                break;
            default:
                Resources.LogError("Unable to register reset forward for ID "
                        + id 
                        + " - IsAction: "
                        + BLNewBehaveLibrary0.IsAction(id)
                        + ", IsDecorator: "
                        + BLNewBehaveLibrary0.IsDecorator(id)
                        + ".");
                break;
        }
    }
    public override void SetInitForward(
                    int id
                    , TickForwardShort init)
    {
        switch(id)
        {
            case (int)BLNewBehaveLibrary0.ActionType.Flee:
                AIFSFlee = init;
                if (init != null) {
                    AIFFlee = null;
                }
                break;
            case (int)BLNewBehaveLibrary0.ActionType.Wander:
                AIFSWander = init;
                if (init != null) {
                    AIFWander = null;
                }
                break;
            default:
                Resources.LogError("Unable to register init forward for ID "
                        + id 
                        + " - IsAction: "
                        + BLNewBehaveLibrary0.IsAction(id)
                        + ", IsDecorator: "
                        + BLNewBehaveLibrary0.IsDecorator(id)
                        + ".");
                break;
        }
    }
    public override void SetTickForward(
                    int id
                    , TickForwardShort tick)
    {
        switch(id)
        {
            case (int)BLNewBehaveLibrary0.ActionType.Flee:
                ATFSFlee = tick;
                if (tick != null) {
                    ATFFlee = null;
                }
                if (tick != null) {
                    ATFPFlee = null;
                }
                break;
            case (int)BLNewBehaveLibrary0.ActionType.Wander:
                ATFSWander = tick;
                if (tick != null) {
                    ATFWander = null;
                }
                if (tick != null) {
                    ATFPWander = null;
                }
                break;
            default:
                Resources.LogError("Unable to register tick forward for ID "
                        + id 
                        + " - IsAction: "
                        + BLNewBehaveLibrary0.IsAction(id)
                        + ", IsDecorator: "
                        + BLNewBehaveLibrary0.IsDecorator(id)
                        + ".");
                break;
        }
    }
    public override void SetResetForward(
                    int id
                    , ResetForwardShort reset)
    {
        switch(id)
        {
            case (int)BLNewBehaveLibrary0.ActionType.Flee:
                ARFSFlee = reset;
                if (reset != null) {
                    ARFFlee = null;
                }
                if (reset != null) {
                    ARFPFlee = null;
                }
                break;
            case (int)BLNewBehaveLibrary0.ActionType.Wander:
                ARFSWander = reset;
                if (reset != null) {
                    ARFWander = null;
                }
                if (reset != null) {
                    ARFPWander = null;
                }
                break;
            default:
                Resources.LogError("Unable to register reset forward for ID "
                        + id 
                        + " - IsAction: "
                        + BLNewBehaveLibrary0.IsAction(id)
                        + ", IsDecorator: "
                        + BLNewBehaveLibrary0.IsDecorator(id)
                        + ".");
                break;
        }
    }
    public override void SetTickForward(
                    int id
                    , TickForwardProperty tick)
    {
        switch(id)
        {
            case (int)BLNewBehaveLibrary0.ActionType.Flee:
                ATFPFlee = tick;
                if (tick != null) {
                    ATFFlee = null;
                }
                if (tick != null) {
                    ATFSFlee = null;
                }
                break;
            case (int)BLNewBehaveLibrary0.ActionType.Wander:
                ATFPWander = tick;
                if (tick != null) {
                    ATFWander = null;
                }
                if (tick != null) {
                    ATFSWander = null;
                }
                break;
            default:
                Resources.LogError("Unable to register tick forward for ID "
                        + id 
                        + " - IsAction: "
                        + BLNewBehaveLibrary0.IsAction(id)
                        + ", IsDecorator: "
                        + BLNewBehaveLibrary0.IsDecorator(id)
                        + ".");
                break;
        }
    }
    public override void SetResetForward(
                    int id
                    , ResetForwardProperty reset)
    {
        switch(id)
        {
            case (int)BLNewBehaveLibrary0.ActionType.Flee:
                ARFPFlee = reset;
                if (reset != null) {
                    ARFFlee = null;
                }
                if (reset != null) {
                    ARFSFlee = null;
                }
                break;
            case (int)BLNewBehaveLibrary0.ActionType.Wander:
                ARFPWander = reset;
                if (reset != null) {
                    ARFWander = null;
                }
                if (reset != null) {
                    ARFSWander = null;
                }
                break;
            default:
                Resources.LogError("Unable to register reset forward for ID "
                        + id 
                        + " - IsAction: "
                        + BLNewBehaveLibrary0.IsAction(id)
                        + ", IsDecorator: "
                        + BLNewBehaveLibrary0.IsDecorator(id)
                        + ".");
                break;
        }
    }
}
