/*
 * Draws a column of GUI boxes showing graphics and system details read from SystemInfo.
 */
using UnityEngine;

public class systest : MonoBehaviour {
	/// <summary>
	/// Vertical offset added to every row. With the default of 100, the fourteen rows start at y
	/// 130 and the last starts at 520.
	/// </summary>
	public float topborder = 100.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Runs on every GUI pass, which can be several times per frame, and reads SystemInfo each
	/// time. Boxes are 25 high in 30-pixel steps, leaving 5-pixel gaps. Each box is Screen.width
	/// minus an integer fifth of it; on a 1366-wide screen that is 1366 - 273 = 1093 pixels,
	/// starting 30 from the left.
	/// </summary>
	void OnGUI () {
			
		// Display VideoCardName
		GUI.Box (new Rect (30, (30.0f + topborder), Screen.width - (Screen.width/5), 25), "VideoCardName: " + SystemInfo.graphicsDeviceName);
		
		// Display VideoCardID
		GUI.Box (new Rect (30, (60.0f + topborder), Screen.width - (Screen.width/5), 25), "VideoCardID: " + SystemInfo.graphicsDeviceID);
		
		// Display VideoCardVendor
		GUI.Box (new Rect (30, (90.0f + topborder), Screen.width - (Screen.width/5), 25), "VideoCardVendor: " + SystemInfo.graphicsDeviceVendor);
		
		// Display GraphicsDeviceVersion
		GUI.Box (new Rect (30, (120.0f + topborder), Screen.width - (Screen.width/5), 25), "VideoCardVersion: " + SystemInfo.graphicsDeviceVersion);
		
		// Display PixelFillRate
		GUI.Box (new Rect (30, (150.0f + topborder), Screen.width - (Screen.width/5), 25), "VideoCardPixelFillrate: " + SystemInfo.graphicsPixelFillrate);
		
		// Display ShaderLevel
		GUI.Box (new Rect (30, (180.0f + topborder), Screen.width - (Screen.width/ 5), 25), "VideoCardShaderLevel: " + SystemInfo.graphicsShaderLevel);
		
		// Display GraphicsMemorySize
		GUI.Box (new Rect (30, (210.0f + topborder), Screen.width - (Screen.width/5), 25), "VideoCardMemorySize: " + SystemInfo.graphicsMemorySize);
		
		// Display MaxTextureSize
		GUI.Box (new Rect (30, (240.0f + topborder), Screen.width - (Screen.width/5), 25), "MaxTextureSize: " + SystemInfo.maxTextureSize);
		
		// Display OperatingSystem
		GUI.Box (new Rect (30, (270.0f + topborder), Screen.width - (Screen.width/5), 25), "Os: " + SystemInfo.operatingSystem);
		
		// Display ImageEffects
		GUI.Box (new Rect (30, (300.0f + topborder), Screen.width - (Screen.width/5), 25), "ImageEffects: " + SystemInfo.supportsImageEffects);
		
		// Display Shadows
		GUI.Box (new Rect (30, (330.0f + topborder), Screen.width - (Screen.width/5), 25), "Shadows: " + SystemInfo.supportsShadows);
		
		// Display RenderTextures
		GUI.Box (new Rect (30, (360.0f + topborder), Screen.width - (Screen.width/5), 25), "RenderTextures: " + SystemInfo.supportsRenderTextures);
		
		// Display VertexPrograms
		GUI.Box (new Rect (30, (390.0f + topborder), Screen.width - (Screen.width/5), 25), "VertexPrograms: " + SystemInfo.supportsVertexPrograms);
		
		// Display SupportsRenderToCubemap
		GUI.Box (new Rect (30, (420.0f + topborder), Screen.width - (Screen.width/5), 25), "RenderToCubemap: " + SystemInfo.supportsRenderToCubemap);
	}
}
