#pragma warning disable CA1031, CA1508

using System;

namespace Web.Logging.ActivityLogging
{
	public class ActivityLogEntity
	{
		public ActivityLogEntity()
		{
		}

		public ActivityLogEntity(ActivityLogItem logItem)
		{
			Timestamp = logItem.DateTime;
			Text = logItem.Message;
			Error = logItem.Error;

			// See https://docs.microsoft.com/en-us/rest/api/storageservices/designing-a-scalable-partitioning-strategy-for-azure-table-storage:
			// The key is chosen to be unique for each entity and is the primary means of accessing the entity, and can be thought of as a clustered index in a relational database. 
			// Choose a RowKey that allows you to access the most commonly accessed entities using a range query or a point query.
			RowKey = Timestamp.ToString(Constants.LogDateTimeFormat) + Constants.TableStorageRowKeySeparator + Guid.NewGuid();
		}

		public string Text { get; set; }
		public string Error { get; set; }
		public int EntityType { get; set; }

		public DateTime Timestamp { get; set; }

		public string RowKey { get; set; }

		public string PartitionKey { get; set; }

		public int Length
		{
			get
			{
				// Counts two bytes per UTF-16 character; "abc" with no error gives 6.
				return ((Text == null) ? 0 : Text.Length * 2) + ((Error == null) ? 0 : Error.Length * 2);
			}
		}
	}
}
