/*
 * Renders a logged exception for NLog's "exception" layout token as an indented text block. The
 * block holds the message, the exception type and each stack-trace line, and then each inner
 * exception nested four spaces deeper per level. Every inner exception of an AggregateException is
 * listed in turn.
 */
namespace MivoRio.LocalService
{
    using NLog;
    using NLog.Common;
    using NLog.LayoutRenderers;
    using System;
    using System.IO;
    using System.Text;

    [LayoutRenderer("exception")]
    public class FormattedExceptionLayoutRenderer : LayoutRenderer
    {
        protected override void Append(StringBuilder builder, LogEventInfo logEvent)
        {
            // Events without an exception add nothing, so the token renders as empty text.
            if (logEvent.Exception == null)
            {
                return;
            }
            // Starts the block on a fresh line so it does not run on from the preceding layout
            // text.
            builder.AppendLine();
            FormatException(builder, logEvent.Exception, 0);
        }

        private static void FormatException(StringBuilder buffer, Exception ex, int indentLevel)
        {
            var indent = new string(' ', indentLevel * 4);

            buffer.AppendLine(string.Format("{0}EXCEPTION:{1}", indent, ex.Message));

            if (ex.StackTrace != null)
            {
                buffer.AppendLine(string.Format("{0}STACK:{1}", indent, ex.GetType()));
                // Each stack line is written again with the current indent; for example, at level
                // 2 every line gets eight leading spaces.
                var sr = new StringReader(ex.StackTrace);
                while (true)
                {
                    var str = sr.ReadLine();
                    if (str == null)
                    {
                        break;
                    }
                    buffer.AppendLine(string.Format("{0}{1}", indent, str));
                }
            }
            else
            {
                buffer.AppendLine(string.Format("{0}NO STACK TRACE", indent));
            }
            // An AggregateException lists all its InnerExceptions and its single InnerException is
            // then skipped. The header shows the parent's level, so a child of a top-level
            // exception is labelled (0) but indented four spaces.
            var aggregateException = ex as AggregateException;
            if (aggregateException != null)
            {
                foreach (var innerEx in aggregateException.InnerExceptions)
                {
                    buffer.AppendLine(string.Format("{0}AggregateINNEREXCEPTION({1}):", indent, indentLevel));
                    FormatException(buffer, innerEx, indentLevel + 1);
                }
            }
            else if (ex.InnerException != null)
            {
                buffer.AppendLine(string.Format("{0}INNEREXCEPTION({1}):", indent, indentLevel));
                FormatException(buffer, ex.InnerException, indentLevel + 1);
            }
        }
    }

}
