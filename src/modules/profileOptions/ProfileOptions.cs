/*
 * A game module that builds the profile options at Init, stores them by their OptionsKeys id and
 * injects each one. It then asks the server once for saved data. _initOptions splits that data
 * into records for each option, passes each payload to the matching option's fromBuffer, and then
 * reports InitComplete. The typed properties cast getOption's result with as, so they give null
 * when the id was never registered or holds another type. The generic getters read the option's
 * value object and convert it.
 */
using Glib.utils;
using Brirerix.comps;
using Brirerix.net.bridge;
using System;
using Mivotix.Di;

namespace Brirerix.modules.profileOptions
{
    public class ProfileOptions : GameModule
    {
        [Inject] public IInjector injector;
        [Inject] public INetBridge_Utils srv;

        /// <summary>
        /// Keyed by option id; registering the same id again replaces the earlier option.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, Opt_Base> _options = new System.Collections.Generic.Dictionary<int, Opt_Base>();

        public ProfileOptions()
        {
        }

        public Opt_Payment payment
        {
            get
            {
                // Each typed accessor works the same way and gives null when the registered option
                // is of another type.
                return getOption(OptionsKeys.PAYMENT) as Opt_Payment;
            }
        }


        public Opt_PairInt order_heroes
        {
            get
            {
                return getOption(OptionsKeys.ORDER_HEROES) as Opt_PairInt;
            }
        }

        public Opt_PairBoolean obj_used
        {
            get
            {
                return getOption(OptionsKeys.OBJ_USED) as Opt_PairBoolean;
            }
        }

        public Opt_Balancer balancer
        {
            get { return getOption(OptionsKeys.BALANCER) as Opt_Balancer; }
        }

        /// <summary>
        /// The zoom option is registered under the SCALE key.
        /// </summary>
        public Opt_Zoom Zoom
        {
            get
            {
                return getOption(OptionsKeys.SCALE) as Opt_Zoom;
            }
        }

        public Opt_Quest quest
        {
            get
            {
                return getOption(OptionsKeys.QUESTS) as Opt_Quest;
            }
        }

        public Opt_Boolean partyViewed
        {
            get
            {
                return getOption(OptionsKeys.PARTY_VIEWED) as Opt_Boolean;
            }
        }

        public Opt_Boolean marketViewed
        {
            get
            {
                return getOption(OptionsKeys.MARKET_VIEWED) as Opt_Boolean;
            }
        }

        public Opt_Boolean boostInfo
        {
            get
            {
                return getOption(OptionsKeys.BOOST_KEY) as Opt_Boolean;
            }
        }

        public Opt_PairInt box
        {
            get
            {
                return getOption(OptionsKeys.BOX) as Opt_PairInt;
            }
        }

        public Opt_VectorInt used_meta_bots
        {
            get
            {
                // This list is registered with a limit of 6, so only the six most recent pushes
                // are kept.
                return getOption(OptionsKeys.USED_META_BOTS) as Opt_VectorInt;
            }
        }

        public Opt_Int lastViewedClanMessage
        {
            get
            {
                return getOption(OptionsKeys.LAST_VIEWED_CLAN_MESSAGES) as Opt_Int;
            }
        }

        public Opt_Boolean sliderView
        {
            get
            {
                return getOption(OptionsKeys.SETTINGS_SLIDER) as Opt_Boolean;
            }
        }

        public Opt_Boolean firstBalancerBoxOpened
        {
            get
            {
                return getOption(OptionsKeys.FIRST_BALANCER_BOX_OPENED) as Opt_Boolean;
            }
        }

        public Opt_Boolean sellItemWindowViewed
        {
            get
            {
                // This property reads the FIRST_STORAGE_ITEM_SOLD option.
                return getOption(OptionsKeys.FIRST_STORAGE_ITEM_SOLD) as Opt_Boolean;
            }
        }

        public Opt_Boolean firstAppleSeeded
        {
            get
            {
                return getOption(OptionsKeys.FIRST_APPLE_SEEDED) as Opt_Boolean;
            }
        }

        public Opt_Boolean firstTrashRemoved
        {
            get
            {
                return getOption(OptionsKeys.FIRST_TRASH_REMOVED) as Opt_Boolean;
            }
        }

        public Opt_Sound Sound
        {
            get
            {
                return getOption(OptionsKeys.SOUND) as Opt_Sound;
            }
        }

        public Opt_Sound Music
        {
            get
            {
                return getOption(OptionsKeys.MUSIC) as Opt_Sound;
            }
        }

        public Opt_ShopNotice ShopNotice
        {
            get
            {
                return getOption(OptionsKeys.SHOP_NOTICE) as Opt_ShopNotice;
            }
        }

