using UnityEngine;
using System.Runtime.InteropServices;
using Zenmetor.Flurry;

namespace Zenmetor.Flurry
{	
	public class FlurryAppCircle
	{
	#if (UNITY_IPHONE && !UNITY_EDITOR)
		const string importName = "__Internal";
		
		[DllImport(importName)]
		static extern void Zenmetor_Flurry_SetAppCircleEnabled(bool enabled);
		
		[DllImport(importName)]
		static extern void Zenmetor_Flurry_SetReengagementEnabled(bool enabled);
	
	#else
	
		//if it's not defined then just set the functions to blank and don't worry about it
		static void Zenmetor_Flurry_SetAppCircleEnabled(bool enabled){}
		
		static void Zenmetor_Flurry_SetReengagementEnabled(bool enabled){}
		
	#endif
	
		public static void SetEnabled(bool enabled)
		{
			Zenmetor_Flurry_SetAppCircleEnabled(enabled);
		}
		
		public static void SetReengagementEnabled(bool enabled)
		{
			Zenmetor_Flurry_SetReengagementEnabled(enabled);
		}
	}
}
