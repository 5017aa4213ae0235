using System.IO;
using System.Text;
using Brirerix.assets;
using Brirerix.Glib.assets;
using Brirerix.logSystem;
using Brirerix.logSystem.data;
using Glib.commands;
using Mivotix.Di;

namespace Glib.utils.loader
{
    /// <summary>
    /// Loads the text file at Path through the asset system's file tasks and hands the text (UTF-8,
    /// byte order mark dropped) to parseResult. A failed load is logged as an app error with
    /// _getErrorCode() and the command still finishes, through the error outcome.
    /// </summary>
    public class TextFileLoader : ProgressCommand
    {
        [Inject]
        public LogFacade LogFacade;

        public FilePath Path;

        private FileTask _task;

        public override void execute()
        {
            base.execute();
            _task = AssetsInstance.AssetProxy.GetFileTask(Path.Key, Path.Url, Path.UseCache);
            _task.OnLoaded = onLoaded;
            _task.OnErrored = onErrored;
            AssetsInstance.AssetCmds.GetAssetAsyncStart(_task);
        }

        protected virtual int _getErrorCode()
        {
            return ErrorCode.FileLoadError;
        }

        protected virtual void parseResult(string result)
        {
        }

        protected void fail(string errorMessage)
        {
            LogFacade?.AppError(_getErrorCode(), Path.Url + "\n" + errorMessage);
            _execute_fail();
        }

        private void onLoaded()
        {
            byte[] data = _task.Result;
            releaseTask(false);
            string text;
            using (var reader = new StreamReader(new MemoryStream(data ?? new byte[0]), Encoding.UTF8, true))
                text = reader.ReadToEnd();
            parseResult(text);
            if (in_proccess) _execute_complete();
        }

        private void onErrored(string errorMessage)
        {
            releaseTask(false);
            fail(errorMessage);
        }

        private void releaseTask(bool stop)
        {
            if (_task == null) return;
            if (stop) AssetsInstance.AssetCmds?.GetAssetAsyncStop(_task);
            AssetsInstance.AssetProxy?.TaskToStore(_task);
            _task = null;
        }

        /// <summary>A load still running is stopped.</summary>
        public override void reset()
        {
            releaseTask(true);
            base.reset();
        }
    }
}
