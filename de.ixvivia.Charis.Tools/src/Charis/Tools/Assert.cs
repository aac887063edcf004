/*
 * Guard checks that throw a plain Exception carrying the given message when their condition fails
 * and do nothing otherwise.
 */
using System;

namespace de.ixvivia.Charis.Tools
{
    public static class Assert
    {
        public static void IsNotNullOrEmpty(string s, string message)
        {
            // An empty string fails just like null.
            if (string.IsNullOrEmpty(s))
            {
                throw new Exception(message);
            }
        }

        public static void IsNotNull(object obj, string message)
        {
            if (obj == null)
            {
                throw new Exception(message);
            }
        }

        public static void IsTrue(bool value, string message)
        {
            if (!value)
            {
                throw new Exception(message);
            }
        }

        /// <summary>
        /// Mirror of IsTrue: throws when the value is true.
        /// </summary>
        public static void IsFalse(bool value, string message)
        {
            if (value)
            {
                throw new Exception(message);
            }
        }
    }
}
