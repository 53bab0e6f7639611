/*
 * Each activity log item holds one message or error, stamped with the current UTC time and a table
 * name, and turns itself into an ActivityLogEntity for storage. The base type names its table
 * after its runtime type and builds an entity on request unless one was already assigned. The
 * account and user subclasses send items to a per-account table and give the entity a partition
 * key and an entity type. The temporary flag only matters later, when a collector decides which
 * items to keep on flush.
 */
#pragma warning disable CA1063, CA1508

using System;

namespace Web.Logging.ActivityLogging
{
	public class ActivityLogItem
	{
		public bool Temporary { get; set; } // temporary activity log items will not be stored into the table storage if there are no final activity log items
		public string Message { get; set; }
		public string Error { get; set; }
		public DateTime DateTime { get; set; }
		public ActivityLogEntity ActivityLogEntity { get; set; }
		public string TableName { get; set; }

		public ActivityLogItem()
		{
			DateTime = DateTime.UtcNow;
			// For a subclass this gives the subclass name, but both subclasses here override
			// GetTableName, so the field is only read for base items.
			TableName = GetType().Name;
		}

		public ActivityLogItem(string message, bool temporary = false) : this()
		{
			Message = message;
			Error = null;
			Temporary = temporary;
		}

		public ActivityLogItem(string message, string error) : this()
		{
			Message = message;
			Error = error;
			Temporary = false;
		}

		public virtual ActivityLogEntity GetLogEntity()
		{
			// A preassigned entity (ActivityLogItemCollector.Flush sets one on the merged item) is
			// returned as is; otherwise each call builds a new entity whose RowKey has a fresh
			// Guid.
			return ActivityLogEntity ?? new ActivityLogEntity(this);
		}

		public virtual string GetTableName()
		{
			return TableName;
		}

		public override string ToString()
		{
			return Message;
		}
	}

	public class AccountActivityLogItem : ActivityLogItem
	{
		private int _accountId;

		
		public AccountActivityLogItem(int accountId, string message, bool temporary = false) : base(message, temporary)
		{
			_accountId = accountId;
		}

		public AccountActivityLogItem(int accountId, string error) : base(null, error)
		{
			_accountId = accountId;
		}


		public override string GetTableName()
		{
			// For account 42 this gives "AccountActivityLog42"; user items of the same account go
			// to this same table.
			return "AccountActivityLog" + _accountId;
		}

		public override ActivityLogEntity GetLogEntity()
		{
			return new ActivityLogEntity(this)
			{
				PartitionKey = "ACC",
				EntityType = (int)LogEntityType.Subscription

			};
		}
	}

	public class UserActivityLogItem : ActivityLogItem
	{
		private int _accountId;
		private string _userId;


		public UserActivityLogItem(int accountId, string userId, string message, bool temporary = false) : base(message, temporary)
		{
			_accountId = accountId;
			_userId = userId;
		}

		public UserActivityLogItem(int accountId, string userId, string error) : base(null, error)
		{
			_accountId = accountId;
			_userId = userId;
		}

		public override string GetTableName()
		{
			return "AccountActivityLog" + _accountId;
		}

		public override ActivityLogEntity GetLogEntity()
		{
			return new ActivityLogEntity(this)
			{
				PartitionKey = _userId.ToString(),
				EntityType = (int)LogEntityType.User

			};
		}
	}
}
