/*
 * Holds two private static tag strings, with OpenTag starting as null.
 */
using UnityEngine;

public static class CStringUtils
{
	private static	string	OpenTag = null;
	private static	string	CloseTag;
}
