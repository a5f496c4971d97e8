/*
 * Asset type based on the framework Enum class for IngredientQualityType, which can be created
 * from the Database menu.
 */
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.PlayerData.IngredientBags
{
  [CreateAssetMenu(
   fileName = "IngredientQualityTypes", 
   menuName = "Database/IngredientQualityTypes", 
   order = 0)]
  public class IngredientQualityTypes : Enum<IngredientQualityType>
  {
  }
}
