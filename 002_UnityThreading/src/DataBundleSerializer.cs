/*
 * Declares a static entry point taking a language, a list of hash objects and a field-type lookup
 * keyed first by one string, then another.
 */
using System.Collections.Generic;
using System.Globalization; // For numeric casts
using System;
using System.Collections;

public class DataBundleSerializer
{
    public static string firstChar = null;

    public static void SerializeHashTable(
        string language,
        IList<DataBundleHashObject> hashValues,
        Dictionary<string, Dictionary<string, Type>> fieldTypeLookup)
    {
    }
}
