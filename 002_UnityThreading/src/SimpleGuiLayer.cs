/*
 * Base class for GUI layers that share one static ArrayList of layers across all instances. The
 * static OnGUI, DestoryAll and DestroyDialogs work on that whole set, while Display is the
 * per-layer virtual method that SimpleDialogBox overrides. The class is not a MonoBehaviour, so
 * Unity never calls its OnGUI by itself.
 */
using UnityEngine;
using System.Collections;

public class SimpleGuiLayer
{
	static ArrayList layers = null;
	//-------------------------------------------------------------------------
	public void Destory()
	{
	}
	//-------------------------------------------------------------------------
	public virtual void Display()
	{
	}
	//-------------------------------------------------------------------------
	public static void OnGUI()
	{
	}
	//-------------------------------------------------------------------------
	public static void DestoryAll()
    {
	}
	//-------------------------------------------------------------------------
	public static void DestroyDialogs()
	{
	}
}
