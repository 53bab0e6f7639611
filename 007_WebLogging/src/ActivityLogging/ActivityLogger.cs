/*
 * Activity messages are queued in a collector and later merged by Flush into one item, which is
 * handed to a LogStorageBase. ActivityLogger is the front end: it wraps messages in items,
 * remembers the first exception it is given, and on Flush turns that exception into error text for
 * the collector. ActivityLogger.Init must run first, because it calls the collector's Init, and
 * the dictionary collector throws on add or drain until then. That collector keeps its queue and
 * the last message in a dictionary supplied by the caller. The dummy types accept everything and
 * store nothing.
 */
#pragma warning disable CA1508

using System;
using System.Collections.Generic;
using System.Text;

namespace Web.Logging.ActivityLogging
{
	public interface IActivityLoggerProvider
	{
		ActivityLogger GetLogger();
		void SetLogger(ActivityLogger logger);
	}

	public abstract class ActivityLogItemCollector
	{
		protected ActivityLogItemCollector(LogStorageBase logStorage)
		{
			if (logStorage == null)
			{
				throw new ArgumentNullException();
			}

			_logStorage = logStorage;
			StoreLastTemporaryWhenNoFinalMessageAvailable = true;
		}

		private LogStorageBase _logStorage;
		/// <summary>
		/// Defaults to true: when every drained item was a skipped temporary one, the last of them
		/// is stored on its own.
		/// </summary>
		public bool StoreLastTemporaryWhenNoFinalMessageAvailable;

		public virtual void Init()
		{
		}

		public abstract ActivityLogItem GetActivityLogItemToFlush();

		public abstract string GetLastMessage();

		public abstract void AddActivityLogItem(ActivityLogItem activityLogItem);

		/// <summary>
		/// Drains the whole queue, keeps the chosen items, and joins their messages into a single
		/// item whose table, entity type and partition key come from the last kept item. Example:
		/// final A, temporary T, final B, ignoreTemporary true and no error gives the message "A",
		/// separator, "B", stored in B's table. With error "x", A reads "A but will be rolled
		/// back.", B reads "B but failed.", and T is kept too.
		/// </summary>
		public virtual int Flush(bool ignoreTemporary, string errorMessage)
		{
			// parameter "ignoreTemporary": ignore temporary activity log items

			// parameter "errorMessage": no error condition if: errorMessage == null || errorMessage == ""

			var isError = !string.IsNullOrWhiteSpace(errorMessage);

			var logItem = GetActivityLogItemToFlush();
			ActivityLogItem lastTemporaryLogItem = null;
			var flushLogItems = new List<ActivityLogItem>();
			var count = 0;
			while (logItem != null)
			{
				// In error mode every item is kept, temporary ones included, so the rollback text
				// covers all of them.
				if (isError || !ignoreTemporary || !logItem.Temporary)
				{
					flushLogItems.Add(logItem);
				}
				else if (logItem.Temporary)
				{
					lastTemporaryLogItem = logItem;
				}
				logItem = GetActivityLogItemToFlush();
				count++;
			}
			// This holds only when items were drained but all of them were skipped as temporary.
			if (StoreLastTemporaryWhenNoFinalMessageAvailable && count > 0 && flushLogItems.Count == 0 && lastTemporaryLogItem != null)
			{
				flushLogItems.Add(lastTemporaryLogItem);
			}

			if (flushLogItems.Count > 0)
			{
				// The merged item starts with the base table name, which is replaced below by the
				// last item's table.
				var newLogItem = new ActivityLogItem()
				{
					Error = (isError) ? errorMessage.Trim() : null,
				};
				ActivityLogEntity lastLogEntity = null;
				var sb = new StringBuilder();
				for (int index = 0; index < flushLogItems.Count; index++)
				{
					var logItemInner = flushLogItems[index];
					var isLast = (index == flushLogItems.Count - 1);
					if (!isLast)
					{
						if (isError)
						{
							// These suffixes are appended to the original items' Message
							// properties, so the callers' item objects change too.
							logItemInner.Message += " but will be rolled back.";
						}
					}
					else
					{
						if (isError)
						{
							logItemInner.Message += " but failed.";
						}
						newLogItem.TableName = logItemInner.GetTableName();
						lastLogEntity = logItemInner.GetLogEntity();
					}

					sb.AppendLine(logItemInner.Message);
					if (!isLast)
					{
						sb.AppendLine(Constants.ActivityLogItemSeparator);
					}
				}
				newLogItem.Message = sb.ToString().Trim();
				// The entity is set here so that GetLogEntity returns it instead of a plain entity
				// without a partition key. Its RowKey uses the merged item's creation time, which
				// is flush time.
				newLogItem.ActivityLogEntity = new ActivityLogEntity(newLogItem)
				{
					EntityType = lastLogEntity.EntityType,
					PartitionKey = lastLogEntity.PartitionKey
				};

				flushLogItems = new List<ActivityLogItem>() { newLogItem };
				_logStorage.StoreItems(flushLogItems);
			}
			// The list was just replaced by a single merged item, so the result is 1 when
			// something was stored and 0 otherwise.
			return flushLogItems.Count;
		}
	}

