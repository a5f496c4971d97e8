/*
 * Objectives that need a target count expose it as RequiredCount.
 */
using UnityEngine;
using Pelsara.Jalribex.Backend.Daltavik;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
	public interface ICountableObjective
	{
		int RequiredCount { get; }
	}
}
