// Stand-in for PlayMaker (HutongGames.PlayMaker), the state-machine host of the EzAds actions,
// which is not rebuilt: an action, the state machine that records the event an action sends, and
// the attributes that the editor reads. The host's part (adding an action, entering and leaving
// its state) is done by the caller.
using System;

namespace HutongGames.PlayMaker
{
    public class Fsm
    {
        public FsmEvent LastEvent { get; private set; }

        // A null event, as when none is configured, sends nothing.
        public void Event(FsmEvent fsmEvent)
        {
            if (fsmEvent != null)
            {
                LastEvent = fsmEvent;
            }
        }
    }

    public class FsmEvent
    {
        public FsmEvent(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class FsmBool
    {
        public bool Value { get; set; }
        public bool UseVariable { get; set; }
    }

    public abstract class FsmStateAction
    {
        public Fsm Fsm { get; } = new Fsm();
        public bool Finished { get; private set; }

        public virtual void Reset()
        {
        }

        public virtual void OnEnter()
        {
        }

        public virtual void OnExit()
        {
        }

        public virtual string ErrorCheck()
        {
            return null;
        }

        public void Finish()
        {
            Finished = true;
        }
    }

    public enum UIHint
    {
        Description,
        FsmBool,
        FsmEvent
    }

    public sealed class ActionCategoryAttribute : Attribute
    {
        public ActionCategoryAttribute(string category)
        {
        }
    }

    public sealed class ActionSectionAttribute : Attribute
    {
        public ActionSectionAttribute(string section)
        {
        }
    }

    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string text)
        {
        }
    }

    public sealed class UIHintAttribute : Attribute
    {
        public UIHintAttribute(UIHint hint)
        {
        }
    }

    public sealed class RequiredFieldAttribute : Attribute
    {
    }
}
