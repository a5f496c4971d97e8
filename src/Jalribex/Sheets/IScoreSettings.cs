/*
 * Exposes only a read-only float maximum score to anything needing score settings.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Sheets
{
    public interface IScoreSettings
    {
        float MaximumScore { get; }
    }
}
