/*
 * Abstract base of the objectives: subclasses supply type, progress, completion and description,
 * read their settings, pick random content and subscribe to game events. Initialize runs these
 * steps in order, and after Unity deserialization the event subscriptions are rebuilt. Subclasses
 * report progress through DispatchProgressUpdatedEvent, which raises OnProgressUpdatedEvent and
 * then completion. Dispose drops subscriptions and listeners.
 */
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Objectives;
using Pelsara.Jalribex.Utils;
using System;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
    public abstract class Objective : ISerializationCallbackReceiver, IDisposable
    {
        /// <summary>
        /// Descriptor of this quest type.
        /// </summary>
        public abstract ObjectiveType Type { get; }
        /// <summary>
        /// Whether progress tracking is possible.
        /// </summary>
        public abstract bool HasProgress { get; }
        /// <summary>
        /// Normalized progress.
        /// </summary>
        public abstract float Progress { get; }
        /// <summary>
        /// Whether the quest has been completed.
        /// </summary>
        public abstract bool IsCompleted { get; }
        /// <summary>
        /// Descriptive summary, e.g. 'cook X times'.
        /// </summary>
        public abstract string Description { get; }
        /// <summary>
        /// Defaults to the per-type challenge texture; subclasses with a chosen recipe or minigame
        /// override it.
        /// </summary>
        public virtual LoadableTexture QuestGUITexture
        {
            get
            {
                return ObjectiveVisuals.Instance.GetChallengeTexture(Type);
            }
        }
        public event Action<Objective> OnProgressUpdatedEvent;
        public event Action<Objective> OnCompletedEvent;
        protected abstract void RegisterEvents();
        protected abstract void UnregisterEvents();
        protected abstract void ReadSettings(Sheets.ObjectiveSettings settings);
        protected abstract void GenerateContent();

        /// <summary>
        /// Yields only Complete or InProgress here; subclasses can override with finer states.
        /// </summary>
        public virtual ObjectiveState State
        {
            get
            {
                if (IsCompleted) return ObjectiveState.Complete;
                return ObjectiveState.InProgress;
            }
        }

        public void Initialize(Sheets.ObjectiveSettings settings)
        {
            // Settings are read before content is generated, so GenerateContent can rely on values
            // such as the number of recipes.
            ReadSettings(settings);
            GenerateContent();
            // Removing the handler first keeps a repeated Initialize from subscribing twice;
            // removing one that was never added does nothing.
            UnregisterEvents();
            RegisterEvents();
        }
        public void OnBeforeSerialize() {}
        public void OnAfterDeserialize()
        {
            // Deserialized objects come back without event subscriptions, so they are re-attached
            // here, and the unregister again prevents duplicates.
            UnregisterEvents();
            RegisterEvents();
        }

        public void Dispose()
        {
            UnregisterEvents();
            // Clearing both events releases their listeners, so a disposed objective keeps no
            // references to them.
            OnProgressUpdatedEvent = null;
            OnCompletedEvent = null;
        }
        protected void DispatchProgressUpdatedEvent()
        {
            if (OnProgressUpdatedEvent != null)
            {
                OnProgressUpdatedEvent(this);
            }
            // Completion is checked after every progress update, so the completed event follows
            // the progress event that finishes the objective.
            if (IsCompleted)
            {
                DispatchCompletedEvent();
            }
        }
        protected void DispatchCompletedEvent()
        {
            // Unsubscribing before notifying stops further game events from changing a finished
            // objective.
            UnregisterEvents();
            if (OnCompletedEvent != null)
            {
                OnCompletedEvent(this);
            }
        }
        public override string ToString()
        {
            return Type + " - " + ProgressAsPercentageString;
        }
        protected string ProgressAsPercentageString
        {
            get
            {
                // Example: Progress 0.666 becomes "67%".
                return Mathf.RoundToInt(Progress * 100f) + "%";
            }
        }
        public virtual void TestAddProgress()
        {
        }
    }
}
