using Brirerix.confs;
using Brirerix.gameObjs;
using Brirerix.gameObjs.decor;
using Brirerix.model.box;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.farms;
using Brirerix.model.proxy.parallel;
using Brirerix.model.proxy.plant;
using Brirerix.model.proxy.respObj;
using Brirerix.net;
using Mivotix.Di;

namespace Brirerix.objects.brirerixObject.view
{
	/// <summary>
	/// Builds the model of a map object: its class follows the main module of its info, and its
	/// state comes from a saved state model or from a cell and a flip.
	/// </summary>
	public class BrirerixObjectModelFactory : IBrirerixObjectModelFactory
	{
		[Inject] public BrirerixObjectProxy BrirerixObjectProxy;
		[Inject] public IServerTime ServerTime;

		public BrirerixObjectModel CreateModel(ObjectInfo objectInfo, StateModel stateModel)
		{
			BrirerixObjectModel model = NewModel(objectInfo);
			model.Init(objectInfo, stateModel, ServerTime.CurrentTime);
			return model;
		}

		public BrirerixObjectModel CreateModel(int id, int x, int y, bool isFlipped = false, bool isVirtual = false)
		{
			return CreateModel(BrirerixObjectProxy.GetObjectInfo(id), x, y, isFlipped, isVirtual);
		}

		/// <summary>
		/// A virtual model gets a virtual uid; any other one has uid -1 until the server gives one.
		/// </summary>
		public BrirerixObjectModel CreateModel(ObjectInfo objectInfo, int x, int y, bool isFlipped = false, bool isVirtual = false)
		{
			var stateModel = new StateModel(isVirtual ? BrirerixObjectUids.GetVirtualUid() : -1)
			{
				Id = objectInfo.Id,
				IsFlipped = isFlipped
			};
			stateModel.SetPosition(x, y);
			BrirerixObjectModel model = CreateModel(objectInfo, stateModel);
			model.IsVirtual = isVirtual;
			return model;
		}

		private static BrirerixObjectModel NewModel(ObjectInfo info)
		{
			ModuleId moduleId = info.ModuleId;
			if (moduleId == ModuleId.PLANT) return new PlantObjectModel();
			if (moduleId == ModuleId.FIELD) return new FieldObjectModel();
			if (moduleId == ModuleId.FARM) return new FarmObjectModel();
			if (moduleId == ModuleId.ANIMAL) return new AnimalObjectModel();
#pragma warning disable 612
			if (moduleId == ModuleId.CRAFT) return new CraftObjectModel();
#pragma warning restore 612
			if (moduleId == ModuleId.SERIAL_CRAFT) return new SerialCraftObjectModel();
			if (moduleId == ModuleId.PARAL_CRAFT) return new ParalCraftObjectModel();
			if (moduleId == ModuleId.RESPAWN_OBJECT) return new RespObjectModel();
			if (moduleId == ModuleId.BOX) return new BoxObjectModel();
			if (DecorObjectInfo.isFence(info)) return new FenceObjectModel();
			return new BrirerixObjectModel();
		}
	}
}
