/*
 * Picks a mediator class from the model's main module and groups, gets an instance from the
 * injector, sets its flip, cell and default animation, and only then calls Init with the world
 * layer as parent. CreateDeployMediator takes the same path with the base mediator class and no
 * model, using an info and a cell from the caller. CreateViewObjectComponent builds one visual
 * part of a mediator: a game object under its container with a BrirerixObjectComponent wired to
 * shared services and to the mediator's settings.
 */
using System;
using Brirerix.animations.view;
using Brirerix.assets;
using Brirerix.confs;
using Brirerix.gameObjs.decor;
using Brirerix.iso;
using Brirerix.logSystem.commands;
using Brirerix.model.balancer;
using Brirerix.model.deploy;
using Brirerix.model.proxy.respObj;
using Brirerix.ov.info;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.objects.brirerixObject.view
{
	/// <summary>
	/// Builds the mediators of map objects, whose class follows the object's main module, and
	/// the game objects of their visual parts under the world layer.
	/// </summary>
	public class BrirerixObjectViewFactory : IBrirerixObjectViewFactory
	{
		/// <summary>
		/// GetMediatorType compares this with the respawn info type of a respawn object to choose
		/// BuilderMediator.
		/// </summary>
		public const string BuilderType = "builder";

		[Inject] public IInjector Injector;
		[Inject] public AppContext AppContext;
		[Inject] public IAssetsLoader AssetsLoader;
		[Inject] public ILogCommands LogCommands;
		[Inject] public AnimationUpdateBehavior AnimationUpdateBehavior;

		public BrirerixObjectMediator CreateBrirerixObjectMediator(BrirerixObjectModel objectModel, IObjectViewInfo aObjectViewInfo, IsoBase isoScene)
		{
			// The injector builds the instance, so its injected fields are filled before Init. The
			// cast needs the chosen type to be a BrirerixObjectMediator.
			var mediator = (BrirerixObjectMediator)Injector.GetInstance(GetMediatorType(objectModel));
			// Setup must come before Init, so that flip, cell and default animation are already in
			// place when Init runs.
			Setup(mediator, objectModel.Info, objectModel.X, objectModel.Y, objectModel.IsFlipped);
			mediator.Init(AppContext.WorldLayer.transform, objectModel, aObjectViewInfo, isoScene);
			return mediator;
		}

		public BrirerixObjectMediatorBase CreateDeployMediator(ObjectInfo objectInfo, IObjectViewInfo aObjectViewInfo, IsoBase isoScene, int x, int y, bool isFlipped = false)
		{
			// A deploy mediator has no model, so it is always the base mediator class and its cell
			// and flip come from the arguments.
			var mediator = Injector.GetInstance<BrirerixObjectMediatorBase>();
			Setup(mediator, objectInfo, x, y, isFlipped);
			mediator.Init(AppContext.WorldLayer.transform, aObjectViewInfo, isoScene);
			return mediator;
		}

		/// <summary>
		/// Flip comes before the cell, because the iso bounds use the flipped size.
		/// </summary>
		private static void Setup(BrirerixObjectMediatorBase mediator, ObjectInfo info, int x, int y, bool isFlipped)
		{
			mediator.IsFlipped = isFlipped;
			mediator.CellPosition = new Vector2(x, y);
			mediator.DefaultAnimation = info.DefaultAnimation;
		}

		public ViewObjectComponent CreateViewObjectComponent(BrirerixObjectMediatorBase mediator, IObjectViewInfo aObjectViewInfo, int aDeltaX = 0, int aDeltaY = 0)
		{
			var gameObject = new GameObject(aObjectViewInfo.Id);
			// Passing false keeps the new object's local position, rotation and scale relative to
			// the container.
			gameObject.transform.SetParent(mediator.Contaiter, false);
			var component = gameObject.AddComponent<BrirerixObjectComponent>();
			component.UpdateBehavior = AnimationUpdateBehavior;
			component.LogCommands = LogCommands;
			component.CoroutineContainer = AppContext.CoroutineContainer;
			component.Mediator = mediator;
			component.AnimationCacheEnabled = mediator.AnimationCacheEnabled;
			// Init receives the loader after the services and mediator links above are set; flip
			// and outline are copied afterwards, and the animation is set up last from the view
			// info.
			component.Init(AssetsLoader);
			component.IsFlipped = mediator.IsFlipped;
			component.OutlineEffect = mediator.OutlineEffect;
			component.InitAnimation(aObjectViewInfo);
			// The cell offsets default to 0, which places the part on the object's own cell.
			return new ViewObjectComponent
			{
				ViewGameObject = gameObject,
				ViewComponent = component,
				ObjectViewInfo = aObjectViewInfo,
				CellOffsetX = aDeltaX,
				CellOffsetY = aDeltaY
			};
		}

		/// <summary>
		/// Plants and fields of the Needing group are gnoms, plants of the Tree group are trees;
		/// a respawn object of type builder is a builder.
		/// </summary>
		private static Type GetMediatorType(BrirerixObjectModel objectModel)
		{
			ObjectInfo info = objectModel.Info;
			ModuleId moduleId = info.ModuleId;
			if (moduleId == ModuleId.PLANT)
			{
				// Needing is tested before Tree, so a plant in both groups becomes a
				// GnomBusyMediator.
				if (info.HasGroupId(PlantGroupId.Needing)) return typeof(GnomBusyMediator);
				return info.HasGroupId(PlantGroupId.Tree) ? typeof(TreeMediator) : typeof(PlantMediator);
			}
			if (moduleId == ModuleId.FIELD)
				return info.HasGroupId(PlantGroupId.Needing) ? typeof(GnomIdleMediator) : typeof(FieldMediator);
			if (moduleId == ModuleId.FARM) return typeof(FarmMediator);
			if (moduleId == ModuleId.CRAFT) return typeof(CraftingMediator);
			if (moduleId == ModuleId.SERIAL_CRAFT) return typeof(SerialCraftingMediator);
			if (moduleId == ModuleId.PARAL_CRAFT) return typeof(ParalCraftMediator);
			if (moduleId == ModuleId.DESK_ORDER) return typeof(OrdersMediator);
			if (moduleId == ModuleId.BALANCER) return typeof(BalancerMediator);
			if (moduleId == ModuleId.BOX) return typeof(BoxMediator);
			if (moduleId == ModuleId.ACADEMY) return typeof(AcademyAwardMediator);
			if (moduleId == ModuleId.RESPAWN_OBJECT)
				return (objectModel as RespObjectModel)?.RespObjectInfo?.Type == BuilderType
					? typeof(BuilderMediator) : typeof(FocusableBrirerixObjectMediator);
			// The fence test comes after all module tests, so a fence whose module matches one of
			// them gets that module's mediator.
			if (DecorObjectInfo.isFence(info)) return typeof(FenceMediator);
			return typeof(BrirerixObjectMediator);
		}
	}
}
