/*
 * Asset listing the TutorialID values, created from the editor's Database menu.
 */
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Tutorial
{
    [CreateAssetMenu(
        fileName = "TutorialIDs",
        menuName = "Database/Tutorial ID's")]
    public class TutorialIDs : Enum<TutorialID>
    {
    }
}
