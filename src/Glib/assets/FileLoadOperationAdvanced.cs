/*
 * Loads a file's bytes with an optional on-disk cache checked by CRC32. The cached copy is used
 * only if the hash saved in PlayerPrefs equals both the proxy's expected hash for the file key and
 * the CRC32 of the bytes on disk. Otherwise a pooled FileLoadOperation fetches the file through
 * the executor, and the fresh bytes are written to the cache with their hash saved under the same
 * key. Local mode and uncached tasks bypass the cache entirely.
 */
using Glib.crypto;
using Glib.utils;
using Brirerix.Glib;
using System;
using System.IO;
using UnityEngine;

namespace Brirerix.Glib.assets
{
    public class FileLoadOperationAdvanced : AbstractOperation
    {
        public byte[] Result;
        public FileTask Task;

        private AssetContext _ctx;
        private string _saveKey;
        private bool _isValideHash = false;
        /// <summary>
        /// Hash read from PlayerPrefs by IsValideHash; it is compared against the CRC32 of the
        /// cached file.
        /// </summary>
        private uint _savedHash;
        private uint _resultHash;
        private string _localAddress;

        private FileLoadOperation _operation;


        public FileLoadOperationAdvanced() : base()
        {
        }

        public void ChangeData(FileTask task, AssetContext ctx)
        {
            Task = task;
            _ctx = ctx;
        }

        protected override void start()
        {
            // Turns the file key into a flat file name: 'ui/icons/a.png' becomes 'ui_icons_a@png',
            // which is also the PlayerPrefs key for its hash.
            _saveKey = Task.FileKey.Replace('/', '_').Replace('\\', '_').Replace('.', '@');
            _localAddress = _ctx.AssetProxy.CacheFullPath + "/" + _saveKey;

            if (Task.UseCache && !_ctx.AssetProxy.IsLocalMode)
            {
                _isValideHash = IsValideHash();
                // A matching saved hash is not enough; the file must still exist on disk.
                if (_isValideHash && !File.Exists(_localAddress)) _isValideHash = false;
                if (_isValideHash)
                {
                    byte[] bytes = File.ReadAllBytes(_localAddress);
                    _resultHash = CRC32.calculate(bytes);
                    // A mismatch means the bytes on disk differ from what was saved, so they are
                    // ignored and the file is downloaded and rewritten.
                    if (_resultHash != _savedHash)
                        _isValideHash = false;
                    else
                    {
                        LoadComplete(bytes);
                        return;
                    }
                }
            }

            _operation = _ctx.OperationsStore.GetOperation<FileLoadOperation>();
            _operation.ChangeData(Task.FilePath);
            // Completion and failure arrive through the executor callbacks below, which is why
            // update stays empty.
            _ctx.OperationsExecutor.AddOperation(_operation, OnLoadComplete, OnLoadFailed);
        }

        private void OnLoadFailed(IOperation obj)
        {
            // Copies the inner operation's error before that operation is returned to the pool.
            Error(_operation.ErrorMessage);

            Result = null;
            _ctx.OperationsStore.ReturnOperation(_operation);
            _operation = null;
        }

        private void OnLoadComplete(IOperation obj)
        {
            // The bytes are taken before the operation goes back to the store, which resets it.
            byte[] result = _operation.Result;

            _ctx.OperationsStore.ReturnOperation(_operation);
            _operation = null;
            LoadComplete(result);
        }

        private void LoadComplete(byte[] result)
        {
            Result = result;
            // Only freshly downloaded bytes are written back; a valid cache hit skips the write.
            if (!_isValideHash && Task.UseCache && !_ctx.AssetProxy.IsLocalMode)
                try
                {
                    File.WriteAllBytes(_localAddress, result);
                    _resultHash = CRC32.calculate(result);
                    // The uint hash is stored as an int; the (uint) cast in IsValideHash restores
                    // the same 32 bits in an unchecked context.
                    PlayerPrefs.SetInt(_saveKey, (int)_resultHash);
                }
                catch (Exception)
                {
                    // If writing fails, the saved hash is removed so the next load will not trust
                    // the file on disk.
                    PlayerPrefs.DeleteKey(_saveKey);
                }
            Complete();
        }

        private bool IsValideHash()
        {
            if (!PlayerPrefs.HasKey(_saveKey)) return false;
            _savedHash = (uint)PlayerPrefs.GetInt(_saveKey);
            // A key absent from the proxy's hash table never counts as cached.
            if (!_ctx.AssetProxy.AssetsHash.ContainsKey(Task.FileKey)) return false;
            return _savedHash == _ctx.AssetProxy.AssetsHash.Get(Task.FileKey);
        }

        protected override void update()
        {
        }

        protected override void reset()
        {
            // An inner load still in flight is withdrawn from the executor and pooled again before
            // the references are cleared.
            if (_operation != null && _ctx != null)
            {
                _ctx.OperationsExecutor.RemoveOperation(_operation);
                _ctx.OperationsStore.ReturnOperation(_operation);
            }
            _operation = null;

            _localAddress = null;
            _saveKey = null;
            Task = null;
            _ctx = null;
            Result = null;
        }
    }

}
