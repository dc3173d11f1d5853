/*
 * Debug-only checks that send every failure through True, which logs the message and then throws a
 * plain Exception. Each method carries Conditional("ASSERT"), so when that symbol is not defined
 * the compiler removes the calls and their argument expressions, and no check runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace BridaFen
{
    /// <summary>
    /// Used to assert things in builds that define ASSERT.
    /// If the assert fails, we'll throw an exception that will cause the build/tests to fully fail
    /// </summary>
    public static class Assert
    {
        /// <summary>
        /// Each needle is tested with haystack.Contains. An empty needles collection passes, and a
        /// failure message names the first needle that is missing.
        /// </summary>
        [Conditional("ASSERT")]
        public static void ContainsAll<T>(ICollection<T> needles, ICollection<T> haystack)
        {
            NotNull(haystack);
            NotNull(needles);

            foreach (var needle in needles)
            {
                True(haystack.Contains(needle), string.Format("The needle: {0} was not found on the haystack", needle));
            }
        }

        [Conditional("ASSERT")]
        public static void NotNullOrEmpty(object o)
        {
            NotNullOrEmpty(o, "String/ICollection can't be null or empty");
        }

        [Conditional("ASSERT")]
        public static void NotNullOrEmpty(object o, string message)
        {
            NotNull(o, message);

            var str = o as string;
            if (str != null)
            {
                True(!string.IsNullOrEmpty(str), message);
                return;
            }

            // Any other non-null type fails here, such as an int or an IEnumerable that is not an
            // ICollection.
            if (o is System.Collections.ICollection)
            {
                True(((System.Collections.ICollection)o).Count > 0, message);
                return;
            }

            True(false, "Object given is not an string or ICollection. Type: " + o.GetType().Name);
        }

        [Conditional("ASSERT")]
        public static void NotNull(object o)
        {
            NotNull(o, "Object can't be null");
        }

        [Conditional("ASSERT")]
        public static void NotNull(object o, string message)
        {
            True(o != null, message);
        }

        [Conditional("ASSERT")]
        public static void True(bool test)
        {
            True(test, "The test didn't eval to true");
        }

        [Conditional("ASSERT")]
        public static void True(bool test, string message)
        {
            // The message is logged before the throw, so it is recorded even if a caller catches
            // the exception.
            if (!test)
            {
                Log.Error("Assertion failed: {0}", message);
                throw new Exception(message);
            }
        }
    }
}
