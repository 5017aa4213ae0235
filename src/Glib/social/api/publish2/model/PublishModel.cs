/*
 * Describes one post: a numeric type, text fields, a base image and an extra image list. Every
 * shorter constructor chains to the six-argument one and fills the trailing arguments with null.
 * The parameterless constructor also sets type to 0.
 */
using System;
using System.Collections.Generic;
using Glib.utils;

namespace Glib.social.api.publish2.model
{
	public class PublishModel
	{
		public PublishModel(int type, string message, PublishImageMdl baseImage, string title, string link, string specialKey)
		{
			this.type = type;
			this.message = message;
			this.baseImage = baseImage;
			this.title = title;
			this.link = link;
			this.specialKey = specialKey;
		}

		public PublishModel()
			: this(0, null, null, null, null, null)
		{
		}

		public PublishModel(int type)
			: this(type, null, null, null, null, null)
		{
		}

		public PublishModel(int type, string message)
			: this(type, message, null, null, null, null)
		{
		}

		public PublishModel(int type, string message, PublishImageMdl baseImage)
			: this(type, message, baseImage, null, null, null)
		{
		}

		public PublishModel(int type, string message, PublishImageMdl baseImage, string title)
			: this(type, message, baseImage, title, null, null)
		{
		}

		public PublishModel(int type, string message, PublishImageMdl baseImage, string title, string link)
			: this(type, message, baseImage, title, link, null)
		{
		}

		/// <summary>
		/// True when images is null or empty. Because images starts as an empty list, a new model
		/// reports true until an image is added.
		/// </summary>
		public virtual bool is_simple_image
		{
			get
			{
				return this.images == null || this.images.Count == 0;
			}
		}

		/// <summary>
		/// In this class it only checks its argument, throwing ArgumentException for a null target;
		/// it is virtual, so subclasses can extend it.
		/// </summary>
		public virtual void imageToMessage(object publishMessage)
		{
			if (publishMessage == null)
			{
				throw new ArgumentException("Целевое сообщение null!!!");
			}
		}

		public int type;

		public string title;

		public string message;

		public string link;

		public string specialKey;

		public PublishImageMdl baseImage;

		public List<PublishImageMdl> images = new List<PublishImageMdl>();
	}
}
