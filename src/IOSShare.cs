//----------------------------------------------
using UnityEngine;
using System.Collections;
using System.IO;
//----------------------------------------------
public class IOSShare : MonoBehaviour {
    //------------------------------------------
	private ActivityView.UIActivityType[] excludedActivities;
    //------------------------------------------
	private string streamingImg = string.Empty;
	/// <summary>
	/// The share text is rebuilt from the current score before every ActivityView.Share call below.
	/// The subject keeps this initial value.
	/// </summary>
	private string textForSharing = "Touchdown Hero";
	private string subjectTitle = "Touchdown Hero";
	private string destination;
	private int score;
    /// <summary>
    /// Holds the last image passed to ActivityView.Share. imgLength is its byte count cast to uint
    /// and is always passed with the array.
    /// </summary>
    private byte[] imgBytes;
    private uint imgLength;
    //------------------------------------------
    //------------------------------------------
    //------------------------------------------
    public IEnumerator ShareScreenshot()
    {
        // Waiting for the end of the frame lets ReadPixels copy a fully rendered screen rather
        // than a half-drawn buffer.
        yield return new WaitForEndOfFrame();
 
        // The texture is the size of the screen, so the whole screen is read at offset 0,0. RGB24
        // drops the alpha channel.
        var screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();
		
        byte[] dataToSave = screenTexture.EncodeToPNG();
        // Only the PNG bytes are needed from here on, so the texture is destroyed at once.
        Destroy(screenTexture);
        // The name has one-second precision. For example, a capture at 14:05:09 gets a name ending
        // in "-140509.png", so two captures in the same second write to the same path.
        string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        File.WriteAllBytes(destination, dataToSave);
		
		// Load from file and share what loaded
		// Using WWW class

		WWW www = new WWW("file://" + destination);
		yield return www;
		File.Delete(destination);
		if (www.error == null) 
		{
			// Read the image loaded from URL
			// Share with native code and text
			// Convert image to byte[]
			imgBytes = www.bytes;
			// Get length of bytes
			imgLength = (uint)imgBytes.Length;
			// Check if bytes array length is 0
			if (imgLength == 0)
			{
				// An empty image ends the coroutine without sharing.
				Debug.Log("Image bytes array is null");
				yield break;
			}
            
			// Share image
			score = AppSettings.Level;
			// With AppSettings.Level at 42, the message begins "Just scored 42 in".
			textForSharing = "Just scored " + score + " in Touchdown Hero! Try to beat that! http://touchdownhero.example http://studio.example";
			ActivityView.Share(textForSharing,
			                   subjectTitle,
			                   imgBytes,
			                   imgLength,
			                   null);
		}
		else
		{
			Debug.Log("Error load image : " + www.error);
		}    
    }
    //------------------------------------------
    //------------------------------------------
	private IEnumerator loadFromFile2(string imagePath)
	{ 
		// imagePath is used as a URL as given, so a local file needs its scheme already in the
		// string.
		WWW www = new WWW(imagePath);
		yield return www;
		if (www.error == null) 
		{
			// Read the image loaded from URL
			// Share with native code and text
			// Convert image to byte[]
			imgBytes = www.bytes;
			// Get length of bytes
			imgLength = (uint)imgBytes.Length;
			// Check if bytes array length is 0
			if (imgLength == 0)
			{
				Debug.Log("Image bytes array is null");
				yield break;
			}
            
			// Share image
			score = AppSettings.Level;
			textForSharing = "Just scored " + score + " in Touchdown Hero! Try to beat that! http://touchdownhero.example http://studio.example";
			ActivityView.Share(textForSharing,
			                   subjectTitle,
			                   imgBytes,
			                   imgLength,
			                   null);
		}
		else
		{
			Debug.Log("Error load image : " + www.error);
		}
	}
    //------------------------------------------
    //------------------------------------------
	private IEnumerator takeCapture()
	{
        // Unlike ShareScreenshot, this path does not go through a file. The frame is encoded
        // straight into imgBytes.
        yield return new WaitForEndOfFrame();
		
		// This uses the default Texture2D format, unlike the RGB24 texture in ShareScreenshot.
		Texture2D screenshot = new Texture2D(Screen.width, Screen.height);
		screenshot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		screenshot.Apply();
		imgBytes = screenshot.EncodeToPNG();
		Destroy(screenshot);
		imgLength = (uint)imgBytes.Length;
		
		Debug.Log ("take capture completed!");		
		// Share screenshot

		Debug.Log("StreamingIMG = " + streamingImg);
		
		// The score is refreshed from AppSettings.Level right before sharing.
		score = AppSettings.Level;
		textForSharing = "Just scored " + score + " in Touchdown Hero! Try to beat that! http://touchdownhero.example http://studio.example";
		ActivityView.Share(textForSharing,
		                   subjectTitle,
		                   imgBytes,
		                   imgLength,
		                   null);
	}
    //------------------------------------------
    //------------------------------------------
	private IEnumerator loadFromFile(string imagePath)
	{ 
		// This path never reads AppSettings.Level. The message uses the score stored by an earlier
		// share, which is 0 if none has run.
		Debug.Log("load from file!");
		Debug.Log("StreamingIMG = " + streamingImg);
		
		// Load from file and share what loaded
		// Using WWW class
		WWW www = new WWW(imagePath);
		yield return www;
		
		// Read the image loaded from URL
		// Convert image to byte[]
		if (www.error == null) 
		{
			
			imgBytes = www.bytes;
			
			imgLength = (uint)imgBytes.Length;
			// Check if bytes array length is 0
			if (imgLength == 0)
			{
				Debug.Log("Image bytes array is null");
				yield break;
			}
            // Share screenshot
			textForSharing = "Just scored " + score + " in Touchdown Hero! Try to beat that! http://touchdownhero.example http://studio.example";
			ActivityView.Share(textForSharing,
			                   subjectTitle,
			                   imgBytes,
			                   imgLength,
			                   null);
			// Logged only after ActivityView.Share has been called with a non-empty image.
			Debug.Log ("share screenshot completed!");
		}
		else
		{
			Debug.Log("Error load image : " + www.error);
		}
	}
	//------------------------------------------
	//------------------------------------------
	//------------------------------------------
}
