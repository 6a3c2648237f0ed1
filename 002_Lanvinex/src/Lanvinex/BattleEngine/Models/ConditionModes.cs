namespace Lanvinex.BattleEngine.Models
{
    public enum ConditionModes
    {
        /// <summary>
        /// Optional.  Can be completed, but does not need to for mission to complete.
        /// </summary>
        Optional = 1,
        /// <summary>
        /// Required.  This condition must occur in order for the mission to complete.
        /// </summary>
        Required,
        /// <summary>
        /// Any of the group of conditions must occur in order for the mission to complete.
        /// </summary>
        RequiredAtLeastOne,
        /// <summary>
        /// Can be repeated until amount is achieved.  Increases amount per mission success.
        /// </summary>
        RepeatableAddPoint = 4,
    }

    public enum ConditionTypes
    {
        ClearCondition,
        FailCondition,
    }
}
