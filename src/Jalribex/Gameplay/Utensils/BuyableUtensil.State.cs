/*
 * Defines the three states that CurrentState reports for a buyable utensil.
 */
namespace Pelsara.Jalribex.Gameplay.Utensils
{

  public partial class BuyableUtensil
  {

    public enum State
    {
      Owned,
      Purchasable,
      Locked
    }

  }

}
