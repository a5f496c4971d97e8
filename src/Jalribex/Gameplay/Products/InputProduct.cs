using Pelsara.Framework.Attributes;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Products
{
    /// <summary>
    /// A product that can be used as an input. This can be both ingredients and composited products like minigames
    /// </summary>
    public abstract class InputProduct : Product
    {
        /// <summary>
        /// The key and screen time are hidden in the inspector while showInstructions is false.
        /// </summary>
        [SerializeField, HideIf("showInstructions", false)]
        private string instructionsLocalizationKey;

        [SerializeField]
	    private bool showInstructions = true;

        [SerializeField, HideIf("showInstructions", false)]
        private float instructionScreenTime = 2f;

		public bool ShowInstructions { get { return showInstructions; } }

	    public string InstructionsLocalizationKey
	    {
		    get { return instructionsLocalizationKey; }
	    }

	    public float InstructionScreenTime
	    {
		    get { return instructionScreenTime; }
	    }

	    /// <summary>
	    /// Overwrites the serialized key; nothing else is updated.
	    /// </summary>
	    public void SetInstructionsLocalizationKey (string targetLocalizationKey)
	    {
		    instructionsLocalizationKey = targetLocalizationKey;
	    }
    }
}
