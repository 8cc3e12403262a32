/*
 * Six power dimensions valued 10 to 60; the zero default matches none of them.
 */
using RoR2;
using UnityEngine;

namespace UniversalSurvivorUnlocks;

public enum LocalPowerDimension
{
    Offense = 10,
    Sustain = 20,
    Defense = 30,
    Mobility = 40,
    Control = 50,
    Utility = 60
}
