/*
 * Wraps one PublishModel set by init; getModel returns null until init runs.
 */
using Glib.utils;

namespace Glib.social.api.publish2.model
{
	public class PublishData
	{
		public PublishModel getModel()
		{
			return this._model;
		}

		public void init(PublishModel model)
		{
			this._model = model;
		}

		private PublishModel _model;
	}
}
