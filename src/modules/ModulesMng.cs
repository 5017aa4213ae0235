/*
 * Registry that tags injected modules with MID ids and finds them by id. ModulesInit must run
 * before GetModule, which otherwise finds nothing. It appends thirteen modules in a fixed order,
 * and GetModule scans that list linearly.
 */
using System;
using System.Collections.Generic;

using Brirerix.catalystEvent;
using Brirerix.controller.orders;
using Brirerix.modules.minitrigger;
using Brirerix.modules.playerInfo;
using Brirerix.modules.profileOptions;
using Brirerix.modules.purgatory;
using Mivotix.Di;
using Brirerix.modules.award;
using Brirerix.modules.party;
using Brirerix.modules.ratings;
using Brirerix.modules.userMessages;
using Brirerix.modules.labels;
using Brirerix.modules.events;
using Brirerix.modules.invites;

namespace Brirerix.modules
{
	[Obsolete]
	public class ModulesMng
	{
		[Inject] public OrdersMng OrdersMng;
		[Inject] public MinitriggerMng MinitriggerMng;
		[Inject] public PlayerInfoMng PlayerInfoMng;
		[Inject] public ProfileOptions ProfileOptions;
		[Inject] public Purgatory Purgatory;
		[Inject] public AwardModule AwardModule;
		[Inject] public PartyModule PartyModule;
		[Inject] public RatingsMng RatingsMng;
		[Inject] public UserMessagesMng UserMessagesMng;
		[Inject] public LabelsMng LabelsMng;
		[Inject] public GameEventsMng GameEventsMng;
		[Inject] public EventManager EventManager;
		[Inject] public InviteModule InviteModule;
		
		private List<IModuleAbstract> _modules = new List<IModuleAbstract>();

		public List<IModuleAbstract> Modules
		{
			get { return _modules; }
		}

		/// <summary>
		/// Each call appends again without clearing, so a second call leaves duplicates; GetModule
		/// still returns the first registered instance.
		/// </summary>
		public void ModulesInit()
		{
			Add(OrdersMng, MID.ORDERS);
			Add(MinitriggerMng, MID.MINITRIGGER);
			Add(PlayerInfoMng, MID.PLAYERS_INFO);
			Add(ProfileOptions, MID.OPTIONS);
			Add(Purgatory, MID.PURGATORY);
			Add(AwardModule, MID.AWARD);
			Add(PartyModule, MID.PARTY);
			Add(RatingsMng, MID.RATINGS);
			Add(UserMessagesMng, MID.USER_MESSAGES);
			Add(LabelsMng, MID.LABELS);
			Add(GameEventsMng, MID.EVENTS);
			Add(EventManager, MID.GAME_EVENTS);
			Add(InviteModule, MID.INVITE);
		}

		/// <summary>
		/// Overwrites any Id the module already had.
		/// </summary>
		private void Add(IModuleAbstract m, string id)
		{
			m.Id = id;
			_modules.Add(m);
		}

		/// <summary>
		/// Returns null for a null key or when nothing matches, and skips null entries. Example:
		/// GetModule(MID.PARTY) walks past six earlier entries and returns PartyModule at index 6.
		/// </summary>
		public IModuleAbstract GetModule(string key)
		{
			if (key == null)
			{
				return null;
			}
			int len = _modules.Count;
			for (int i = 0; i < len; i++)
			{
				IModuleAbstract m = _modules[i];
				if (m != null && m.Id == key)
				{
					return m;
				}
			}
			return null;
		}
	}
}
