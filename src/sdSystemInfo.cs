/*
 * Static helpers for sizing on-screen controls and for logging device details. OrginWidth and
 * OrginHeight must be set before the first GetScreenScaleRate call, because that call caches a
 * rate measured against a 1280x720 reference and never recomputes it. GetJoystickDistance picks a
 * base distance by exact iOS resolution, multiplies it by 1.5, then by the cached rate. Print
 * writes a SystemInfo and Screen summary to the Unity log.
 */
using UnityEngine;
using System;

public class sdSystemInfo
{
	/// <summary>
	/// Cached scale rate, where 0 marks it as not yet computed.
	/// </summary>
	private static float myRate = 0;
	
	/// <summary>
	/// Screen size in pixels read by both sizing methods; if left at 1, the rate becomes 1/720.
	/// </summary>
	public static int OrginWidth = 1;
	public static int OrginHeight = 1;
	
	public static float GetScreenScaleRate()
	{
		if (0 == myRate)
		{
			float w = (float)OrginWidth / (float)1280;
			float h = (float)OrginHeight / (float)720;
			
			// Keeps whichever axis ratio is nearer 1.0, and a tie goes to h. For example,
			// 2048x1536 gives w=1.6 and h≈2.133, so the rate is 1.6.
			myRate = Mathf.Abs(w - 1.0f) < Mathf.Abs(h - 1.0f) ? w : h; 
		}
		
		return myRate;
	}
	
	public static float GetJoystickDistance()
	{
		// Used on non-iOS platforms and for any iOS resolution not listed below.
		float _result = 40.0f;
		
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Matches only the exact width-by-height order, so a rotated size such as 1536x2048
			// keeps the value 40.
			if (OrginWidth == 2048 && OrginHeight == 1536)
			{
				// iPad 3
				_result = 25.0f;
			}
			else if (OrginWidth == 1024 && OrginHeight == 768)
			{
				// iPad 2 or Else
				_result = 25.0f;
			}
			else if (OrginWidth == 2208 && OrginHeight == 1242)
			{
				// Plus
				_result = 35.0f;
			}
			else if (OrginWidth == 1920 && OrginHeight == 1080)
			{
				_result = 35.0f;
			}
			else if (OrginWidth == 1334 && OrginHeight == 750)
			{
				// iPhone 6
				_result = 50.0f;
			}
			else if (OrginWidth == 1136 && OrginHeight == 640)
			{
				// iPhone 5 or Else
				_result = 50.0f;
			}
			else if (OrginWidth == 960 && OrginHeight == 640)
			{
				// iPhone 4
				_result = 50.0f;
			}
			else if (OrginWidth == 480 && OrginHeight == 320)
			{
				// iPhone 3
				_result = 50.0f;
			}
		}

		_result = _result * 1.5f;

		// Example: on iOS at 1334x750 the base of 50 becomes 75. Then w≈1.042 and h≈1.0417, so h
		// is kept as the rate and the result is about 78.1.
		return _result * GetScreenScaleRate();
	}
	
	public static void Print()
	{
		// Builds one multi-line report. The Device Unique Identifier slot {3} is filled with a
		// literal 0, not a SystemInfo value.
		string d = string.Format("System Specification " +
				"\nDevice Model: {0}, " +
				"\nDevice Name: {1}," +
				"\nDevice Type: {2}, " +
				"\nDevice Unique Identifier: {3}," +
				"\nGraphics Device ID: {4}, " +
				"\nGraphics Device Name: {5}," +
				"\nGraphics Device Vendor: {6}, " +
				"\nGraphics Device Vendor ID: {7}," +
				"\nGraphics Device Version: {8}, " +
				"\nGraphics Memory Size: {9}," +
				"\nGraphics Pixel Fillrate: {10}, " +
				"\nGraphics Shader Level: {11}, " +
				"\nNPot Support: {12}," +
				"\nOperating System: {13}, " +
				"\nProcessor Count: {14}," +
				"\nProcessor Type: {15}, " +
				"\nSupported Render Target Count: {16}," +
				"\nSupports 3D Textures: {17}, " +
				"\nSupports Accelerometer: {18}, " +
				"\nSupports Compute Shaders: {19}," +
				"\nSupports Gyroscope: {20}, " +
				"\nSupports Image Effects: {21}, " +
				"\nSupports Instancing: {22}," +
				"\nSupports Location Service: {23}, " +
				"\nSupports Render Textures: {24}, " +
				"\nSupports Render To Cubemap: {25}," +
				"\nSupports Shadows: {26}, " +
				"\nSupports Sparse Textures: {27}, " +
				"\nSupports Stencil: {28}," +
				"\nSupports Vertex Programs: {29}, " +
				"\nSupports Vibration: {30}, " +
				"\nSystem Memory Size: {31},\n",
				SystemInfo.deviceModel,
				SystemInfo.deviceName,
				SystemInfo.deviceType,
				0,
				SystemInfo.graphicsDeviceID,
				SystemInfo.graphicsDeviceName,
				SystemInfo.graphicsDeviceVendor,
				SystemInfo.graphicsDeviceVendorID,
				SystemInfo.graphicsDeviceVersion,
				SystemInfo.graphicsMemorySize,
				SystemInfo.graphicsPixelFillrate,
				SystemInfo.graphicsShaderLevel,
				SystemInfo.npotSupport,
				SystemInfo.operatingSystem,
				SystemInfo.processorCount,
				SystemInfo.processorType,
				SystemInfo.supportedRenderTargetCount,
				SystemInfo.supports3DTextures,
				SystemInfo.supportsAccelerometer,
				SystemInfo.supportsComputeShaders,
				SystemInfo.supportsGyroscope,
				SystemInfo.supportsImageEffects,
				SystemInfo.supportsInstancing,
				SystemInfo.supportsLocationService,
				SystemInfo.supportsRenderTextures,
				SystemInfo.supportsRenderToCubemap,
				SystemInfo.supportsShadows,
				SystemInfo.supportsSparseTextures,
				SystemInfo.supportsStencil,
				SystemInfo.supportsVertexPrograms,
				SystemInfo.supportsVibration,
				SystemInfo.systemMemorySize);

		// Appends the screen DPI and the current Screen width and height, which are read live
		// rather than taken from OrginWidth and OrginHeight.
		d += string.Format("\ndpi ={0} , w = {1}, h = {2}", Screen.dpi, Screen.width, Screen.height);

		Debug.Log(d);
	}
}
