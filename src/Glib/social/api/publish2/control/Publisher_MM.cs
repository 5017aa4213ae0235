/*
 * Publisher subclass that PublishMng creates for id 2; it adds nothing to Publisher.
 */
using Glib.utils;
using UnityEngine;

namespace Glib.social.api.publish2.control
{
	public class Publisher_MM : Publisher
	{
	}
}
