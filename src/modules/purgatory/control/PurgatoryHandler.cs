/*
 * Places queued purgatory items into the location one server request at a time. handle enqueues an
 * item and, if nothing is running, starts a chain where _next takes the oldest item and
 * _handleItem asks the purgatory's position helper for a cell. With a cell, a server request
 * returns a uid, and _handleComplete builds an object model from it and adds it through the
 * location commands. Without a cell, the item goes back to the purgatory. init must run before
 * handle, because _handleItem reads _mng.
 */
namespace Brirerix.modules.purgatory.control
{

    using Brirerix.confs;
    using Brirerix.gameObjs;
    using Brirerix.locations;
    using Brirerix.locations.cmds;
    using Brirerix.model;
    using Brirerix.model.provider;
    using Brirerix.model.proxy;
    using Brirerix.modules.purgatory.model;
    using Brirerix.net.bridge;
    using Brirerix.objects;
    using Brirerix.utils;
    using org.osflash.signals;
    using System.Collections.Generic;
    using Mivotix.Di;

    public class PurgatoryHandler
    {

        [Inject] public INetBridge_Purgatory   srv;
        [Inject] public IInjector              injector;
        [Inject] public ILocationModule        locations;
        [Inject] public ILocationCmds          LocationCmds;
        [Inject] public BrirerixObjectProxy   		BrirerixObjectsInfo;
        [Inject] public IBrirerixObjectModelFactory BrirerixObjectModelFactory;
        [Inject] public IItemInfoProvider         itemInfoProvider;

        private Purgatory       _mng;
        /// <summary>
        /// Pending items in arrival order; the item being placed has already been removed from
        /// here.
        /// </summary>
        private List<PurgatoryItem> _items   = new List<PurgatoryItem>();
        /// <summary>
        /// True while a _next/_handleComplete chain is running, so handle only enqueues instead of
        /// starting a second chain.
        /// </summary>
        private bool            _isLocked;

        public PurgatoryHandler() {
           
        }

        void _lock() {
            _isLocked = true;
        }
        void _unlock() {
            _isLocked = false;
        }
        // INIT and RUN Functions

        public virtual void init(Purgatory purgatory) {
            _mng = purgatory;
        }

        public virtual void handle(PurgatoryItem item) {
            // An item already waiting is ignored; List.IndexOf compares using PurgatoryItem's own
            // equality.
            if(_items.IndexOf(item) != -1) {
                return;
            }
            _items.Add(item);
            if (!_isLocked) {
                _lock();
                // Starts the chain; later items are pulled by _next from completion callbacks.
                _next();
            }
        }

        void _next() {
            // Clearing the lock on an empty queue lets the next handle call restart processing.
            if(_items.Count == 0) {
                _unlock();
                return;
            }
            var item = _items[0];
            _items.RemoveAt(0);
            _handleItem(item);
        }

        void _handleItem(PurgatoryItem item)
        {
            // A null result means no cell is available for this item.
            IntObject position = _mng.position.getPosition_byItem(item);

            if (position != null)
            {
                // Only items in the RANDOM_FLIP group can be mirrored, and then on a random coin toss.
                var isFlipped = itemInfoProvider.getInfo(item.obj, true).HasGroupId(ItemGroups.RANDOM_FLIP) && Mat.RandomBoolean();
                var observer = new SrvObserver(){ srv = srv, flipped = isFlipped, item = item, position = position.value };
                // addOnce runs the callback once for this single request.
                observer.COMPLETE.addOnce(_handleComplete);
                observer.Handle();
            }
            else
            {
                // Without a cell the item returns to the purgatory and the queue advances at once.
                _mng.addItem(item, false);
                _next();
            }
        }

        void _handleComplete(PurgatoryItem item, int position, bool flipped, int uid)
        {

            ObjectInfo objInfo = BrirerixObjectsInfo.GetObjectInfo(item.obj.id);
            if (objInfo == null)
            {
                return;
            }

            var objstate = new StateModel(uid)
                        {
                            Id     = objInfo.Id,
                            IsFlipped = flipped,
                            PositionCellIndex = position
                        };


            BrirerixObjectModel gameObjectModel = BrirerixObjectModelFactory.CreateModel(objInfo, objstate);
            
            LocationCmds.AddObject(gameObjectModel, null, null);

            // Each server round trip places one copy; for example, count 3 gives three GetObj
            // calls on the same item before _next.
            item.obj.count--;
            if(item.obj.count > 0)
            { 
                this._handleItem(item);
            }else
            { 
                _next();
            }
        }

        /// <summary>
        /// Holds the request arguments, because the server reply supplies only the uid.
        /// </summary>
        private class SrvObserver
        {
            public int                          position;
            public PurgatoryItem                item;
            public INetBridge_Purgatory         srv;
            public bool                         flipped;

            public Promise<PurgatoryItem, int, bool, int> COMPLETE = new Promise<PurgatoryItem, int, bool, int>();

            public void Handle() {
                srv.GetObj(item, this.position, flipped).addOnce(_handleComplete);
            }

            public void _handleComplete(int uid) {
                // Joins the stored item, position and flip with the uid from the server.
                COMPLETE.dispatch(item, this.position, flipped, uid); 
            }
        }
    }
}
