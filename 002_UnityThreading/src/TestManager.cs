/*
 * Finds every class in the executing assembly that derives from TestCase, creates one instance of
 * each and runs them in the order GetTypes returns. Start triggers this once per component and
 * then removes the component, so the tests run a single time per scene object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class TestManager : UnityEngine.MonoBehaviour
{
    private static TestCase[] testCases;

    public TestManager()
    {
    }

    public static void TestAll()
    {
        TestManager.Init();

        TestManager.Run();
    }

    private static void Init()
    {
        var assembly = System.Reflection.Assembly.GetExecutingAssembly();

        var query = from type in assembly.GetTypes()
            where type.IsClass &&
                  type.IsSubclassOf(typeof(TestCase))
            select type;

        var testCaseList = new List<TestCase>();
        foreach (var testCase in query)
        {
            // Activator.CreateInstance needs a public parameterless constructor; a subclass
            // without one, or an abstract subclass, makes this throw and stops the remaining tests
            // from being created.
            testCaseList.Add((TestCase)Activator.CreateInstance(testCase));
        }

        // The array is rebuilt on each TestAll, so repeated calls create fresh TestCase instances
        // with reset counters.
        testCases = testCaseList.ToArray();
    }

    private static void Run()
    {
        if (testCases != null)
        {
            foreach (var testCase in testCases)
            {
                testCase.Run();
            }
        }
        else
        {
            // Since testing tries to run before static ctor has run... ugh.
            // Works the second time because the natives are loaded by then.
            Log.DebugWarn("No Test Cases Found");
        }
    }

    private void Start()
    {
        TestManager.TestAll();

        // Destroy(this) removes only this component, leaving its GameObject in place.
        Destroy(this);
    }
}
