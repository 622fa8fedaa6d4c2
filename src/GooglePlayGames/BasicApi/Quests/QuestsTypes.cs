/*
 * Quest and milestone states count from 1, so the default 0 matches no member; the accept and
 * claim status enums use 0 for Success, share the next four failure codes, then add their own.
 */
namespace GooglePlayGames.BasicApi.Quests
{
    public enum MilestoneState
    {
        NotStarted = 1,
        NotCompleted,
        CompletedNotClaimed,
        Claimed,
    }

    public enum QuestAcceptStatus
    {
        Success = 0,
        BadInput,
        InternalError,
        NotAuthorized,
        Timeout,
        QuestNoLongerAvailable,
        QuestNotStarted,
    }

    public enum QuestClaimMilestoneStatus
    {
        Success = 0,
        BadInput,
        InternalError,
        NotAuthorized,
        Timeout,
        MilestoneAlreadyClaimed,
        MilestoneClaimFailed,
    }

    public enum QuestState
    {
        Upcoming = 1,
        Open,
        Accepted,
        Completed,
        Expired,
        Failed,
    }
}
