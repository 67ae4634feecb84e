using System;

namespace ElnoVan.Common
{
    /// <summary>
    /// Builds the exceptions Argument and FileHelper throw: the exception type with the given message.
    /// </summary>
    public static class ExceptionBuilder
    {
        public static T Create<T>(string message) where T : Exception
        {
            return (T)Activator.CreateInstance(typeof(T), message);
        }

        public static T CreateAndFormat<T>(string format, string[] args) where T : Exception
        {
            return Create<T>(string.Format(format, args));
        }
    }
}
