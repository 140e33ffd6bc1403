/*
 * Checks that engine log lines are written to log.txt under the persistent data path with a
 * timestamp and level prefix and are passed to every registered callback, and that the BundleUtils
 * file helpers, DeactivateTimed and TestManager report through that log. Each test deletes the
 * file first so line indices start at zero.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LoggingTests
{
	readonly List<string> logged = new List<string>();
	readonly string logFile = Path.Combine(Application.persistentDataPath, "log.txt");

	public LoggingTests()
	{
		EngineHost.Reset();
		// File.Delete does not throw when the file is absent, so a clean start needs no existence
		// check.
		File.Delete(logFile);
	}

	void CaptureLog()
	{
		// Prefixes each line with its LogType name, as in "Error: deactivating".
		Application.RegisterLogCallback((line, stack, type) => logged.Add(type + ": " + line));
	}

	string[] FileLines()
	{
		return File.ReadAllLines(logFile);
	}

	/// <summary>
	/// A bracketed timestamp of four-digit year and two-digit fields, followed by ": ".
	/// </summary>
	const string Date = @"^\[\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\]: ";

	[Fact]
	public void EngineLogLinesGoToTheFileWithTheirLevelAndToEveryCallback()
	{
		List<string> first = new List<string>(), second = new List<string>();
		LogHandler.RegisterLogCallback((line, stack, type) => first.Add(line));
		LogHandler.RegisterLogCallback((line, stack, type) => second.Add(type + " " + line));

		Debug.Log("plain");
		Debug.LogWarning("careful");
		Debug.LogError("broken");
		Debug.LogException(new System.InvalidOperationException("thrown"));

		string[] lines = FileLines();
		// Plain logs carry no level word; warnings and errors do, and an exception is written as
		// an Error line with its type name.
		Assert.Matches(Date + "plain$", lines[0]);
		Assert.Matches(Date + "Warning: careful$", lines[1]);
		Assert.Matches(Date + "Error: broken$", lines[2]);
		Assert.Matches(Date + "Error: InvalidOperationException: thrown$", lines[3]);
		Assert.Equal(new[] { "plain", "careful", "broken", "InvalidOperationException: thrown" }, first);
		Assert.Equal("Warning careful", second[1]);
	}

	[Fact]
	public void BundleUtilsCopiesAndDeletesFilesWithDatedLogLines()
	{
		string source = Path.Combine(Application.persistentDataPath, "bundle.src");
		string copy = Path.Combine(Application.persistentDataPath, "bundle.copy");
		File.Delete(copy);
		File.WriteAllText(source, "bundle bytes");

		BundleUtils.CopyFile(source, copy);
		BundleUtils.DeleteFileIfExists(source);
		// The second delete finds no file and is expected to log nothing, which keeps the total at
		// three lines.
		BundleUtils.DeleteFileIfExists(source);
		BundleUtils.Log("odd size", BundleUtils.LogType.Warning);

		Assert.Equal("bundle bytes", File.ReadAllText(copy));
		Assert.False(File.Exists(source));
		string[] lines = FileLines();
		Assert.Equal(3, lines.Length);
		Assert.Matches(Date + "Copying " + Regex.Escape(source) + " to " + Regex.Escape(copy) + "$", lines[0]);
		Assert.Matches(Date + "Delete the file: " + Regex.Escape(source) + "$", lines[1]);
		Assert.Matches(Date + "Warning: odd size$", lines[2]);
	}

	[Fact]
	public void DeactivateTimedDeactivatesItsObjectAfterItsTime()
	{
		CaptureLog();
		DeactivateTimed timed = Scene.Place<DeactivateTimed>("Flash", t => t.DeactivateTimeSec = 0.5f);
		GameObject child = new GameObject("Spark");
		child.transform.parent = timed.transform;

		EngineHost.Run(0.4f, 0.1f);
		Assert.True(timed.gameObject.activeSelf);
		EngineHost.Run(0.2f, 0.1f);
		Assert.False(timed.gameObject.activeSelf);
		// activeSelf on the child is false too, so its own flag is cleared, not just hidden by its
		// parent.
		Assert.False(child.activeSelf);
		Assert.Equal(new[] { "Error: deactivating" }, logged);
	}

	[Fact]
	public void TestManagerRunsTheGamesTestCasesOnceAndRemovesItself()
	{
		CaptureLog();
		TestManager manager = new GameObject("Tests").AddComponent<TestManager>();
		EngineHost.Step(0.02f);

		// A destroyed Unity object compares as false, so this checks the manager removed itself
		// after one frame.
		Assert.False(manager);
		Assert.Contains("Log: +++ Running BitSet +++", logged);
		Assert.Contains("Log: Test: Flip Range PASSED", logged);
		Assert.Contains("Log: --- BitSet Complete: 6/6 Tests Passed", logged);
		Assert.Contains("Log: --- Inventory Item Testing Complete: 2/2 Tests Passed", logged);
		Assert.DoesNotContain(logged, line => line.StartsWith("Error"));
	}
}
