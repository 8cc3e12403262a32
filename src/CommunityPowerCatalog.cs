/*
 * Holds power-tier evidence for each survivor in one shared catalog and turns that evidence into a
 * single tier estimate with consensus and confidence scores. The only instance fills itself on
 * construction: each curated Seed call goes through Register, which drops unusable entries,
 * ignores repeated source ids and clamps weights. TryGet merges a survivor's entries into
 * independent groups, averages tiers within each group and then across groups, and derives
 * consensus from how far the groups spread around that average. Confidence then combines how many
 * groups there are, how well they agree and their mean weight. GetSources and the count properties
 * read the same survivor dictionary that Register fills.
 */
using System;
using System.Collections.Generic;

namespace UniversalSurvivorUnlocks
{
    public sealed class CommunityPowerCatalog : ICommunityPowerProvider
    {
        /// <summary>
        /// Both the number of accepted entries and the number of distinct groups must reach this
        /// value before TryGet reports a tier. It is also exposed read-only as
        /// MinimumIndependentSources.
        /// </summary>
        private const int MinimumComparableSources = 2;

        /// <summary>
        /// Keys ignore letter case, so survivor ids differing only in case share one list. A list
        /// is created only inside Register when its first entry is about to be added, so every
        /// stored list holds at least one entry.
        /// </summary>
        private readonly Dictionary<string, List<CommunityPowerSource>> sourcesBySurvivor =
            new Dictionary<string, List<CommunityPowerSource>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The constructor is private, so Instance is the only catalog. The curated evidence is
        /// already registered by the time Instance is first read.
        /// </summary>
        private CommunityPowerCatalog()
        {
            SeedCuratedEvidence();
        }

        /// <summary>
        /// The static auto-property initializer runs once per type, which builds and seeds the
        /// catalog the first time it is used.
        /// </summary>
        public static CommunityPowerCatalog Instance { get; } = new CommunityPowerCatalog();

        public void Register(CommunityPowerSource source)
        {
            // Rejected entries return silently with no error: null, a blank survivor id, an
            // Unknown tier, or an entry not marked power-focused.
            if (source == null || string.IsNullOrWhiteSpace(source.SurvivorId) ||
                source.Tier == CommunityPowerTier.Unknown || !source.IsPowerFocused)
                return;

            List<CommunityPowerSource> sources;
            if (!sourcesBySurvivor.TryGetValue(source.SurvivorId, out sources))
            {
                sources = new List<CommunityPowerSource>();
                sourcesBySurvivor[source.SurvivorId] = sources;
            }

            // A stable SourceId prevents double-counting the same evidence link.
            if (!string.IsNullOrWhiteSpace(source.SourceId))
            {
                // This is a linear scan with a case-insensitive comparison, and the first
                // registration of an id wins. Entries with a blank SourceId skip the check
                // entirely, so identical anonymous entries are all kept.
                for (int i = 0; i < sources.Count; i++)
                {
                    CommunityPowerSource existing = sources[i];
                    if (existing != null &&
                        string.Equals(existing.SourceId, source.SourceId, StringComparison.OrdinalIgnoreCase))
                        return;
                }
            }

            // The clamp writes back onto the caller's object: 1.5 becomes 1 and 0 becomes 0.1. No
            // accepted entry can contribute zero weight.
            source.Weight = Clamp(source.Weight, 0.1f, 1f);
            sources.Add(source);
        }