	public class DictionaryBasedActivityLogItemCollector : ActivityLogItemCollector
	{
		public const string ActivityLogItemListKey = "ActivityLogItemList";
		public const string ActivityLogLastMessageKey = "ActivityLogLastMessage";
		public System.Collections.IDictionary _dictionary;

		public DictionaryBasedActivityLogItemCollector(LogStorageBase logStorage, System.Collections.IDictionary dictionary) : base(logStorage)
		{
			_dictionary = dictionary;
		}

		private System.Collections.Concurrent.ConcurrentQueue<ActivityLogItem> GetList()
		{
			// Null means the key is missing or holds something other than this queue type.
			if (!_dictionary.Contains(ActivityLogItemListKey))
			{
				return null;
			}
			return _dictionary[ActivityLogItemListKey] as System.Collections.Concurrent.ConcurrentQueue<ActivityLogItem>;
		}

		public override void Init()
		{
			if (GetList() == null)
			{
				_dictionary[ActivityLogItemListKey] = new System.Collections.Concurrent.ConcurrentQueue<ActivityLogItem>();
			}
			else
			{
				// A second Init on the same dictionary throws, so a dictionary serves one
				// collector setup only.
				throw new Exception("Already initialized");
			}
		}

		public override void AddActivityLogItem(ActivityLogItem activityLogItem)
		{
			var list = GetList();
			if (list == null)
			{
				throw new Exception("Not initialized");
			}
			// Items that carry an error do not replace the remembered last message.
			if (activityLogItem.Error == null)
			{
				_dictionary[ActivityLogLastMessageKey] = activityLogItem.Message;
			}
			list.Enqueue(activityLogItem);
		}

		public override ActivityLogItem GetActivityLogItemToFlush()
		{
			var list = GetList();
			if (list == null)
			{
				throw new Exception("Not initialized");
			}
			// An empty queue returns null, which ends the drain loop in Flush.
			if (!list.TryDequeue(out var item))
			{
				return null;
			}
			return item;
		}
		public override string GetLastMessage()
		{
			if (!_dictionary.Contains(ActivityLogLastMessageKey))
			{
				// Empty string when nothing has been added yet; a non-string value under the key
				// yields null instead.
				return "";
			}
			return _dictionary[ActivityLogLastMessageKey] as string;
		}
	}

	public abstract class ActivityLogger
	{
		protected ActivityLogItemCollector ActivityLogItemCollector;
		private Exception _error;

		public virtual void Init(ActivityLogItemCollector activityLogItemCollector)
		{
			if (activityLogItemCollector == null)
			{
				throw new ArgumentNullException();
			}
			ActivityLogItemCollector = activityLogItemCollector;

			ActivityLogItemCollector.Init();
		}

		public virtual void Info(string message, bool temporary = false)
		{
			ActivityLogItemCollector.AddActivityLogItem(new ActivityLogItem(message, temporary));
		}

