/*
 * Fetches raw bytes from a path or URL through a GET web request and exposes them as Result once
 * done. ChangeData sets the path before Start, and Reset drops the bytes, the path and the request
 * so the instance can be pooled.
 */
using Brirerix.Glib;
using Brirerix.Glib.web;
using UnityEngine;

namespace Brirerix.Glib.assets
{
    internal class FileLoadOperation : AbstractOperation
    {
        private string _filePath;
        private IWebRequest _request;
        private byte[] _result;

        public FileLoadOperation() : base()
        {

        }

        public byte[] Result { get { return _result; } }

        public void ChangeData(string filePath)
        {
            _filePath = filePath;
        }

        protected override void start()
        {
            _request = WebRequestBuidler.Get(_filePath);
            _request.SendWebRequest();
        }

        protected override void update()
        {
            // Errors take precedence over completion; on error Result stays null.
            if (_request.isHttpError || _request.isNetworkError)
            {
                Error(_request.error);
                return;
            }
            if (!_request.isDone) return;

            // The bytes are read only after isDone, so Result is null until Complete has been
            // called.
            _result = _request.downloadHandler.data;
            Complete();
        }

        protected override void reset()
        {
            _result = null;
            _filePath = null;
            if (_request != null)
            {
                _request.Dispose();
                _request = null;
            }
        }
    }

}
