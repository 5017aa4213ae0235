/*
 * Builds a JSON message of typed key/value pairs, sends it as the query of a GET request to Url,
 * and exposes the parsed JSON reply through typed getters. The constructor sets the "act" key, Set
 * calls add fields, and then Send starts the request. Unless Immidiate is set, a coroutine on
 * CoroutineContainer polls the request each frame and routes it to complete or error. Both paths
 * end in Destroy, which clears the listeners and disposes the request. Subclasses hook in through
 * the handleComplete and error overrides.
 */
using System;
using System.Collections;
using System.Globalization;
using Brirerix.Glib.utils;
using Brirerix.Glib.web;
using Brirerix.logSystem.commands;
using Brirerix.logSystem.data;
using JetBrains.Annotations;
using org.osflash.signals;
using SimpleJSON;
using UnityEngine;
using UnityEngine.Networking;

namespace Brirerix.net.http
{
    public class HTTPRequestBase
    {
        /// <summary>
        /// Timeout given to every request in Send.
        /// </summary>
        private const int TIMEOUT = 180;


        [CanBeNull]
        public string Url;
        [CanBeNull]
        public ICoroutineContainer CoroutineContainer;

        [CanBeNull] 
        public ILogCommands LogCommands;
        /// <summary>
        /// When true, Send fires the request without a coroutine, so nothing here waits for it,
        /// parses the reply or dispatches OnCompleted or OnErrored.
        /// </summary>
        public bool Immidiate;

        /// <summary>
        /// Outgoing fields; Send serializes the whole object into the query string.
        /// </summary>
        private JSONNode _message;

        
        private Promise<string> _onErrored;
        private Promise _onCompleted;
        private IWebRequest _request;
        private Coroutine _coroutine;
        /// <summary>
        /// Parsed reply object. It stays null until a reply is parsed, and also after a parse
        /// failure; while it is null, every getter returns its default.
        /// </summary>
        private JSONObject _result;

        public HTTPRequestBase(string type)
        {
            _message = new JSONObject();
            _message["act"] = type;
        }
        
        
        /// <summary>
        /// Returns the value only when the key holds a JSON string; any other node, including a
        /// number, gives defaultValue.
        /// </summary>
        public string GetString(string key, string defaultValue = null)
        {
            if (_result != null)
            {
                var jsonNode = _result[key];
                if (jsonNode.IsString)
                {
                    return jsonNode.Value;
                }

            }

            return defaultValue;
        }

        /// <summary>
        /// Accepts both a numeric string and a JSON number. A non-numeric string falls back to the
        /// default.
        /// </summary>
        public int GetInt(string key, int defaultValue = 0)
        {
       
            if (_result != null)
            {
                var jsonNode = _result[key];
                if (jsonNode.IsString)
                {
                    int parsed;
                    // Example: "42" gives 42, "4x" gives defaultValue, and a JSON number 7 gives 7
                    // through the branch below.
                    return int.TryParse(jsonNode.Value, out parsed) ? parsed : defaultValue;
                }
                if (jsonNode.IsNumber)
                {
                    return jsonNode.AsInt;
                }
            }

            return defaultValue;
        }
        /// <summary>
        /// float.Parse uses the invariant culture, so a string like "1.5" parses the same on
        /// every locale.
        /// </summary>
        public float GetFloat(string key, float defaultValue = 0f)
        {
       
            if (_result != null)
            {
                var jsonNode = _result[key];
                if (jsonNode.IsString)
                {
                    // Unlike GetInt, a non-numeric string is not caught here, so float.Parse
                    // throws a FormatException.
                    return float.Parse(jsonNode.Value, CultureInfo.InvariantCulture);
                }
                if (jsonNode.IsNumber)
                {
                    return jsonNode.AsFloat;
                }
            }

            return defaultValue;
        }

     
        /// <summary>
        /// Throws on a null or empty value, so every required field must be filled before the
        /// request is built.
        /// </summary>
        public void SetString(string key, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new Exception(string.Format("key={0}. value is null or empty", key));
            }
            _message[key] = value;
        }
        /// <summary>
        /// Works like SetString, but puts defaultValue in place of a null or empty value instead of
        /// throwing.
        /// </summary>
        public void SetStringOrValue(string key, string value, [NotNull]string defaultValue)
        {
            if (string.IsNullOrEmpty(value))
            {
                value = defaultValue;
            }
            _message[key] = value;
        }
        /// <summary>
        /// Integers go out as decimal text, the same form that SetLong and SetUint use.
        /// </summary>
        public void SetInt(string key, int value)
        {
            _message[key] = value.ToString();
        }

