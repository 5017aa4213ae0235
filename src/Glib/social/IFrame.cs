/*
 * Keeps one process-wide FrameVars object set by init and exposes its fields through static
 * getters. Before init, or after init with null, each string getter returns null, mode and secure
 * return 0, and social_network returns 1. Available reports whether vars are present. flashvars
 * returns the stored object itself, so later changes to its fields show through every getter.
 */
namespace Glib.social
{
	public class IFrame
	{
		public static string sess_id
		{
			get
			{
				if (IFrame._flashvars == null)
				{
					return null;
				}
				return IFrame._flashvars.sess_id;
			}
		}

		public static string auth_key
		{
			get
			{
				if (IFrame._flashvars == null)
				{
					return null;
				}
				return IFrame._flashvars.auth_key;
			}
		}

		public static int mode
		{
			get
			{
				// The field is lifted into a nullable so that a missing FrameVars collapses to 0.
				int? result = (IFrame._flashvars == null) ? null : new int?(IFrame._flashvars.mode);
				return (result == null) ? 0 : result.Value;
			}
		}

		public static int secure
		{
			get
			{
				int? result = (IFrame._flashvars == null) ? null : new int?(IFrame._flashvars.secure);
				return (result == null) ? 0 : result.Value;
			}
		}

		public static string domain
		{
			get
			{
				if (IFrame._flashvars == null)
				{
					return null;
				}
				return IFrame._flashvars.domain;
			}
		}

		public static string default_address
		{
			get
			{
				if (IFrame._flashvars == null)
				{
					return null;
				}
				return IFrame._flashvars.default_address;
			}
		}

		public static bool Available
		{
			get
			{
				return IFrame._flashvars != null;
			}
		}

		public static FrameVars flashvars
		{
			get
			{
				return IFrame._flashvars;
			}
		}

		public static string viewer_id
		{
			get
			{
				if (IFrame._flashvars == null)
				{
					return null;
				}
				return IFrame._flashvars.viewer_id;
			}
		}

		public static string api_url
		{
			get
			{
				if (IFrame._flashvars == null)
				{
					return null;
				}
				return IFrame._flashvars.api_url;
			}
		}

		public static int social_network
		{
			get
			{
				int? result = (IFrame._flashvars == null) ? null : new int?(IFrame._flashvars.social_network);
				// Falls back to 1, matching FrameVars.social_network's default and
				// SocialNetwork.VK, so callers get a network id even before init.
				return (result == null) ? 1 : result.Value;
			}
		}

		public static string app_id
		{
			get
			{
				if (IFrame._flashvars == null)
				{
					return null;
				}
				return IFrame._flashvars.app_id;
			}
		}

		public static string api_secret
		{
			get
			{
				if (IFrame._flashvars == null)
				{
					return null;
				}
				return IFrame._flashvars.api_secret;
			}
		}

		/// <summary>
		/// Replaces any earlier FrameVars; passing null puts every getter back on its fallback
		/// value.
		/// </summary>
		public static void init(FrameVars flashvars, object appStage)
		{
			IFrame._flashvars = flashvars;
		}

		private static FrameVars _flashvars;
	}
}
