/*
 * Asset holding the RewardBoxVisual values, created from the Database/RewardBoxVisuals editor
 * menu.
 */
using System;
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Rewards
{
    [CreateAssetMenu(menuName = "Database/RewardBoxVisuals", fileName = "RewardBoxVisuals")]
    public class RewardBoxVisuals : Pelsara.Framework.Enums.Enum<RewardBoxVisual>
    {
    }
}
