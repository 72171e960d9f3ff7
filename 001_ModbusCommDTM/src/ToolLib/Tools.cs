namespace ToolLib
{
    /// <summary>
    /// Small helpers of the DTM GUIs.
    /// </summary>
    public static class Tools
    {
        /// <summary>True when the text is an integer between min and max (both included).</summary>
        public static bool IsValueInRange(string value, long min, long max)
        {
            long number;
            if (!long.TryParse(value, out number))
                return false;
            return min <= number && number <= max;
        }
    }
}
