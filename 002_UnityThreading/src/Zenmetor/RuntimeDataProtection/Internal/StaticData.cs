/*
 * Holds a per-thread serializer and memory stream, both ThreadStatic so each thread gets its own,
 * plus one Random shared by all threads.
 */
using System;
using System.IO;

using Zenmetor.RuntimeDataProtection.Serialization;

namespace Zenmetor.RuntimeDataProtection.Internal
{
    internal static class StaticData
    {
        [ThreadStatic]
        private static ISerializer defaultSerializer;
        [ThreadStatic]
        private static MemoryStream memoryStream;
        private static Random random;
    }
}
