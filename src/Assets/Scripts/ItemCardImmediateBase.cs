/*
 * Base for one-shot item cards driven by a small state machine. A subclass calls BaseStart from
 * Start and BaseUpdate from Update; calling BaseUpdate first would hit a null machine. The normal
 * state waits just over one second. The working state then calls the subclass's StartWorking once
 * and destroys the card's object, so any effect must be recorded elsewhere, for example in
 * PlayerPrefs.
 */
using UnityEngine;

public class ItemCardImmediateBase : MonoBehaviour {

    public StateMachine<ItemCardImmediateBase> m_pStateMachine;

    //--------------------------------------------

    protected void BaseStart()
    {
        m_pStateMachine = new StateMachine<ItemCardImmediateBase>(this);
        m_pStateMachine.SetCurrentState(new ItemCardImmediateBase_NormalState());
    }

    protected void BaseUpdate()
    {
        m_pStateMachine.SMUpdate();
    }

    public StateMachine<ItemCardImmediateBase> GetFSM()
    {
        return m_pStateMachine;
    }

    public virtual void StartWorking()
    {

    }
}


// ↓以下为状态列表

public class ItemCardImmediateBase_NormalState : State<ItemCardImmediateBase>
{
    float enterTime;

    private static ItemCardImmediateBase_NormalState instance;

    public static ItemCardImmediateBase_NormalState Instance()
    {
        if (instance == null)
        {
            instance = new ItemCardImmediateBase_NormalState();
        }
        return instance;
    }

    public override void Enter(ItemCardImmediateBase Entity)
    {
        enterTime = Time.time;
    }

    public override void Execute(ItemCardImmediateBase Entity)
    {
        // Compares against the time recorded in Enter: with Enter at t = 3.0, the card switches on
        // the first frame after t = 4.0.
        if (Time.time - enterTime > 1)
        {
            Entity.GetFSM().ChangeState(ItemCardImmediateBase_WorkingState.Instance());
        }
    }

    public override void Exit(ItemCardImmediateBase Entity)
    {

    }
}

public class ItemCardImmediateBase_WorkingState : State<ItemCardImmediateBase>
{
    float enterTime;

    private static ItemCardImmediateBase_WorkingState instance;

    public static ItemCardImmediateBase_WorkingState Instance()
    {
        if (instance == null)
        {
            instance = new ItemCardImmediateBase_WorkingState();
        }
        return instance;
    }

    public override void Enter(ItemCardImmediateBase Entity)
    {
        // StartWorking runs before Destroy, and Unity delays the actual destruction until after
        // the current update, so the override still sees a live object.
        Entity.StartWorking();
        Destroy(Entity.gameObject);
    }

    public override void Execute(ItemCardImmediateBase Entity)
    {
        
    }

    public override void Exit(ItemCardImmediateBase Entity)
    {

    }
}
