/*
 * Binds a native system font that renders text into a texture. SystemFont_New returns the handle
 * kept in m_font, and CreateTextTexture renders a string with packed uint text and background
 * colours. GetTextTexture fills a caller-supplied byte array and returns an int, while
 * ReleaseTextTexture and SystemFont_Delete free the texture and the font.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;


public class CSystemFont
{
	private const string m_ExternalFileName = "__Internal";
	
	private IntPtr m_font;
	
	public CSystemFont(int fontHeight)
	{
	}
	
    [DllImport(m_ExternalFileName)]
    private static extern IntPtr SystemFont_New(string fontName, int fontHeight, bool antiAliasing);
    
    [DllImport(m_ExternalFileName)]
    private static extern void SystemFont_Delete(IntPtr font);
    
	[DllImport(m_ExternalFileName)]
	private static extern bool SystemFont_CreateTextTexture(IntPtr font, string text, uint fontColor, uint bgColor);
	
	[DllImport(m_ExternalFileName)]
	private static extern void SystemFont_ReleaseTextTexture(IntPtr font);
	
	/// <summary>
	/// No buffer length is passed, so the byte array must be large enough for whatever the native
	/// side writes into it.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern int SystemFont_GetTextTexture(IntPtr font, byte[] texData);
	
	public CSystemFont(string fontName, int fontHeight, bool antiAliasing)
	{
	}
	
	public void ReleaseTextTexture()
	{
	}
}
