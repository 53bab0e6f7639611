/*
 * The entity type and id that a log item is attributed to.
 */
namespace Web.Logging
{
	public interface ILogItem
	{
		LogEntityType EntityType { get; set; }
		object EntityId { get; set; }
	}
}
