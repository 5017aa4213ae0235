using Mivotix.Di;
using Brirerix.utils;
using Brirerix.service;
using Brirerix.net.bridge;
using Brirerix.items;
using System.Collections.Generic;
using Brirerix.model.items;
using Brirerix.model.provider;
using Brirerix.model.proxy;

namespace Brirerix.service.res_act
{
    public class ResActualMng
    {
        private static int TIME = 10;


        [Inject]
        public ServiceManager service;
        [Inject]
        public IGlobalTimer timer;
        [Inject]
        public INetBridge_Service srv;
        [Inject]
        public ResourceProxy resource;
        [Inject]
        public IItemInfoProvider itemInfoProvider;

		public ResActualMng()
        {
           
        }

        private bool _isListen;
        private int _time;

        public virtual void start()

        {
			#if !EDITOR
				if (!Settings.EnableReaActualize || !Settings.IsDebugUid) { return; }
			#endif

            if (_isListen) { return; }
            timer.onTick.add(this.timerListener);
        }
        //===========================
        //actualize
        //===========================

        public virtual void actualize()
        {
			#if !EDITOR
				if(!Settings.IsDebugUid) { return; }
			#endif
            if (_isListen) { return; }

            timer.onTick.remove(this.timerListener);
            _time = 0;

            _isListen = true;
            srv.ActRes(this.service.key).addOnce(_receiveComplete);



        }

        private void timerListener()
        {
            _time++;
            if (_time >= TIME) { 
                this.actualize();
            }
        }

        //===========================
        // _receiveComplete
        //===========================

        private void _receiveComplete(int level, List<ItemPoint> items)
        {
            if (items == null) { return; }
            var mes = string.Empty;

            foreach (ItemPoint item in items)
            {
                if(item != null)
                {
                    var rCount = resource.RealStore.GetCount(item);
                    var option = "null";
                    var info = this.itemInfoProvider.getInfo(item as ItemPoint, true);


                    if (info != null )
                    {
                        option = info.Id.ToString();
                    }

                    option = option + "_" + item.id.ToString();
                    if (rCount != item.count)
                    {
                        mes = mes + "Bad item [" + option + "]  :На клиенте=" + rCount + " В базе=" + item.count + " item=" + item + "\n";
                    }
                }
            }

            this._isListen = false;
            this.timer.onTick.add(this.timerListener);
        }


        private void completeClb(bool b)
        {
            this._isListen = false;
            this._time = 0;
            if (b)
            {
                this.timer.onTick.add(this.timerListener);
                
            }
        }
    }
}
