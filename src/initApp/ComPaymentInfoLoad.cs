/*
 * Loads the payment XML file that holds the shop info for one uid, unless that info is already
 * present or the file is loading or loaded. Init stores the uid and returns the command for
 * chaining. execute takes the file key from the pay key up to its first dot, marks that file
 * Loading in PayProxy and runs an XML loader on the matching path. When the loader finishes, the
 * parser fills in the payment data, each parsed uid is announced and the file is marked Loaded.
 */
using Glib.utils.commands;
using Glib.utils.loader;
using Brirerix.assets;
using Brirerix.confs.parsers;
using Brirerix.controller.pay;
using Brirerix.model.proxy;
using Brirerix.model.proxy.payment;
using Mivotix.Di;

namespace Brirerix.initApp
{
    public class ComPaymentInfoLoad : Command
    {
        // di
        [Inject]
        public IInjector Injector;
        [Inject] public ParserPay ParserPay;
        [Inject] public PayProxy PayProxy;
        [Inject] public confs.utils.AppPath Path;
        [Inject] public PaySignals PaySignals;

        private XMLLoader _loader;
        private FilePath _path;
        public int Uid;
        private string _fileKey;


        public ComPaymentInfoLoad()
        {
        }

        public ICommand Init(int uid)
        {
            Uid = uid;
            return this;
        }

        public override void execute()
        {
            base.execute();
            if (PayProxy.GetPayShopInfo(Uid, false) != null)
            {
                return;
            }

            string path = PayProxy.GetPayKey(Uid, true);
            // For example, a pay key "shop.42" gives the file key "shop", and a key without a dot
            // is used whole.
            string[] dataKey = path.Split('.');

            _fileKey = dataKey[0];

            // Both Loading and Loaded stop here, so several commands for uids in the same file
            // start only one download.
            if (PayProxy.GetPayFileState(_fileKey) != PayFileState.NotLoaded)
            {
                return;
            }

            // The file is marked Loading before the load starts, so other commands see it as taken
            // while the load is running.
            PayProxy.SetPayFileState(_fileKey, PayFileState.Loading);

            _path = Path.XMLPayment(_fileKey);
            _loader = new XMLLoader()
            {
                Path = _path
            };

            if (Injector == null)
            {
            }
            else
            {
                Injector.InjectInto(_loader);
            }

            _loader.finish.addOnce(onLoadFinish);
            _loader.execute();
        }

        private void onLoadFinish()
        {
            // A missing XML resets the state to NotLoaded so a later command can retry, then throws.
            if (_loader.Result == null)
            {
                PayProxy.SetPayFileState(_fileKey, PayFileState.NotLoaded);
                throw new System.Exception("XMLLoadAndParse:: xml is null");
            }

            var result = ParserPay.ParsePayInfos(_loader.Result, _fileKey);

            // Every uid the parser returns gets its own PayInfoLoaded dispatch.
            if (result != null && result.Count > 0)
            {
                foreach (int uid in result)
                {
                    PaySignals.PayInfoLoaded.dispatch(uid);
                }
            }

            // This is set after the dispatches, so listeners that run during dispatch still see
            // the Loading state.
            PayProxy.SetPayFileState(_fileKey, PayFileState.Loaded);
        }
    }
}
