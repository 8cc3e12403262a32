/*
 * Mission authority kinds whose numeric order follows their values, not the order they are listed
 * in: UsuOfficialPreset (10) sits below UsuCustom (20).
 */
namespace UniversalSurvivorUnlocks;

public enum GeneratedMissionAuthorityKind
{
    None = 0,
    UsuCustom = 20,
    UsuOfficialPreset = 10,
    ExistingUsuMission = 30,
    OriginalUnlock = 40
}