        public override void Init()
        {
            // The base Init runs before any option is registered.
            base.Init();
            // All options are registered before the server request, so _initOptions can find every
            // id it knows.
            _addOption(OptionsKeys.MUSIC, new Opt_Sound(OptionsKeys.MUSIC, 1.0f));
            _addOption(OptionsKeys.SOUND, new Opt_Sound(OptionsKeys.SOUND, 1.0f));
            _addOption(OptionsKeys.SHOP_NOTICE, new Opt_ShopNotice(OptionsKeys.SHOP_NOTICE));
            _addOption(OptionsKeys.SCALE, new Opt_Zoom(OptionsKeys.SCALE));
            _addOption(OptionsKeys.PAYMENT, new Opt_Payment(OptionsKeys.PAYMENT));
            _addOption(OptionsKeys.BALANCER, new Opt_Balancer(OptionsKeys.BALANCER));
            _addOption(OptionsKeys.QUESTS, new Opt_Quest(OptionsKeys.QUESTS));
            _addOption(OptionsKeys.ORDER_HEROES, new Opt_PairInt(OptionsKeys.ORDER_HEROES));
            _addOption(OptionsKeys.OBJ_USED, new Opt_PairBoolean(OptionsKeys.OBJ_USED));
            _addOption(OptionsKeys.PARTY_VIEWED, new Opt_Boolean(OptionsKeys.PARTY_VIEWED));
            _addOption(OptionsKeys.MARKET_VIEWED, new Opt_Boolean(OptionsKeys.MARKET_VIEWED));
            _addOption(OptionsKeys.BOOST_KEY, new Opt_Boolean(OptionsKeys.BOOST_KEY));
            _addOption(OptionsKeys.BOX, new Opt_PairInt(OptionsKeys.BOX));
            _addOption(OptionsKeys.LAST_VIEWED_CLAN_MESSAGES, new Opt_Int(OptionsKeys.LAST_VIEWED_CLAN_MESSAGES));
            // Keeps at most 6 entries; pushing more drops the oldest.
            _addOption(OptionsKeys.USED_META_BOTS, new Opt_VectorInt(OptionsKeys.USED_META_BOTS, 6));
            // Starts as true until server data or a change says otherwise.
            _addOption(OptionsKeys.SETTINGS_SLIDER, new Opt_Boolean(OptionsKeys.SETTINGS_SLIDER, true));
            _addOption(OptionsKeys.FIRST_BALANCER_BOX_OPENED, new Opt_Boolean(OptionsKeys.FIRST_BALANCER_BOX_OPENED, false));
            _addOption(OptionsKeys.FIRST_STORAGE_ITEM_SOLD, new Opt_Boolean(OptionsKeys.FIRST_STORAGE_ITEM_SOLD, false));
            _addOption(OptionsKeys.FIRST_TRASH_REMOVED, new Opt_Boolean(OptionsKeys.FIRST_TRASH_REMOVED, false));
            _addOption(OptionsKeys.FIRST_APPLE_SEEDED, new Opt_Boolean(OptionsKeys.FIRST_APPLE_SEEDED, false));
            // The request is sent once all options exist, and addOnce means the data is handled a
            // single time.
            srv.ProfileOptionsInit().addOnce(_initOptions);
        }

        private void _initOptions(ByteArray buffer)
        {
            // The layout is a short count, then for each record a short id, a short length and
            // that many payload bytes. For example, the record 16, 6 and six bytes hands those six
            // bytes to the balancer option.
            for (var count = buffer.ReadShort(); count > 0; count--)
            {
                // An id that was never registered gives null here.
                var option = getOption(buffer.ReadShort());
                var len = buffer.ReadShort();
                var data = new ByteArray();
                // The payload is read even for unknown ids, so the stream stays lined up with the
                // next record.
                buffer.ReadBytes(data, 0, len);
                // The copy is rewound so that fromBuffer reads it from its first byte.
                data.Position = 0;
                if (option == null)
                {
                    continue;
                }

                option.fromBuffer(data);
            }
            // InitComplete follows only after every record has been parsed.
            this.InitComplete();
        }

        private void _addOption(int type, Opt_Base option)
        {
            if (option == null)
            {
                return;
            }
            // Injection comes before storage, so signals and srv are set before any option can be
            // changed or saved.
            injector.InjectInto(option);
            _options[type] = option;
        }

        public virtual void change_option(int id, object value)
        {
            var source = getOption(id);
            if (source != null)
            {
                // An unknown id is ignored without error.
                source.change(value);
            }
        }

        public virtual object getValue(int id)
        {
            var source = getOption(id);
            // Returns each option's value object, which for most types is the last raw object
            // passed to change.
            return source != null ? source.value : null;
        }

        public virtual int getValueInt(int id)
        {
            var source = getOption(id);
            // A missing option gives 0. A null value also converts to 0.
            return source != null ? Convert.ToInt32(source.value) : 0;
        }

        public virtual float getValueFloat(int id)
        {
            var source = getOption(id);
            // A missing option gives 0. A sound option at 0.75 returns 0.75.
            return source != null ? Convert.ToSingle(source.value) : 0.0f;
        }

        public virtual bool getValueBool(int id)
        {
            var source = getOption(id);
            // A missing option gives false.
            return source != null && Convert.ToBoolean(source.value);
        }


        public virtual Opt_Base getOption(int id)
        {
            // Ids that were never registered come back as null, which every caller above checks.
            return _options.Get(id);
        }
	}
}