		/// <summary>
		/// Only the first exception is kept and later ones are ignored. Nothing here clears it, so
		/// every later Flush also runs in error mode.
		/// </summary>
		public virtual void Error(Exception exception)
		{
			if (_error == null)
			{
				_error = exception;
			}
		}

		public virtual void AccountInfo(int accountId, string message, bool temporary = false)
		{
			ActivityLogItem item = new AccountActivityLogItem(accountId, message, temporary);
			AddActivityLogItem(item);
		}

		public virtual void UserInfo(int accountId, string userId, string message, bool temporary = false)
		{
			ActivityLogItem item = new UserActivityLogItem(accountId, userId, message, temporary);
			AddActivityLogItem(item);
		}

		private void AppendException(StringBuilder result, Exception exception, bool inner)
		{
			result.AppendLine("");
			result.Append(inner ? Constants.InnerExceptionDescriptionStarter : Constants.ExceptionDescriptionStarter);
			result.AppendLine(exception.GetType().ToString());
			result.Append(Constants.ExceptionMessageMemberName);
			result.AppendLine(GetNullTextIfNecessary(exception.Message));
			result.Append(Constants.ExceptionDataMemberName);
			result.AppendLine(GetNullTextIfNecessary(exception.Data));
			result.Append(Constants.ExceptionTargetSiteMemberName);
			result.AppendLine(GetNullTextIfNecessary(exception.TargetSite));
			result.Append(Constants.ExceptionHelpLinkMemberName);
			result.AppendLine(GetNullTextIfNecessary(exception.HelpLink));
			result.Append(Constants.ExceptionSourceMemberName);
			result.AppendLine(GetNullTextIfNecessary(exception.Source));
			result.Append(Constants.ExceptionStackTraceMemberName);
			result.AppendLine(GetNullTextIfNecessary(exception.StackTrace));
		}

		/// <summary>
		/// Output is the message, then a block for the exception and, if present, one for its
		/// direct inner exception. Deeper inner exceptions are not included.
		/// </summary>
		private string GetFormattedErrorMessageText(string message, Exception exception)
		{
			StringBuilder result = new StringBuilder(message);
			if (exception != null)
			{
				AppendException(result, exception, false);
				if (exception.InnerException != null)
				{
					AppendException(result, exception.InnerException, true);
				}
			}
			return result.ToString();
		}

		private string GetNullTextIfNecessary(object o)
		{
			if (o == null)
			{
				return Constants.NullText;
			}
			else
			{
				return o.ToString();
			}
		}

		/// <summary>
		/// Any stored exception becomes non-blank text, because AppendException always adds type
		/// and member lines, so the collector switches to error mode.
		/// </summary>
		public virtual int Flush(bool ignoreTemporary = true)
		{
			// ignoreTemporary: ignore temporary activity log items

			return ActivityLogItemCollector.Flush(ignoreTemporary, (_error == null) ? null : GetFormattedErrorMessageText("", _error));
		}

		protected virtual void AddActivityLogItem(ActivityLogItem activityLogItem)
		{
			ActivityLogItemCollector.AddActivityLogItem(activityLogItem);
		}
	}

	public class DummyActivityLogItemCollector : ActivityLogItemCollector
	{
		public DummyActivityLogItemCollector(LogStorageBase logStorage) : base(logStorage)
		{
		}

		public override ActivityLogItem GetActivityLogItemToFlush()
		{
			return null;
		}

		public override string GetLastMessage()
		{
			return null;
		}

		public override void AddActivityLogItem(ActivityLogItem activityLogItem)
		{
		}
	}

	public class DummyActivityLogger : ActivityLogger
	{
		public DummyActivityLogger()
		{
			// The logger is fully set up by its constructor; Flush always returns 0, because the
			// dummy collector yields no items.
			Init(new DummyActivityLogItemCollector(new DummyLogStorage()));
		}
	}

	public class DummyActivityLoggerProvider : IActivityLoggerProvider
	{
		public ActivityLogger GetLogger()
		{
			return new DummyActivityLogger();
		}

		public void SetLogger(ActivityLogger logger)
		{
		}
	}
}
