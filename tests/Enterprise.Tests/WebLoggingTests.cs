using System.IO;
using Enterprise.ServiceCommon.Logging;
using Web.Logging;
using Xunit;

namespace Enterprise.Tests
{
	public class WebLoggingTests
	{
		[Fact]
		public void LoggerWritesThroughEnterpriseTrace()
		{
			EnterpriseTrace.LogFile = Path.GetTempFileName();
			using (var logger = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()))
			{
				logger.Error("broken thing");
			}
			Assert.Contains("broken thing", File.ReadAllText(EnterpriseTrace.LogFile));
		}
	}
}
