/*
 * Base for simple tests that report through Log. A subclass's Run must call BeginTestCase, then
 * for each test BeginTest, any asserts and EndTest, and finally EndTestCase; the counters and
 * current names live in fields shared by these calls, so the order matters and two tests cannot
 * overlap on one instance. Asserts never throw: a failure sets testPassed false and logs the
 * calling line, and EndTest turns that into a fail count that EndTestCase reports as passed over
 * total.
 */
using System.Diagnostics;

public abstract class TestCase
{
    private string testCaseName;
    private int testCount;
    private int testFailCount;
    private string testName;
    private bool testPassed;

    public abstract void Run();

    protected TestCase()
    {
    }

    protected void BeginTestCase(string name)
    {
        testCaseName = name;
        testCount = 0;
        testFailCount = 0;

        Log.DebugSuccess("+++ Running " + testCaseName + " +++");
    }

    protected void EndTestCase()
    {
        if (testFailCount > 0)
        {
            // Example: six tests with one failure log "5/6 Tests Passed" as an error; with no
            // failures the same line is logged as a success.
            Log.DebugError("--- " + testCaseName + " Complete: " + (testCount - testFailCount) + "/" + testCount + " Tests Passed");
        }
        else
        {
            Log.DebugSuccess("--- " + testCaseName + " Complete: " + (testCount - testFailCount) + "/" + testCount + " Tests Passed");
        }

        // Only the name is cleared here; the counters keep their values until the next
        // BeginTestCase resets them.
        testCaseName = null;
    }

    protected void BeginTest(string name)
    {
        // testPassed is reset per test, so a failure in one test does not carry into the next.
        testPassed = true;
        testName = name;
        testCount++;
    }

    protected void EndTest()
    {
        if (testPassed)
        {
            Log.DebugSuccess("Test: " + testName + " PASSED");
        }
        else
        {
            Log.DebugError("Test: " + testName + " FAILED");
            // Failures are counted only here, so asserts made without a closing EndTest never
            // reach testFailCount.
            ++testFailCount;
        }

        testName = null;
    }

    protected void AssertIsTrue(bool condition)
    {
        if (!condition)
        {
            testPassed = false;
            // StackFrame(1, true) is the frame of the method that called the assert, so the logged
            // number is the line in the test; without debug file information GetFileLineNumber
            // returns 0.
            Log.DebugError("Assert True Failed on line " + (new StackFrame(1, true)).GetFileLineNumber());
        }
    }

    protected void AssertIsTrue(bool condition, string message)
    {
        if (!condition)
        {
            testPassed = false;
            Log.DebugError("Assert True Failed on line " + (new StackFrame(1, true)).GetFileLineNumber() + ": " + message);
        }
    }

    protected void AssertIsFalse(bool condition)
    {
        if (condition)
        {
            testPassed = false;
            Log.DebugError("Assert False Failed on line " + (new StackFrame(1, true)).GetFileLineNumber());
        }
    }

    protected void AssertIsFalse(bool condition, string message)
    {
        if (condition)
        {
            testPassed = false;
            Log.DebugError("Assert False Failed on line " + (new StackFrame(1, true)).GetFileLineNumber() + ": " + message);
        }
    }

    protected void AssertIsNull(object obj)
    {
        if (obj != null)
        {
            testPassed = false;
            Log.DebugError("Assert Null Failed on line " + (new StackFrame(1, true)).GetFileLineNumber());
        }
    }

    protected void AssertIsNull(object obj, string message)
    {
        if (obj != null)
        {
            testPassed = false;
            Log.DebugError("Assert Null Failed on line " + (new StackFrame(1, true)).GetFileLineNumber() + ": " + message);
        }
    }

    protected void AssertIsNotNull(object obj)
    {
        if (obj == null)
        {
            testPassed = false;
            Log.DebugError("Assert Not Null Failed on line " + (new StackFrame(1, true)).GetFileLineNumber());
        }
    }

    protected void AssertIsNotNull(object obj, string message)
    {
        if (obj == null)
        {
            testPassed = false;
            Log.DebugError("Assert Not Null Failed on line " + (new StackFrame(1, true)).GetFileLineNumber() + ": " + message);
        }
    }
}
