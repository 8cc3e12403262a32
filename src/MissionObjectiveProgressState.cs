/*
 * Holds mutable progress for one objective: a numeric value, a completion flag and the scope that
 * decides when it resets.
 */
namespace UniversalSurvivorUnlocks
{
    public sealed class MissionObjectiveProgressState
    {
        public string ObjectiveId { get; private set; }
        public double Value { get; private set; }
        public bool Completed { get; private set; }
        public MissionProgressResetScope ResetScope { get; private set; }

        public MissionObjectiveProgressState(string objectiveId, MissionProgressResetScope resetScope)
        {
            // A null id is stored as an empty string, so ObjectiveId is never null.
            ObjectiveId = objectiveId ?? "";
            ResetScope = resetScope;
            Value = 0.0;
            Completed = false;
        }

        /// <summary>
        /// Adds without clamping, so a negative amount lowers the total; returns the new value.
        /// </summary>
        public double Add(double amount)
        {
            Value += amount;
            return Value;
        }

        public double SetValue(double value)
        {
            Value = value;
            return Value;
        }

        public void SetCompleted(bool completed)
        {
            Completed = completed;
        }

        public void SetResetScope(MissionProgressResetScope resetScope)
        {
            ResetScope = resetScope;
        }

        /// <summary>
        /// Clears value and completion but keeps the id and reset scope.
        /// </summary>
        public void Reset()
        {
            Value = 0.0;
            Completed = false;
        }
    }
}
