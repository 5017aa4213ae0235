/*
 * Chooses a Publisher class by network id and runs it. The constructor maps the string keys "1" to
 * "5" to the five Publisher subclasses. getPublisher creates a new instance on every call, and
 * publish hands the post to that fresh instance. inst is the shared instance.
 */
using System;
using System.Collections.Generic;
using Glib.social.api.publish2;
using Glib.social.api.publish2.control;
using Glib.social.api.publish2.model;
using UnityEngine;

namespace Glib.social.api.publish2.control
{
	public class PublishMng
	{
		public PublishMng()
		{
			this._map[1.ToString()] = typeof(Publisher_VK);
			this._map[2.ToString()] = typeof(Publisher_MM);
			this._map[3.ToString()] = typeof(Publisher_OK);
			this._map[4.ToString()] = typeof(Publisher_FB);
			this._map[5.ToString()] = typeof(Publisher_EXE);
		}

		public virtual Publisher getPublisher(int socialNetwork)
		{
			// An id with no entry, such as 7, makes the indexer throw KeyNotFoundException. The as
			// cast yields null if the created object is not a Publisher.
			return ClassUtils.NewInstance(this._map[socialNetwork.ToString()]) as Publisher;
		}

		public virtual void publish(int socialNetwork, PublishData post)
		{
			this.getPublisher(socialNetwork).publish(post);
		}

		private Dictionary<string, Type> _map = new Dictionary<string, Type>();

		public static PublishMng inst = new PublishMng();
	}
}