        /// <summary>
        /// Booleans are stored as the JSON numbers 1 and 0, not as strings like the integer
        /// setters.
        /// </summary>
        public void SetBool(string key, bool value)
        {
            if (value)
            {
                _message[key] = 1;
            }
            else
            {
                _message[key] = 0;
            }
        }
        
        public void SetLong(string key, long value)
        {
            _message[key] = value.ToString();
        }

        public void SetUint(string key, uint value)
        {
            _message[key] =value.ToString();
        }
        
        /// <summary>
        /// ToString uses the invariant culture, so the decimal separator is the same on every
        /// device.
        /// </summary>
        public void SetFloat(string key, float value)
        {
            _message[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Created on first access. error dispatches only when some caller has read this property,
        /// and Destroy drops it again.
        /// </summary>
        public Promise<string> OnErrored
        {
            get { return _onErrored ?? (_onErrored = new Promise<string>()); }
        }

        public Promise OnCompleted
        {
            get { return _onCompleted ?? (_onCompleted = new Promise()); }
        }
        
        
        public void Send()
        {
            // Url must be set first, since UriBuilder needs it. The JSON text of _message then
            // replaces the URI query.
            UriBuilder ub = new UriBuilder(Url);
            if (_message != null)
            {
                string messageString = _message.ToString();
                ub.Query = messageString;
            }
            
            _request = WebRequestBuidler.Get(ub.Uri, true);
            _request.timeout = TIMEOUT;
            if (Immidiate)
            {
                _request.SendWebRequest();
            }
            else
            {
                // The coroutine handle is kept so that Destroy can stop it. CoroutineContainer
                // must be set on this path.
                _coroutine = CoroutineContainer.StartCoroutine(sendRequest());
            }
        }

        /// <summary>
        /// Polls once per frame until the request finishes. It then treats HTTP errors and network
        /// errors alike as failure, and anything else as success.
        /// </summary>
        private IEnumerator sendRequest()
        {
            _request.SendWebRequest();
            while (!_request.isDone)
            {
                yield return new WaitForEndOfFrame();
            }  

            if (_request.isHttpError || _request.isNetworkError)
            {
                error(_request.error);
            }
            else
            {
                complete();
            }
        }

        /// <summary>
        /// A body that fails to parse is logged as a warning and not rethrown. handleComplete and
        /// OnCompleted still run, with _result null, so the getters fall back to their defaults.
        /// </summary>
        private void complete()
        {
            JSONNode jsonNode = null;
            try
            {
             jsonNode = JSON.Parse(_request.downloadHandler.text);
      
            }
            catch (Exception e)
            {

                string text = _request?.downloadHandler?.text;
                string logMessage = $"url={Url}\n request={text}\n e.StackTrace={e.StackTrace}";

              
                LogCommands?.InvokeLog(BrirerixLogPrefix.AppLog, LogStatusType.WARNING, logMessage);
            }

            // Destroy runs after the listeners are notified. It does not clear _result, so the
            // getters still work afterwards.
            _result = jsonNode?.AsObject;
            handleComplete();
            if (_onCompleted != null)
            {
                _onCompleted.dispatch();
            }
            Destroy();

        }

        /// <summary>
        /// Override point, called before OnCompleted dispatches; _result is already set when it
        /// runs.
        /// </summary>
        protected virtual void handleComplete()
        {
            
        }

        /// <summary>
        /// Passes the full diagnostic text from getErrorMessage to the OnErrored listeners, then
        /// tears the request down.
        /// </summary>
        protected virtual void error(string errorMessage)
        {
            if (_onErrored != null)
            {
                _onErrored.dispatch(getErrorMessage(errorMessage));
            }
            Destroy();
        }

        /// <summary>
        /// Builds a one-line diagnostic with the url, response code, lifetime, error text and
        /// response body. Parts taken from the request come out empty once the request has been
        /// released.
        /// </summary>
        protected string getErrorMessage(string errorMessage)
        {
            string text = _request?.downloadHandler?.text;
            string message = $"url={Url} responseCode={_request?.responseCode} lifetime={_request?.RequestLifetime} error={errorMessage} text={text}";
            return message;
        }

        /// <summary>
        /// Each resource is nulled after release, so a second call does nothing. Abort comes before
        /// Dispose so that a request still in flight is stopped.
        /// </summary>
        public virtual void Destroy()
        {
            if (_onErrored != null)
            {
                _onErrored.removeAll();
                _onErrored = null;
            }
            if (_onCompleted != null)
            {
                _onCompleted.removeAll();
                _onCompleted = null;
            }
            if (_coroutine!= null)
            {
                CoroutineContainer?.StopCoroutine(_coroutine );
                _coroutine = null;
            }
            if (_request!= null)
            {
                _request.Abort();
                _request.Dispose();
                _request = null;
            }
        }
    }
}
