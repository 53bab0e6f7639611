/*
 * Kinds of entity that log entries are attributed to; the int value is what
 * ActivityLogEntity.EntityType stores.
 */
#pragma warning disable CA1027, CA1028

namespace Web.Logging
{
	public enum LogEntityType : int
	{
		Subscription = 0,
		User = 1,
		Broker = 2,
		HealthScanner = 3,
		NDEVHistory = 4,
		NDEVQueueProcessor = 5,

		Other = 1000
	}

	public enum LogEntityOtherType : int
	{
		WebSite = 0,
		WebService = 1
	}
}
