namespace Zenmetor.Diagnostics
{
    /// <summary>
    /// Defines
    /// </summary>
    public static class DiagnosticsDefine
    {
        /// <summary>
        /// Enables/disables logging
        /// </summary>
        public const string LoggingEnabled = "LOGGING_ENABLED";

        /// <summary>
        /// Enables/disables debug-level logging
        /// </summary>
        public const string LoggingLevelDebug = "LOGGING_LEVEL_DEBUG";

        /// <summary>
        /// Enables/disables info-level logging
        /// </summary>
        public const string LoggingLevelInfo = "LOGGING_LEVEL_INFO";

        /// <summary>
        /// Enables/disables warn-level logging
        /// </summary>
        public const string LoggingLevelWarn = "LOGGING_LEVEL_WARN";

        /// <summary>
        /// Enables/disables error-level logging
        /// </summary>
        public const string LoggingLevelError = "LOGGING_LEVEL_ERROR";

        /// <summary>
        /// Enables/disables critical-level logging
        /// </summary>
        public const string LoggingLevelCritical = "LOGGING_LEVEL_CRITICAL";

        /// <summary>
        /// Enables/disables runtime data assertions
        /// </summary>
        public const string AssertionEnabled = "ASSERTION_ENABLED";
    }
}