        /// <summary>
        /// TryGet returns true only when at least two groups survive; otherwise it returns false
        /// with an Unknown tier. SourceCount and IndependentSourceCount are still filled in
        /// whenever counting was reached.
        /// </summary>
        public bool TryGet(string survivorId, out CommunityPowerAssessment assessment)
        {
            // Defaults are set before any early return, so every false path hands back a non-null
            // assessment. A null id becomes an empty string.
            assessment = new CommunityPowerAssessment
            {
                SurvivorId = survivorId ?? "",
                Tier = CommunityPowerTier.Unknown,
                SourceCount = 0,
                IndependentSourceCount = 0,
                Confidence = 0f,
                Consensus = 0f,
                IsKnown = false
            };

            if (string.IsNullOrWhiteSpace(survivorId))
                return false;

            List<CommunityPowerSource> sources;
            if (!sourcesBySurvivor.TryGetValue(survivorId, out sources))
                return false;

            // Compress repeated links from the same thread/discussion into one observation.
            // This avoids over-counting a long community discussion as several independent voices.
            Dictionary<string, GroupAccumulator> groups =
                new Dictionary<string, GroupAccumulator>(StringComparer.OrdinalIgnoreCase);
            int powerFocusedCount = 0;

            for (int i = 0; i < sources.Count; i++)
            {
                CommunityPowerSource source = sources[i];
                // Register's filter is repeated here because GetSources exposes the live list of
                // mutable entries. A tier or flag can therefore change after the entry was
                // accepted.
                if (source == null || source.Tier == CommunityPowerTier.Unknown || !source.IsPowerFocused)
                    continue;

                // An entry with neither a group id nor a source id gets a key built from its list
                // index. That makes it a group of its own rather than merging with other anonymous
                // entries.
                string groupId = !string.IsNullOrWhiteSpace(source.IndependentGroupId)
                    ? source.IndependentGroupId
                    : source.SourceId;
                if (string.IsNullOrWhiteSpace(groupId))
                    groupId = "anonymous:" + i.ToString();

                GroupAccumulator group;
                if (!groups.TryGetValue(groupId, out group))
                {
                    group = new GroupAccumulator();
                    groups[groupId] = group;
                }

                // The weight is clamped again for the same reason, because it may have been
                // changed after Register clamped it.
                float weight = Clamp(source.Weight, 0.1f, 1f);
                // The tier enum's integer value serves as the score. The averaging therefore
                // depends on the numeric order of the CommunityPowerTier members.
                group.WeightedTier += (int)source.Tier * weight;
                group.TotalWeight += weight;
                group.SourceCount++;
                powerFocusedCount++;
            }

            assessment.SourceCount = powerFocusedCount;
            assessment.IndependentSourceCount = groups.Count;

            // For example, two entries that share one thread give powerFocusedCount 2 but
            // groups.Count 1, so the result is false. A single entry fails both tests.
            if (powerFocusedCount < MinimumComparableSources || groups.Count < MinimumComparableSources)
                return false;

            float rawWeightedTier = 0f;
            float totalGroupWeight = 0f;
            List<GroupScore> groupScores = new List<GroupScore>();

            foreach (KeyValuePair<string, GroupAccumulator> pair in groups)
            {
                GroupAccumulator group = pair.Value;
                if (group == null || group.SourceCount <= 0 || group.TotalWeight <= 0f)
                    continue;

                // This is the weighted mean tier inside one group, so within a thread a heavier
                // entry pulls the result toward its tier.
                float groupTier = group.WeightedTier / group.TotalWeight;
                // The group's weight is the mean of its entries' weights rather than their sum, so
                // a long thread counts no more than a single comment of equal weight. For example,
                // weights 0.95 and 0.55 give a total of 1.5 over 2 entries, a group weight of
                // 0.75.
                float groupWeight = Clamp(group.TotalWeight / group.SourceCount, 0.1f, 1f);
                groupScores.Add(new GroupScore { Tier = groupTier, Weight = groupWeight });
                rawWeightedTier += groupTier * groupWeight;
                totalGroupWeight += groupWeight;
            }

            if (groupScores.Count < MinimumComparableSources || totalGroupWeight <= 0f)
                return false;

            // This is the weighted mean of the group tiers. For example, group tiers 3 and 4 with
            // weights 0.75 and 0.5 give (2.25 + 2) / 1.25 = 3.4.
            float averageTier = rawWeightedTier / totalGroupWeight;

            float weightedDeviation = 0f;
            for (int i = 0; i < groupScores.Count; i++)
            {
                GroupScore score = groupScores[i];
                // The weighted mean absolute deviation is accumulated here. In the running
                // example, |3 - 3.4| * 0.75 + |4 - 3.4| * 0.5 = 0.6, which divided by 1.25 gives
                // 0.48.
                weightedDeviation += Math.Abs(score.Tier - averageTier) * score.Weight;
            }

            weightedDeviation /= totalGroupWeight;

            // A five-point scale has maximum dispersion 2.0. Confidence depends on
            // evidence breadth, independence and agreement. Conflicting modded community
            // opinions therefore produce low confidence instead of being averaged into certainty.
            float consensus = Clamp(1f - weightedDeviation / 2f, 0f, 1f);
            // Breadth grows with the number of groups and caps at four: two groups give 0.5 and
            // three give 0.75.
            float breadth = Clamp(groupScores.Count / 4f, 0f, 1f);
            // Group weights are already in 0.1..1, so this is simply their mean.
            float repetition = Clamp(totalGroupWeight / groupScores.Count, 0f, 1f);
            // The agreement factor ranges from 0.55 to 1, and the weight factor runs from 0.73 to
            // 1 because weights are at least 0.1. For example, 2 groups with consensus 0.76 and
            // mean weight 0.625 give 0.5 * 0.892 * 0.8875 ≈ 0.40.
            float confidence = Clamp(breadth * (0.55f + 0.45f * consensus) * (0.7f + 0.3f * repetition), 0f, 1f);

            // Adding 0.5 before the floor rounds halves upward: 3.5 becomes 4 and 3.4 becomes 3.
            // The result is then limited to 1..5 and cast back to the tier enum.
            int floor = (int)Math.Floor(averageTier + 0.5f);
            floor = Math.Max(1, Math.Min(5, floor));

            assessment.Tier = (CommunityPowerTier)floor;
            assessment.Consensus = consensus;
            assessment.Confidence = confidence;
            assessment.IsKnown = true;
            return true;
        }

