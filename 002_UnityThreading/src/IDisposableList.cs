/*
 * Collects IDisposable items and disposes them in insertion order, then empties the list.
 */
using System;
using System.Collections.Generic;

public class IDisposableList
{
	private List<IDisposable> disposables = new List<IDisposable> ();

	public void Add(IDisposable disposable) {
		disposables.Add (disposable);
	}
	
	/// <summary>
	/// If any Dispose throws, the loop stops and Clear is skipped.
	/// </summary>
	public void DisposeAll() {
		foreach (var disposable in disposables)
			disposable.Dispose ();
		
		disposables.Clear ();
	}
}
