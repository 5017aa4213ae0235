/*
 * String keys for seven meta-bot validator kinds; each value equals the name of its constant.
 */
namespace Brirerix.modules.metaBots.data
{
public class MetaBotValidatorType
{
	public const string plants = "plants";
	public const string plants_full_grown = "plants_full_grown";
	public const string respawn = "respawn";
	public const string orders_in_award = "orders_in_award";
	public const string orders_complete = "orders_complete";
	public const string can_craft = "can_craft";
	public const string craft_full_queue = "craft_full_queue";
	public MetaBotValidatorType ()
	{
	}
}
}
