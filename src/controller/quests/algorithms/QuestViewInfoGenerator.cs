/*
 * Fills in how a quest is shown: a hero, a headline, and an icon and description for each task.
 * Stored hero and headline indexes are reused while they are in range. Otherwise a random index is
 * picked and the quest is flagged, so the new indexes are sent to the server once. Task icons and
 * descriptions come first from proxy overrides keyed by task id, then from the first target or
 * group item, then from type-based defaults.
 */
using Brirerix.confs.addrInfo;
using Brirerix.gui.utils;
using Brirerix.model.items;
using Brirerix.model.provider;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy.quests;
using Brirerix.net.bridge;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.quests.algorithms
{
	public class QuestViewInfoGenerator
	{
		[Inject]
		public QuestProxy QuestProxy;

		[Inject]
		public INetBridge_Quests QuestSrv;

		[Inject]
		public IItemInfoProvider ItemInfoProvider;

		public void GenerateQuestInfo(QuestModel model)
		{
			// Both lists must be non-empty, because the random pick would otherwise index into an
			// empty list; without them the quest keeps no view info.
			if (QuestProxy.QuestHeroes.Count > 0 && QuestProxy.QuestHeads.Count > 0)
			{
				QuestHeroData questHeroData = GenerateHero(model);
				model.Hero = questHeroData;
				TextData questHead = GenerateQuestHead(model);
				model.QuestHead = questHead;
				foreach (QuestTaskModel task in model.Tasks)
				{
					task.Icon = DefineQuestTaskIcon(task);
					task.Description = DefineQuestTaskDescription(task);
				}
				if (model.ViewInfoChanged)
				{
					model.ViewInfoChanged = false;
					QuestSrv.UpdateViewInfo(model.Uid, model.ViewIndex, model.TitleIndex);
				}
			}
		}

		public QuestHeroData GenerateHero(QuestModel model)
		{
			if (model.ViewIndex >= 0 && QuestProxy.QuestHeroes.Count > model.ViewIndex)
			{
				return QuestProxy.QuestHeroes[model.ViewIndex];
			}
			// With 4 heroes, a random value of 0.6 gives Floor(2.4) = 2.
			model.ViewIndex = (int)Mathf.Floor(Random.value * (float)QuestProxy.QuestHeroes.Count);
			model.ViewInfoChanged = true;
			return QuestProxy.QuestHeroes[model.ViewIndex];
		}

		public TextData GenerateQuestHead(QuestModel model)
		{
			if (model.TitleIndex >= 0 && QuestProxy.QuestHeads.Count > model.TitleIndex)
			{
				return QuestProxy.QuestHeads[model.TitleIndex];
			}
			model.TitleIndex = (int)Mathf.Floor(Random.value * (float)QuestProxy.QuestHeads.Count);
			model.ViewInfoChanged = true;
			return QuestProxy.QuestHeads[model.TitleIndex];
		}

		public AssetLink DefineQuestTaskIcon(QuestTaskModel model)
		{
			AssetLink assetLink = DefaultTaskIcon();
			if (QuestProxy.TaskIcons.ContainsKey(model.Id))
			{
				return QuestProxy.TaskIcons[model.Id];
			}
			// Element tasks resolve their icon as item type 0 and object tasks as item type 1.
			// Other types use an asset link named from the enum text, such as questTaskIconType
			// followed by the type name.
			switch (model.Type)
			{
			case QuestTaskType.GET_ELEMENTS:
			case QuestTaskType.GET_ELEMENTS_FROM_GROUP:
			case QuestTaskType.CRAFT_ELEMENTS:
			case QuestTaskType.CRAFT_ELEMENTS_FROM_GROUP:
				assetLink = getIconFromTargetsOrGroups(model, 0);
				break;
			case QuestTaskType.HAS_OBJECTS:
			case QuestTaskType.HAS_OBJECTS_FROM_GROUP:
			case QuestTaskType.REMOVE_OBJECTS:
			case QuestTaskType.REMOVE_OBJECTS_FROM_GROUP:
				assetLink = getIconFromTargetsOrGroups(model, 1);
				break;
			default:
				assetLink = AssetLinkProxy.GetLink("questTaskIconType" + model.Type);
				break;
			}
			return assetLink;
		}

		public TextData DefineQuestTaskDescription(QuestTaskModel model)
		{
			if (QuestProxy.TaskDescriptions.ContainsKey(model.Id))
			{
				return QuestProxy.TaskDescriptions[model.Id];
			}
			TextData textData = new TextData();
			textData.BundleKey = "UI";
			// {0} receives the enum name, giving for example Quest.Task.TypeCOMPLETE_ORDERS.Head
			// in the UI bundle.
			textData.TextLink = string.Format("Quest.Task.Type{0}.Head", model.Type);
			return textData;
		}

		private AssetLink getIconFromTargetsOrGroups(QuestTaskModel model, int itemType)
		{
			// Targets take precedence over groups, and only the first entry is used; with neither,
			// the default icon is returned.
			if (model.Targets != null && model.Targets.Count > 0)
			{
				return GetItemIcon(itemType, model.Targets[0]);
			}
			if (model.Groups != null && model.Groups.Count > 0)
			{
				return GetItemIcon(itemType, model.Groups[0]);
			}
			return DefaultTaskIcon();
		}

		private AssetLink GetItemIcon(int type, int id)
		{
			ItemInfo info = ItemInfoProvider.getInfo(type, id, false);
			if (info != null)
			{
				return info.GetIcon("default");
			}
			return DefaultTaskIcon();
		}

		private AssetLink DefaultTaskIcon()
		{
			return Atlases.FromAtlas(Atlases.IconsElements, "na");
		}
	}
}
