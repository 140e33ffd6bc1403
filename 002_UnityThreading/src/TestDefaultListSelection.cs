/*
 * Defines a TestCase subclass for list selection that overrides Run.
 */
#define UNITY_BUILD

using System;
using Object = System.Object;

using UnityEngine;

public class TestDefaultListSelection: TestCase {

    public TestDefaultListSelection() {
    }

    override public void Run() {

    }
}
