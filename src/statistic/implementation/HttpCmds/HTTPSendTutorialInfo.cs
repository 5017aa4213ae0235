/*
 * Sends the tutorial progress as a "tutors" request, translating each tutorial name into a
 * numbered "tutN" parameter through a fixed static table.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.net.http;
using Brirerix.statistic.core.data;
using Glib.utils;

namespace Brirerix.statistic.implementation.HttpCmds
{
	public class HTTPSendTutorialInfo : ICommand
	{
		private StatTutorialInfo _info;

		/// <summary>
		/// Maps tutorial names to the numeric suffix of their request parameter, filled once by the
		/// static constructor.
		/// </summary>
		private static Dictionary<string, int> TutorialMapping;

		public HTTPSendTutorialInfo()
		{
		}

		public ICommand Init(StatTutorialInfo info) {
			this._info = info;
			return this;
		}

		public void execute() {
			HTTPRequestBase re = new HTTPRequestBase("tutors");
			re.SetLong("sessionId", this._info.SessionId);
			// Unlike the other commands, this uses SetString with no "-" fallback.
			re.SetString("userKey", this._info.UserKey);
			foreach (KeyValuePair<string, int> el in this._info.Steps) {
				// For example, a step entry "Juice" with value 1000 becomes parameter "tut5" =
				// 1000.
				int tIndex = TutorialMapping.Get(el.Key);
				re.SetInt(string.Format("tut{0}", tIndex), el.Value);
			}

			re.Immidiate = true;
			re.Url = Settings.LogUrl;
			re.Send();
		}

		static HTTPSendTutorialInfo()
		{
			TutorialMapping = new Dictionary<string, int>()
			{
				{ "Level0", 1 },
				{ "Level1", 2 },
				{ "Level2", 3 },
				{ "Trees", 4 },
				{ "Juice", 5 },
				{ "CowsBuild", 6 },
				{ "CowsBuy", 7 },
				{ "BalancerBuild", 8 },
				{ "BalancerUnpack", 9 },
				{ "AcademyBuild", 10 },
				{ "AcademyUpgrade", 11 },
				{ "StorageUpgrade", 12 },
				{ "StorageSell", 13 },
				{ "Trash", 14 },
			};
		}
	}
}
