using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The notice fades by 1/(10*duration) alpha every 0.1 s. With duration 1 that is 0.1 per tick, so
/// it is gone after about 1 second.
/// </summary>
public class ScreenCapture : MonoBehaviour {
    /// File number for images with the same name.
    public int fileNumber;
    /// Save screenshot folder.
    public string folder = "Screenshots";
    /// Image file name.
    public string fileName = "Screen Capture";
    /// Size of the image.
    public int size = 2;
    /// Width of the screen.
    public int width;
    /// Height of the screen.
    public int height;
    /// The key to press to capture a screenshot.
    /// (32 = spacebar)
    public KeyCode hotkey = KeyCode.Space;
    /// The GUIText object.
    public GUIText text;
    /// Screen notifications time length in seconds.
    public float duration = 1.0f;
    /// Size of the screen capture notification text.
    public int fontSize = 24;
    /// Color of the screen capture notification text.
    public Color textColor = Color.white;

    /// Initialize the component.
    private void Start () {
        //Add a GUIText object.
        text = gameObject.AddComponent<GUIText>();
        text.enabled = false;
        transform.position = Vector3.zero;
        text.hideFlags = HideFlags.HideInInspector;
        text.anchor = TextAnchor.MiddleCenter;
        text.alignment = TextAlignment.Center;
        transform.hideFlags = HideFlags.NotEditable;
    }

    /// Update the size.
    private void LateUpdate () {
        //Size of the current game window.
        width = Screen.width;
        // Read every frame so the notice stays centred after the window is resized.
        height = Screen.height;
        //Set the text position.
        text.pixelOffset = new Vector2 (0.5f*width,0.5f*height);
		if(Input.GetKeyDown(hotkey))Capture();
    }

    /// Capture screen shot.
    public void Capture () {
		// Starts again from 0 and takes the first unused number, so "Screen Capture 0.png" is
		// followed by "Screen Capture 1.png".
		fileNumber = 0;
		// size is the supersize factor, so 2 saves the image at twice the screen resolution.
		if (!Directory.Exists(folder))Directory.CreateDirectory(folder);
			while(File.Exists(folder + "/" + fileName+ " " +fileNumber + ".png"))fileNumber++;
		//Capture top level cameras.
		Application.CaptureScreenshot(folder + "/" + fileName+ " " +fileNumber + ".png", size);
        //Show GUIText.
        if(Application.isPlaying){
        //Set properties.
        text.fontSize = fontSize;
        text.color = textColor;
        // Alpha is reset to 1 below so a notice still fading starts fully visible again.
        text.text = "Saved "+fileName+" "+fileNumber+" to "+folder;
        //Make the text completely visible.
        text.color = new Color (text.color.r, text.color.g, text.color.b, 1.0f);
        //Call notify every 0.1 seconds and keep doing so until cancelled.
        InvokeRepeating("Notification", 0.1f, 0.1f);
        }
    }

    /// Keep the screen notification up for a specified amount of time
    /// then slowly fade away.
    private void Notification () {
        //Get a handle to the GUITexts color.
        Color guiTextColor = text.color;
        //Check for GUIText status.
        if (guiTextColor.a > 0.0f) {
            //Enable the GUIText
            text.enabled = true;
            //The more positive the value, the faster the text will fade away.
            text.color = new Color (text.color.r, text.color.g, text.color.b, text.color.a - (1.0f / (10.0f * duration)));
        } else {
            //Disable the GUIText.
            text.enabled = false;
            //Cancel the invoke.
            CancelInvoke("Notification");
        }
    }
}