        /// <summary>
        /// GetSources returns an empty array for a blank or unknown id. Otherwise it returns the
        /// stored list itself, not a copy, so later registrations show up in it and its entries
        /// stay mutable.
        /// </summary>
        public IReadOnlyList<CommunityPowerSource> GetSources(string survivorId)
        {
            List<CommunityPowerSource> sources;
            if (string.IsNullOrWhiteSpace(survivorId) || !sourcesBySurvivor.TryGetValue(survivorId, out sources) || sources == null)
                return new CommunityPowerSource[0];

            return sources;
        }

        public int RegisteredSurvivorCount
        {
            get { return sourcesBySurvivor.Count; }
        }

        /// <summary>
        /// This sums every stored list, including entries whose tier or flag was later changed in a
        /// way that TryGet would now skip.
        /// </summary>
        public int RegisteredSourceCount
        {
            get
            {
                int count = 0;
                foreach (KeyValuePair<string, List<CommunityPowerSource>> pair in sourcesBySurvivor)
                {
                    if (pair.Value != null)
                        count += pair.Value.Count;
                }
                return count;
            }
        }

        public int MinimumIndependentSources
        {
            get { return MinimumComparableSources; }
        }

        /// <summary>
        /// The fifth argument of each Seed call is the group id. Entries that share it collapse
        /// into one voice in TryGet, so a survivor needs evidence from at least two different ids
        /// to receive a tier.
        /// </summary>
        private void SeedCuratedEvidence()
        {
            // Unknown sentiment is never guessed into a tier.
            // Dates use yyyy-MM-dd.

            // Enforcer
            Seed("survivor:enforcer.enforcercontent:enforcerbody", "reddit.2026.enforcer.balanced",
                 CommunityPowerSourceKind.Reddit, CommunityPowerTier.A,
                 "reddit:riskofrain:1tt14c9", "Most balanced modded survivor?",
                 "https://www.reddit.com/r/riskofrain/comments/1tt14c9/",
                 "Fairly balanced; exceptional tanking offset by slow movement and no mobility skills.",
                 "balanced -> A", "General", "", "2026-05-31", 0.95f);
            // This entry shares the group id of the entry above. With weights 0.95 and 0.55, that
            // group's weight becomes 0.75 and its tier lies between the two, nearer the heavier
            // entry.
            Seed("survivor:enforcer.enforcercontent:enforcerbody", "reddit.2026.enforcer.tanking-disagreement",
                 CommunityPowerSourceKind.Reddit, CommunityPowerTier.S,
                 "reddit:riskofrain:1tt14c9", "Most balanced modded survivor?",
                 "https://www.reddit.com/r/riskofrain/comments/1tt14c9/",
                 "Counter-opinion in the same thread: can tank almost everything and does not feel balanced.",
                 "explicit balance concern / too strong -> S", "General", "", "2026-05-31", 0.55f);
            Seed("survivor:enforcer.enforcercontent:enforcerbody", "steam.2024.enforcer.balanced",
                 CommunityPowerSourceKind.GuideOrReview, CommunityPowerTier.A,
                 "steam:632360:4428814237729615874", "Most balanced mod only characters",
                 "https://steamcommunity.com/app/632360/discussions/0/4428814237729615874/",
                 "Experienced modded-player list includes Enforcer among nicely balanced survivors.",
                 "nicely balanced -> A", "General", "", "2024-08-26", 0.8f);
            // This entry merges with the entry above into one group. Together with the other two
            // ids, this survivor ends with three groups, so breadth is 0.75.
            Seed("survivor:enforcer.enforcercontent:enforcerbody", "steam.2024.enforcer.shield-busted",
                 CommunityPowerSourceKind.GuideOrReview, CommunityPowerTier.S,
                 "steam:632360:4428814237729615874", "Most balanced mod only characters",
                 "https://steamcommunity.com/app/632360/discussions/0/4428814237729615874/",
                 "Counter-opinion in the same discussion calls the directional shield busted/easy.",
                 "busted defensive mechanic -> S", "General", "", "2024-08-26", 0.55f);
            // This entry has its own thread id, so it forms a separate group even though its
            // weight is low.
            Seed("survivor:enforcer.enforcercontent:enforcerbody", "reddit.2023.enforcer.bit-op",
                 CommunityPowerSourceKind.Reddit, CommunityPowerTier.S,
                 "reddit:riskofrain:12r5hh5", "Favorite Modded class?",
                 "https://www.reddit.com/r/riskofrain/comments/12r5hh5/",
                 "Older opinion: Enforcer might be a bit OP because Protect and Serve blocks almost any damage when positioned correctly.",
                 "bit OP -> S; old/version-unknown evidence heavily down-weighted", "General", "", "2023-04-18", 0.30f);

            // Rocket
            Seed("survivor:com.enforcergang.rocketsurvivor:rocketsurvivorbody", "reddit.2026.rocket.balanced",
                 CommunityPowerSourceKind.Reddit, CommunityPowerTier.A,
                 "reddit:riskofrain:1tt14c9", "Most balanced modded survivor?",
                 "https://www.reddit.com/r/riskofrain/comments/1tt14c9/",
                 "Explicitly nominated as especially well balanced.",
                 "balanced -> A", "General", "", "2026-05-31", 1f);
            // All five entries for this survivor carry different group ids. Five groups clamp
            // breadth to 1.
            Seed("survivor:com.enforcergang.rocketsurvivor:rocketsurvivorbody", "reddit.2025.rocket.balanced-high-ceiling",
                 CommunityPowerSourceKind.Reddit, CommunityPowerTier.A,
                 "reddit:riskofrain:1o2pyrw", "balanced survival mods",
                 "https://www.reddit.com/r/riskofrain/comments/1o2pyrw/",
                 "Called very balanced while retaining a high skill ceiling.",
                 "very balanced -> A", "General", "", "2025-10-10", 0.85f);
            Seed("survivor:com.enforcergang.rocketsurvivor:rocketsurvivorbody", "reddit.2025.rocket.too-strong-e8",
                 CommunityPowerSourceKind.Reddit, CommunityPowerTier.S,
                 "reddit:riskofrain:1m34djv", "Modded Survivors to recommend?",
                 "https://www.reddit.com/r/riskofrain/comments/1m34djv/",
                 "Experienced Eclipse player calls Rocket really strong/too strong and reports breezing through E8 first try.",
                 "too strong -> S", "Eclipse 8", "", "2025-07-18", 0.95f);
            Seed("survivor:com.enforcergang.rocketsurvivor:rocketsurvivorbody", "reddit.2023.rocket.overtuned",
                 CommunityPowerSourceKind.GuideOrReview, CommunityPowerTier.S,
                 "reddit:riskofrain:166mtc0", "modded survivor review: rocket",
                 "https://www.reddit.com/r/riskofrain/comments/166mtc0/",
                 "Detailed review calls Rocket a touch overtuned and too much of a cakewalk while praising the design.",
                 "overtuned -> S; older evidence reduced", "General", "", "2023-08-31", 0.8f);
            Seed("survivor:com.enforcergang.rocketsurvivor:rocketsurvivorbody", "steam.2024.rocket.balanced",
                 CommunityPowerSourceKind.GuideOrReview, CommunityPowerTier.A,
                 "steam:632360:4428814237729615874", "Most balanced mod only characters",
                 "https://steamcommunity.com/app/632360/discussions/0/4428814237729615874/",
                 "Multiple recommendations describe Rocket as fun/balanced and include him in a nicely balanced survivor list.",
                 "balanced -> A", "General", "", "2024-08-26", 0.85f);

            // Miner
            Seed("survivor:diggerunearthed.diggercontent:minerbody", "reddit.2026.miner.balanced-list",
                 CommunityPowerSourceKind.Reddit, CommunityPowerTier.A,
                 "reddit:riskofrain:1tt14c9", "Most balanced modded survivor?",
                 "https://www.reddit.com/r/riskofrain/comments/1tt14c9/",
                 "Included in a short list answering a request for survivors between too weak and overpowered.",
                 "balanced recommendation -> A", "General", "", "2026-05-31", 0.95f);
            // All four entries for this survivor use distinct group ids, which already reaches
            // full breadth.
            Seed("survivor:diggerunearthed.diggercontent:minerbody", "steam.2024.miner.balanced",
                 CommunityPowerSourceKind.GuideOrReview, CommunityPowerTier.A,
                 "steam:632360:4428814237729615874", "Most balanced mod only characters",
                 "https://steamcommunity.com/app/632360/discussions/0/4428814237729615874/",
                 "Included among nicely balanced modded survivors.",
                 "nicely balanced -> A", "General", "", "2024-08-26", 0.85f);
            Seed("survivor:diggerunearthed.diggercontent:minerbody", "steam.2024.miner.vanilla-quality",
                 CommunityPowerSourceKind.GuideOrReview, CommunityPowerTier.A,
                 "steam:632360:6546631477883948372", "No op survivors mods",
                 "https://steamcommunity.com/app/632360/discussions/0/6546631477883948372/",
                 "EnforcerGang characters, explicitly including Miner, are recommended in a no-OP request as vanilla-quality.",
                 "vanilla-quality in no-OP context -> A", "General", "", "2024-08-17", 0.75f);
            Seed("survivor:diggerunearthed.diggercontent:minerbody", "reddit.2022.miner.balanced-preference",
                 CommunityPowerSourceKind.Reddit, CommunityPowerTier.A,
                 "reddit:riskofrain:uii2na", "Good Playable Character Mods",
                 "https://www.reddit.com/r/riskofrain/comments/uii2na/",
                 "Players asking specifically for balanced/fun survivors list Miner among the characters they tried and loved.",
                 "positive in explicit balanced-survivor context -> A; older/implicit evidence reduced", "General", "", "2022-05-04", 0.6f);

            // HUNK
            Seed("survivor:com.rob.hunk:robhunkbody", "steam.2024.hunk.balanced",
                 CommunityPowerSourceKind.GuideOrReview, CommunityPowerTier.A,
                 "steam:632360:4428814237729615874", "Most balanced mod only characters",
                 "https://steamcommunity.com/app/632360/discussions/0/4428814237729615874/",
                 "Included among nicely balanced modded survivors.",
                 "nicely balanced -> A", "General", "", "2024-08-26", 0.8f);
            // With only two groups, this survivor just meets the minimum and breadth is 0.5.
            Seed("survivor:com.rob.hunk:robhunkbody", "reddit.2024.hunk.slightly-strong",
                 CommunityPowerSourceKind.Reddit, CommunityPowerTier.A,
                 "reddit:riskofrain:1gu91gw", "Give me any mods you know and I will play",
                 "https://www.reddit.com/r/riskofrain/comments/1gu91gw/",
                 "HUNK/Rob survivor is described as a little strong but not obnoxiously so, with low AoE offsetting it.",
                 "slightly strong but explicitly offset/balanced -> A", "General", "", "2024-11-18", 0.7f);

            // Nemesis Enforcer
            Seed("survivor:enforcer.enforcercontent:nemesisenforcerbody", "reddit.2022.nemesis-enforcer.bit-op",
                 CommunityPowerSourceKind.Reddit, CommunityPowerTier.S,
                 "reddit:riskofrain:uby270", "I think Nemesis Enforcer is a bit OP",
                 "https://www.reddit.com/r/riskofrain/comments/uby270/",
                 "Explicitly described as a bit OP.",
                 "bit OP -> S; old/version-unknown evidence reduced", "General", "", "2022-04-25", 0.65f);
            // Each of this survivor's three entries is its own group.
            Seed("survivor:enforcer.enforcercontent:nemesisenforcerbody", "reddit.2021.nemesis-enforcer.broken",
                 CommunityPowerSourceKind.Reddit, CommunityPowerTier.SPlus,
                 "reddit:ror2:prchb8", "was a funny sight",
                 "https://www.reddit.com/r/ror2/comments/prchb8/",
                 "Player explicitly calls Nemesis Enforcer 100% broken but fun.",
                 "explicit broken -> S+; very old/version-unknown evidence reduced", "General", "", "2021-09-20", 0.55f);
            Seed("survivor:enforcer.enforcercontent:nemesisenforcerbody", "reddit.2022.nemesis-enforcer.balanced-preference",
                 CommunityPowerSourceKind.Reddit, CommunityPowerTier.A,
                 "reddit:riskofrain:uii2na", "Good Playable Character Mods",
                 "https://www.reddit.com/r/riskofrain/comments/uii2na/",
                 "Players seeking balanced/fun characters include Enforcer + Nemesis Enforcer among the ones they like.",
                 "positive in explicit balanced-survivor context -> A; indirect/old evidence strongly reduced", "General", "", "2022-05-04", 0.45f);

            // Ralsei
            Seed("survivor:com.godrayprod.ralseimod:ralseibody", "reddit.2025.ralsei.balanced",
                 CommunityPowerSourceKind.Reddit, CommunityPowerTier.A,
                 "reddit:riskofrain:1ns50d8", "What's your favourite moded survivor?",
                 "https://www.reddit.com/r/riskofrain/comments/1ns50d8/",
                 "Ralsei is explicitly praised for a fun, unique and balanced playstyle.",
                 "balanced -> A", "General", "", "2025-09-27", 0.9f);
            // This is the second group for this survivor, so a tier is reported, with breadth 0.5.
            Seed("survivor:com.godrayprod.ralseimod:ralseibody", "reddit.2026.ralsei.balance-caveat",
                 CommunityPowerSourceKind.Reddit, CommunityPowerTier.A,
                 "reddit:riskofrain:1sr3l7o", "Best Modded Survivors",
                 "https://www.reddit.com/r/riskofrain/comments/1sr3l7o/",
                 "In a request for fun-but-balanced survivors, Ralsei is recommended with the caveat that he is 'a little less so'.",
                 "balanced-context recommendation with ambiguity -> A at low weight", "General", "", "2026-04-20", 0.4f);

            // Aurelion Sol - a single early-game source.
            Seed("survivor:com.dragonyck.aurelionsol:aurelionsolbody", "reddit.2025.aurelion.weak-early",
                 CommunityPowerSourceKind.Reddit, CommunityPowerTier.B,
                 "reddit:riskofrain2_mods:1m9g97a",
                 "Which is the WORST modded survivor you have ever tried?",
                 "https://www.reddit.com/r/RiskofRain2_Mods/comments/1m9g97a/",
                 "Aurelion is described as very weak early because his power is gated behind Stardust scaling.",
                 "weak / below-reference early game -> B; single-source only", "Early game", "", "2025-07-26", 0.6f);

            // Scout - a single independent group.
            Seed("survivor:com.kenko.scout:scoutbody", "steam.2024.scout.balanced",
             CommunityPowerSourceKind.GuideOrReview, CommunityPowerTier.A,
             "steam:632360:4428814237729615874", "Most balanced mod only characters",
             "https://steamcommunity.com/app/632360/discussions/0/4428814237729615874/",
             "Included among nicely balanced modded survivors.",
             "nicely balanced -> A; single independent group", "General", "", "2024-08-26", 0.8f);

            // Wooper - both mentions come from the same thread and therefore count as
            // one independent group.
            Seed("survivor:com.dragonyck.wooper:wooperbody", "reddit.2026.wooper.too-strong",
                 CommunityPowerSourceKind.Reddit, CommunityPowerTier.S,
                 "reddit:riskofrain:1u9i989",
                 "This was the best decision of my life",
                 "https://www.reddit.com/r/riskofrain/comments/1u9i989/",
                 "One player calls Wooper a bit too strong.",
                 "too strong -> S; one independent thread", "General", "", "2026-06-18", 0.75f);
            // This entry has the same group id as the entry above, so the survivor's two entries
            // form one group and TryGet returns false.
            Seed("survivor:com.dragonyck.wooper:wooperbody", "reddit.2026.wooper.overpowered",
                 CommunityPowerSourceKind.Reddit, CommunityPowerTier.SPlus,
                 "reddit:riskofrain:1u9i989",
                 "This was the best decision of my life",
                 "https://www.reddit.com/r/riskofrain/comments/1u9i989/",
                 "A second comment in the same thread calls Wooper overpowered.",
                 "explicit overpowered -> S+; same group, so not independent", "General", "", "2026-06-18", 0.65f);
        }

