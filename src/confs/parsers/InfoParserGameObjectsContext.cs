/*
 * Holds the injected condition, trigger, animal, recipe, parallel-craft and item-info services in
 * one object, so a parser can be handed them together; it has no logic of its own.
 */
using Brirerix.conditions;
using Brirerix.model.proxy;
using Mivotix.Di;
using Brirerix.model.provider;
using Brirerix.model.proxy.parallel;

namespace Brirerix.confs.parsers
{
	public class InfoParserGameObjectsContext
	{
		[Inject]
		public IConditionsFactory Conditions;

		[Inject]
		public TriggerInfoFactory TriggerFactory;

		[Inject]
		public AnimalProxy AnimalProxy;

		[Inject]
		public RecipesProxy RecipesProxy;

		[Inject]
		public ParalCraftProxy ParalCraftProxy;

		[Inject]
		public IItemInfoProvider ItemInfoProvider;
	}
}
