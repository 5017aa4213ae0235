namespace Glib.utils.loader
{
    /// <summary>
    /// Loads a JSON file as text; Result is null when the file failed to load.
    /// </summary>
    public class JsonLoader : TextFileLoader
    {
        public string Result;

        protected override void parseResult(string result)
        {
            Result = result;
        }

        public override void reset()
        {
            base.reset();
            Result = null;
        }
    }
}
