namespace Lantedor.DeviceIntegration.Logging
{
    /// <summary>
    /// Argument checks shared by the wrappers.
    /// </summary>
    internal static class Guard
    {
        /// <summary>
        /// Throws when the value is null; a boxed null nullable counts as null.
        /// </summary>
        public static void ArgumentNotNull(object argumentValue, string argumentName)
        {
            if (argumentValue == null)
            {
                throw new System.ArgumentNullException(argumentName);
            }
        }
    }
}
