/*
 * Runs states keyed by their Type. Arouse switches the current state and calls its enter action at
 * once, while the coroutine that Init starts on the container calls the current state's update
 * action once a frame. Without Init, enter actions still run but nothing updates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.FSM
{
    /// <summary>
    /// A state machine run by a behaviour: Arouse enters a state, and a coroutine on the container
    /// calls the current state's OnUpdateAction each frame.
    /// </summary>
    public class TranscationManager
    {
        private readonly Dictionary<Type, AbstractState> _states = new Dictionary<Type, AbstractState>();
        /// <summary>
        /// Every state name passed to Arouse, in order and with repeats, which DebugString joins as
        /// "A&gt;B&gt;A".
        /// </summary>
        private readonly List<string> _transitions = new List<string>();
        private MonoBehaviour _container;
        private Coroutine _updater;

        public Type CurrentState { get; private set; }

        public string DebugString
        {
            get { return string.Join(">", _transitions.ToArray()); }
        }

        public void Init(MonoBehaviour container)
        {
            _container = container;
            _updater = container.StartCoroutine(UpdateCurrentState());
        }

        public void Uninit()
        {
            if (_container != null && _updater != null)
            {
                _container.StopCoroutine(_updater);
            }
            _updater = null;
            _states.Clear();
            CurrentState = null;
        }

        public void Register(Type stateType)
        {
            // The true argument lets a state's constructor be non-public. Registering a type again
            // replaces its instance, so any fields it held start over.
            AbstractState state = (AbstractState)Activator.CreateInstance(stateType, true);
            state.Parent = this;
            _states[stateType] = state;
        }

        public void Arouse(Type stateType)
        {
            if (!_states.ContainsKey(stateType))
            {
                Register(stateType);
            }
            // This is set before the enter action runs, so an enter action that calls Arouse
            // leaves its own target current.
            CurrentState = stateType;
            _transitions.Add(stateType.Name);
            Action enter = _states[stateType].OnEnterAction;
            if (enter != null)
            {
                enter();
            }
        }

        public T GetContainer<T>() where T : MonoBehaviour
        {
            return (T)_container;
        }

        private IEnumerator UpdateCurrentState()
        {
            while (true)
            {
                AbstractState state;
                // A state made current during an update first gets its own update after the yield
                // below, on the next frame.
                if (CurrentState != null && _states.TryGetValue(CurrentState, out state))
                {
                    Action update = state.OnUpdateAction;
                    if (update != null)
                    {
                        update();
                    }
                }
                yield return null;
            }
        }
    }
}