        /// <summary>
        /// Seed marks every entry as power-focused and passes it through Register. The same
        /// filtering, duplicate check and weight clamp therefore apply to the curated data.
        /// </summary>
        private void Seed(
            string survivorId,
            string sourceId,
            CommunityPowerSourceKind kind,
            CommunityPowerTier tier,
            string independentGroupId,
            string sourceTitle,
            string sourceReference,
            string evidenceLabel,
            string normalizationBasis,
            string context,
            string observedVersion,
            string publishedDate,
            float weight)
        {
            Register(new CommunityPowerSource
            {
                SurvivorId = survivorId,
                SourceId = sourceId,
                Kind = kind,
                Tier = tier,
                IndependentGroupId = independentGroupId,
                SourceTitle = sourceTitle,
                SourceReference = sourceReference,
                EvidenceLabel = evidenceLabel,
                NormalizationBasis = normalizationBasis,
                Context = context,
                ObservedVersion = observedVersion,
                PublishedDate = publishedDate,
                Weight = weight,
                IsPowerFocused = true
            });
        }

        /// <summary>
        /// Clamp returns NaN unchanged, because both comparisons are false for NaN.
        /// </summary>
        private static float Clamp(float value, float minimum, float maximum)
        {
            if (value < minimum) return minimum;
            if (value > maximum) return maximum;
            return value;
        }

        /// <summary>
        /// This holds the running weighted tier sum, weight sum and entry count for one group
        /// during a single TryGet call.
        /// </summary>
        private sealed class GroupAccumulator
        {
            public float WeightedTier;
            public float TotalWeight;
            public int SourceCount;
        }

        /// <summary>
        /// This holds one group's averaged tier and mean weight, which are reused for both the
        /// cross-group average and the deviation pass.
        /// </summary>
        private sealed class GroupScore
        {
            public float Tier;
            public float Weight;
        }
    }
}
