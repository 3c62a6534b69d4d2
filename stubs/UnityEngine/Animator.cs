// Stand-in for UnityEngine's Animator: remembers the last state and the parameters, and sends the animation events the host registered.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        static readonly List<(Animator animator, float due, string function)> due = new List<(Animator, float, string)>();
        List<(string trigger, float seconds, string function)> events = new List<(string, float, string)>();
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public string state;
        /// <summary>The state it plays each time its object is switched on, as Unity plays an Animator's entry state.</summary>
        public string entryState;
        public bool applyRootMotion;
        public RuntimeAnimatorController runtimeAnimatorController;

        /// <summary>The host's animation event: after the state plays (or the bool turns true), call the function that many seconds later.</summary>
        public void AddEvent(string stateOrBool, float seconds, string function) { events.Add((stateOrBool, seconds, function)); }

        public void Play(string stateName)
        {
            state = stateName;
            due.RemoveAll(e => ReferenceEquals(e.animator, this));
            Schedule(stateName);
        }

        public void SetBool(string name, bool value)
        {
            bool was = parameters.TryGetValue(name, out object old) && (bool)old;
            parameters[name] = value;
            if (value && !was) Schedule(name);
        }

        public void SetFloat(string name, float value) { parameters[name] = value; }

        void Schedule(string trigger)
        {
            foreach (var e in events.Where(e => e.trigger == trigger))
                due.Add((this, Time.time + e.seconds - 1e-4f, e.function));
        }

        internal static void FireDue()
        {
            foreach (var e in due.Where(e => Time.time >= e.due).ToList())
            {
                due.Remove(e);
                if (e.animator && e.animator.enabled && e.animator.gameObject.activeInHierarchy)
                    e.animator.gameObject.SendMessage(e.function);
            }
        }

        internal static void Reset() { due.Clear(); }
    }
}
