/*
 * Template for per-type handlers. A start request is answered at once from an existing result,
 * joins an operation already loading the same thing, or starts a new operation. A stop request
 * detaches the task only while an operation exists, and after Destroy both requests are ignored.
 */
namespace Brirerix.Glib.assets
{
    internal abstract class AssetHandlerAbstract<T> where  T:LoadTask
    {
        public AssetContext AssetContext;
        private bool _isDestroyed;

        public void GetAssetAsyncStart(T task)
        {
            if (_isDestroyed)return;
            if (hasResult(task))
            {
                //的确有可能既有结果，又有进行中的operation
                onResulted(task);
            }
            else if(hasOperation(task))
            {
                addListener(task);
            }
            else
            {
                addOperation(task);
            }
        }

        public void GetAssetAsyncStop(T task)
        {
            if (_isDestroyed)return;
            if (hasOperation(task))
            {
                removeListener(task);
            }
        }

        public void Destroy()
        {
            // The subclass destroy runs only on the first call.
            if (_isDestroyed) return;
            _isDestroyed = true;
            destroy();
        }

        protected abstract void addOperation(T task);
        protected abstract void addListener(T task);
        protected abstract bool hasOperation(T task);
        protected abstract void onResulted(T task);
        protected abstract bool hasResult(T task);
        protected abstract void removeListener(T task);
        protected abstract void destroy();
    }
}
