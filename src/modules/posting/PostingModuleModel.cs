/*
 * Shared data for the posting feature: the current state, the activation trigger, the availability
 * conditions for each type, and signals for postings that are received, handled or accepted.
 */
using Brirerix.conditions;
using Brirerix.confs;
using Brirerix.modules.posting.data;
using org.osflash.signals;
using System;
using System.Collections.Generic;

namespace Brirerix.modules.posting
{
    public class PostingModuleModel
    {
        public static string POSTING_WINDOW_KEY = "ui_posting.base_window";

        public PostingModuleStateInfo state;

        public TriggerInfo activate_trigger;
        public Dictionary<string, ConditionsGroup> conditions = new Dictionary<string, ConditionsGroup>();

        public readonly Signal<string> POSTING_RECEIVED = new Signal<string>();
        public readonly Signal<string> POSTING_HANDLE_COMPLETE = new Signal<string>();
        public readonly Signal<string> POSTING_ACCEPTED = new Signal<string>();

        public PostingModuleModel() : base()
        {
        }

        public virtual string get_type(string uid)
        {
            // The type is the text before the first dot, so "level_up.12" gives "level_up", and a
            // uid with no dot is returned whole.
            return uid.Split('.')[0];
        }

        public virtual bool is_avaliable(string type)
        {
            // A type with no entry makes the indexer throw, while an entry whose value is null
            // counts as available.
            var cnd = this.conditions[type];
            return cnd == null || cnd.isTrue;
        }
    }
}
