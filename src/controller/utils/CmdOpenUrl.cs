/*
 * Opens a URL through Unity's Application.OpenURL. Execute does nothing when the URL is null or
 * empty, including when Init was never called.
 */
using UnityEngine;

namespace Brirerix.controller.utils
{
    public class CmdOpenUrl
    {
        private string _url;
        public CmdOpenUrl()
        {
        }

        public CmdOpenUrl Init(string url)
        {
            _url = url;
            return this;
        }

        public void Execute()
        {
            if (!string.IsNullOrEmpty(_url))
            {
                Application.OpenURL(_url);    
            }
            
        }
    }
}
