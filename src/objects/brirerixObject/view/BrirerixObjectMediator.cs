/*
 * Stores a BrirerixObjectModel and then runs the base Init, so the model is already set when the
 * base builds components and when it asks for the object's log name.
 */
using Brirerix.iso;
using Brirerix.ov.info;
using UnityEngine;

namespace Brirerix.objects.brirerixObject.view
{
	public class BrirerixObjectMediator:BrirerixObjectMediatorBase
	{
		public BrirerixObjectMediator():base()
		{
		}
		public void Init(Transform parentTransform, BrirerixObjectModel objectModel, IObjectViewInfo viewInfo, IsoBase isoScene)
		{
			// Set before the base Init, because CreateViewComponents can call getObjectLogName,
			// which reads this model.
			ObjectModel = objectModel;
			Init(parentTransform, viewInfo, isoScene);
		}

		public bool HasValidObjectModel
		{
			get { return ObjectModel != null && !ObjectModel.IsDestroyed; }
		}
		public BrirerixObjectModel ObjectModel { get; private set; }
		override protected string getObjectLogName()
		{
			return ObjectModel?.Info.Id.ToString();
		}
	}
}
