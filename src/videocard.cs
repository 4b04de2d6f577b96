using UnityEngine;

/// <summary>
/// Logs graphics and system details once at startup.
/// </summary>
public class videocard : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		
		
		// Display VideoCardName
		Debug.Log ("VideoCardName: " + SystemInfo.graphicsDeviceName);
		
		// Display VideoCardID
		Debug.Log("VideoCardID: " + SystemInfo.graphicsDeviceID);
		
		// Display VideoCardVendor
		Debug.Log("VideoCardVendor: " + SystemInfo.graphicsDeviceVendor);
		
		// Display GetGraphicsDeviceVersion
		Debug.Log("GraphicsDeviceVersion: " + SystemInfo.graphicsDeviceVersion);
		
		// Display PixelFillRate
		Debug.Log("PixelFillRate: " + SystemInfo.graphicsPixelFillrate);
		
		// Display ShaderLevel
		Debug.Log("ShaderLevel: " + SystemInfo.graphicsShaderLevel);
		
		// Display GraphicsMemorySize
		Debug.Log("GraphicsMemorySize: " + SystemInfo.graphicsMemorySize);
		
		// Display MaxTextureSize
		Debug.Log("MaxTextureSize: " + SystemInfo.maxTextureSize);
		
		// Display OperatingSystem
		Debug.Log("OperatingSystem: " + SystemInfo.operatingSystem);
		
		// Display ImageEffects
		Debug.Log("ImageEffects: " + SystemInfo.supportsImageEffects);
		
		// Display Shadows
		Debug.Log("Shadows: " + SystemInfo.supportsShadows);
		
		// Display RenderTextures
		Debug.Log("RenderTextures: " + SystemInfo.supportsRenderTextures);
		
		// Display VertexPrograms
		Debug.Log("VertexPrograms: " + SystemInfo.supportsVertexPrograms);
	
		// Display SupportsRenderToCubemap
		Debug.Log("RenderToCubemap: " + SystemInfo.supportsRenderToCubemap);
	}	
}
