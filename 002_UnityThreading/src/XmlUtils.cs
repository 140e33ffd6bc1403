/*
 * Static helpers for System.Xml nodes. AddAttribute has one overload for a named string value and
 * one for a Vector3, and AddList and XmlAttrList both take a List<string>. Vector3 is a struct, so
 * its overload receives a copy of the caller's vector.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class XmlUtils
{
	
	public static void AddAttribute( XmlNode node, string attrName, string attrValue )
	{
	}
	//--------------------------------------------------------------------------
	public static void AddAttribute( XmlNode node, Vector3 attrValue )
	{
	}
	//--------------------------------------------------------------------------
	public static void AddList( XmlNode node, List<string> list )
	{
	}
	//--------------------------------------------------------------------------
	public static void XmlAttrList( XmlNode node, List<string> list )
	{
	}
}
