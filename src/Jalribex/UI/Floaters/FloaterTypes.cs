using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.UI.Floaters
{
  /// <summary>
  /// The registered collection of floater styles (Resources/Enums/FloaterTypes.json).
  /// </summary>
  public class FloaterTypes : Enum<FloaterType>
  {
  }
}
