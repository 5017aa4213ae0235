/*
 * Creates the marker view for a label config: LabelsView_Balancer for type 0 or LabelsView_Party
 * for type 1. The new view is injected with the injector given to init and then initialised with
 * the config, so init must be called before getHandler.
 */
namespace Brirerix.modules.labels.view
{
	public class LabelsView_Fct
	{
		private Mivotix.Di.IInjector _injector;

		public LabelsView_Fct()
		{
		}

		public virtual void init(Mivotix.Di.IInjector injector)
		{
			_injector = injector;
		}

		public virtual global::Brirerix.modules.labels.view.LabelsView_Base getHandler(global::Brirerix.confs.labels.LabelInfo_Base info)
		{
			global::Brirerix.modules.labels.view.LabelsView_Base labelsView_Base = null;
			switch (info.type)
			{
			case 0:
				labelsView_Base = new global::Brirerix.modules.labels.view.LabelsView_Balancer();
				break;
			case 1:
				labelsView_Base = new global::Brirerix.modules.labels.view.LabelsView_Party();
				break;
			}
			// Unknown types throw before injection, so no half-built view is returned.
			if (labelsView_Base == null)
			{
				throw new System.Exception("Unknown type! type=" + info.type);
			}
			_injector.InjectInto(labelsView_Base);
			labelsView_Base.init(info);
			return labelsView_Base;
		}
	}
}
