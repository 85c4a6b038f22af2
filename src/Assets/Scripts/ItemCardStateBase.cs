/*
 * Base for timed item cards that run a state machine: a normal state of 0.8 s, then a working
 * state. The working state moves the card onto the HUD slot marked by the "ItemCardPS" tag, calls
 * StartWorking, and calls UpdateWorking every frame for workingTime seconds. It blinks the card in
 * the last two seconds, then calls EndWorking and destroys it. Subclasses must call BaseStart in
 * Start before BaseUpdate runs.
 */
using UnityEngine;

public class ItemCardStateBase : MonoBehaviour {

    public StateMachine<ItemCardStateBase> m_pStateMachine;

    public float workingTime = 5;

    public Vector3 showScale = new Vector3(0.06774856f, 1f, 0.1082056f);

    //--------------------------------------------

    protected void BaseStart()
    {
        m_pStateMachine = new StateMachine<ItemCardStateBase>(this);
        m_pStateMachine.SetCurrentState(new ItemCardStateBase_NormalState());
    }

    protected void BaseUpdate()
    {
        m_pStateMachine.SMUpdate();
    }

    public StateMachine<ItemCardStateBase> GetFSM()
    {
        return m_pStateMachine;
    }

    public virtual void StartWorking()
    {

    }

    /// <summary>
    /// The base behaviour removes the card as soon as TempValue.willOver is set; overrides that
    /// don't call base lose this.
    /// </summary>
    public virtual void UpdateWorking()
    {
        if (TempValue.willOver)
        {
            Destroy(this.gameObject);
        }
    }

    public virtual void EndWorking()
    {

    }
}


// ↓以下为状态列表

public class ItemCardStateBase_NormalState : State<ItemCardStateBase>
{
    float enterTime;

    private static ItemCardStateBase_NormalState instance;

    public static ItemCardStateBase_NormalState Instance()
    {
        if (instance == null)
        {
            instance = new ItemCardStateBase_NormalState();
        }
        return instance;
    }

    public override void Enter(ItemCardStateBase Entity)
    {
        enterTime = Time.time;
    }

    public override void Execute(ItemCardStateBase Entity)
    {
        if (Time.time - enterTime > 0.8)
        {
            // This is a new working-state object, not Instance(), so each card keeps its own
            // enterTime instead of sharing one start time with other cards.
            Entity.GetFSM().ChangeState(new ItemCardStateBase_WorkingState());
        }
    }

    public override void Exit(ItemCardStateBase Entity)
    {

    }
}

public class ItemCardStateBase_WorkingState : State<ItemCardStateBase>
{
    float enterTime;

    private static ItemCardStateBase_WorkingState instance;

    int blindTimes = 3;
    int blindTime = 2;

    public static ItemCardStateBase_WorkingState Instance()
    {
        if (instance == null)
        {
            instance = new ItemCardStateBase_WorkingState();
        }
        return instance;
    }

    public override void Enter(ItemCardStateBase Entity)
    {
        enterTime = Time.time;

        GameObject tempPs = GameObject.FindWithTag("ItemCardPS");
        Vector3 tempV = tempPs.transform.localPosition;
        // Reparenting before setting localScale and localPosition makes both values apply in the
        // marker's parent space, so the card lands exactly on the marker.
        Entity.gameObject.transform.parent = tempPs.transform.parent;
        Entity.gameObject.transform.localScale = Entity.showScale;
        Entity.gameObject.transform.localPosition = tempV;

        Entity.StartWorking();
    }

    public override void Execute(ItemCardStateBase Entity)
    {
        Entity.UpdateWorking();
        float leftTime = Entity.workingTime + enterTime - Time.time;
        if (leftTime < blindTime)
        {
            // With blindTime 2 and blindTimes 3, each step lasts 2 / 6 ≈ 0.333 s. leftTime 1.9
            // gives step 5 (odd, hidden) and 1.5 gives step 4 (shown), which produces three hidden
            // intervals.
            float blindStep = blindTime / (blindTimes * 2f);
            int stepIndex = (int)(leftTime / blindStep);
            if (stepIndex % 2 == 1)
            {
                Entity.renderer.enabled = false;
            }
            else
            {
                Entity.renderer.enabled = true;
            }
        }

        if (leftTime < 0)
        {
            // EndWorking is called while the object still exists, so a subclass's undo code can
            // reach it.
            Entity.EndWorking();
            Destroy(Entity.gameObject);
        }
    }

    public override void Exit(ItemCardStateBase Entity)
    {

    }
}
