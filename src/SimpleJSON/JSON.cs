namespace SimpleJSON
{
    /// <summary>
    /// Static entry point; parsing itself is done by JSONNode.Parse.
    /// </summary>
    public static class JSON
    {
        /// <summary>
        /// Parses a string and returns the root node.
        /// </summary>
        /// <param name="aJSON">JSON formatted text</param>
        /// <returns>JSONNode</returns>
        public static JSONNode Parse(string aJSON)
        {
            return JSONNode.Parse(aJSON);
        }
    }
}
