/*
 * Exposes one static read-only label text, initialized to null.
 */
using UnityEngine;

public class BuildTagLabel {
	public static readonly string Text = null;
}
