/*
 * AsyncCommand whose execute only runs the base implementation; it carries public vars and
 * isAccept fields and three private static strings.
 */
using Glib.social.api.publish2.model;
using Glib.utils;
using Glib.utils.commands;
using UnityEngine;

namespace Glib.social.api.publish2.control
{
	public class _ComGetPublishPermissionFB : AsyncCommand
	{
		public override void execute()
		{
			base.execute();
		}

		public object vars;

		public bool isAccept;

		private static string methodName = "post_request";

		private static string actionPostObtained = "actionPostObtained";

		private static string actionPostCanceled = "actionPostCanceled";
	}
}
