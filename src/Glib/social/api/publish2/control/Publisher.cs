/*
 * Base publisher holding one post's PublishData and two events. publish stores the data; decline
 * or complete fires its event and then calls destroy, which clears the data and both events. After
 * that, publish throws.
 */
using System;
using Glib.social.api.publish2.model;
using Glib.utils;
using Glib.utils.loaders;
using UnityEngine;
using utils;

namespace Glib.social.api.publish2.control
{
	public class Publisher
	{
		protected Evt _onAccept = new Evt();

		protected Evt _onDecline = new Evt();

		/// <summary>
		/// Throws NullReferenceException while _data is null, that is, before publish or after
		/// destroy.
		/// </summary>
		protected PublishModel _targetModel
		{
			get
			{
				return this._data.getModel();
			}
		}

		public void publish(PublishData data)
		{
			if (this._destroyed)
			{
				throw new ArgumentException("Publisher is destroyed!");
			}
			this._data = data;
		}

		public void decline()
		{
			this._onDecline.Dispatch();
			this.destroy();
		}

		public void complete()
		{
			this._onAccept.Dispatch();
			this.destroy();
		}

		public virtual void destroy()
		{
			this._destroyed = true;
			// These null checks let a second destroy call pass, since the first one sets both
			// events to null.
			if (this._onAccept == null)
			{
			}
			else
			{
				this._onAccept.RemoveAll();
			}
			if (this._onDecline == null)
			{
			}
			else
			{
				this._onDecline.RemoveAll();
			}
			this._onAccept = null;
			this._onDecline = null;
			this._data = null;
		}

		protected PublishData _data;

		protected bool _destroyed;
	}
}
