/*
 * Plain data holder that pairs a key with lists of zone and bot names and a conditions group.
 */
using System.Collections.Generic;
using Brirerix.conditions;

namespace Brirerix.modules.metaBots.data
{
public class MetaBotZoneInfo
{
	public string key;
	public List<string> zones = new List<string>();
	public List<string> bots = new List<string>();
	public ConditionsGroup conditions;

	public MetaBotZoneInfo()
	{
	}
}
}
