/*
 * StateType must be a value type implementing IConvertible, IFormattable and IComparable, so any
 * enum, such as AchievementGUIState, fits.
 */
using System;

namespace Pelsara.Jalribex.UI.UIKit
{
    public interface IGUIState<StateType> where StateType : struct, IConvertible, IFormattable, IComparable
    {
        StateType CurrentState { get; }
    }
}
