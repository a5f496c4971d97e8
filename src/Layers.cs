/*
 * Holds Unity layer indices, each paired with a mask made by shifting 1 left by that index, so
 * masks can be OR-combined for layer-mask arguments such as raycast or culling filters.
 */
using UnityEngine;
 
public static class Layers
{
   // default: The Layer the game object is initially created in.
   public static readonly int DEFAULT = 0;
 
   /// <summary>
   /// Shifting by 0 gives 1, so each mask has only the bit at its own layer index set.
   /// </summary>
   public static readonly int DEFAULT_MASK = 1 << DEFAULT;
 
   // transparent: For most effects that need to render some transparency.
   public static readonly int TRANSPARENT_FX = 1;
 
   public static readonly int TRANSPARENT_FX_MASK = 1 << TRANSPARENT_FX;
 
   public static readonly int IGNORE_RAYCAST = 2;
 
   public static readonly int IGNORE_RAYCAST_MASK = 1 << IGNORE_RAYCAST;
 
   public static readonly int WATER = 4;
 
   /// <summary>
   /// Index 3 has no constant here; this mask is 1 &lt;&lt; 4 = 16.
   /// </summary>
   public static readonly int WATER_MASK = 1 << WATER;
 
   public static readonly int UI = 5;
 
   public static readonly int UI_MASK = 1 << UI;
 
   public static readonly int GAMEPLAY = 8;
 
   /// <summary>
   /// 1 &lt;&lt; 8 = 256.
   /// </summary>
   public static readonly int GAMEPLAY_MASK = 1 << GAMEPLAY;
 
   public static readonly int WORLD_UI = 9;
 
   public static readonly int WORLD_UI_MASK = 1 << WORLD_UI;
 
   public static readonly int PARTICLES = 10;
 
   public static readonly int PARTICLES_MASK = 1 << PARTICLES;
  
   public static readonly int SNAPSHOT = 11;
 
   public static readonly int SNAPSHOT_MASK = 1 << SNAPSHOT;
 
   public static readonly int SARA_UIOVERLAY = 12;
 
      public static readonly int SARA_UIOVERLAY_MASK = 1 << SARA_UIOVERLAY;
 
   public static readonly int TEST = 13;
 
   /// <summary>
   /// 1 &lt;&lt; 13 = 8192; combining, GAMEPLAY_MASK | UI_MASK gives 256 + 32 = 288.
   /// </summary>
   public static readonly int TEST_MASK = 1 << TEST;
}
