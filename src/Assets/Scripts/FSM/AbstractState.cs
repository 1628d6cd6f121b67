using System;

namespace Assets.Scripts.FSM
{
    /// <summary>
    /// One state of a TranscationManager: what it does when entered, and each frame while current.
    /// </summary>
    public abstract class AbstractState
    {
        public TranscationManager Parent { get; internal set; }

        public abstract Action OnEnterAction { get; }

        public abstract Action OnUpdateAction { get; }
    }
}
