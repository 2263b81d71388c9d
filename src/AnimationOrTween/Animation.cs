/*
 * Defines conditions for disabling an object after playback and enabling it before playback.
 */
using UnityEngine;

namespace AnimationOrTween
{
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    };

    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
    };
}
