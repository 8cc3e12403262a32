namespace UniversalSurvivorUnlocks;

/// <summary>
/// A lookup that follows the Try pattern: it returns true when an assessment exists for the
/// survivor id, and the language requires the out value to be assigned on every normal return.
/// </summary>
public interface ICommunityPowerProvider
{
    bool TryGet(string survivorId, out CommunityPowerAssessment assessment);
}
