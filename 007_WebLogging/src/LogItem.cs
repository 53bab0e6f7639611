/*
 * One log record: its entity, level, time, origin (assembly, thread, process, instance name),
 * enter and exit markers, and a sequence number.
 */
using System;

namespace Web.Logging
{
	internal class LogItem : ILogItem
	{
		public LogEntityType EntityType { get; set; }
		public object EntityId { get; set; }
		internal LogLevel LogLevel { get; set; }
		internal DateTime DateTime { get; set; }
		internal string Assembly { get; set; }
		internal string Message { get; set; }
		internal int ThreadId { get; set; }
		internal int ProcessId { get; set; }
		internal string AzureInstanceName { get; set; }
		internal bool IsEnter { get; set; }
		internal bool IsExit { get; set; }
		internal int SequenceNr { get; set; }
	}
}
