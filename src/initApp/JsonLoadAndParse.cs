/*
 * Loads one JSON file and hands the result to the given parser. Path and Parser must be set before
 * execute. The loader gets its dependencies injected before it runs. When it finishes, the parser
 * is injected too and then receives the result and the file URL before the command completes.
 */
using Glib.commands;
using Glib.initApp;
using Glib.utils.loader;
using Brirerix.assets;
using Mivotix.Di;

namespace Brirerix.initApp
{
    public class JsonLoadAndParse : ProgressCommand
    {
        // di
        [Inject]
        public IInjector Injector;

        private JsonLoader _loader;

        // param
        public FilePath Path;
        public IJsonParser Parser;


        public JsonLoadAndParse()
        {
        }

        public override void execute()
        {
            base.execute();

            _loader = new JsonLoader
            {
                Path = Path
            };

            if (Injector == null)
            {
            }
            else
            {
                Injector.InjectInto(_loader);
            }

            _loader.finish.addOnce(OnLoadComplete);
            _loader.execute();
        }

        private void OnLoadComplete()
        {
            Injector.InjectInto(Parser);
            Parser.parse(_loader.Result, Path.Url);

            _execute_complete();
        }

        public override void reset()
        {
            // The null-conditional lets reset run even when execute never created a loader.
            _loader?.reset();
            _loader = null;

            base.reset();
        }
    }
}
