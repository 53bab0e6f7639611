/*
 * Finds the upload client's web session by querying every configured region and either picks the
 * single obvious session or asks the user to choose one. GetSessionId calls each region's server
 * in parallel and returns null when no region reports sessions. If exactly one region holds
 * exactly one identified session, that session is used. Otherwise it raises MultipleSessionsFound,
 * shows a modal selection dialog over all sessions, and queries the chosen session again filtered
 * by its subscription and user. The result is wrapped in SessionInfo.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NLog;
using CyteTro.WebAccess.Web;
using CyteTro.WebAccess.Web.UploadClient;
using MivoRio.UploadService.Client;
using MivoRio.UploadService.Lib;
using MivoRio.UploadService.UI;


namespace MivoRio.UploadService.UI
{
	class SessionSelector
	{
		public class SessionInfo
		{
			public SessionInfo(string sessionId, string regionCode, UploadClientGetSessionResponse_SessionDetails session)
			{
				this.RegionCode = regionCode;
				this.SessionId = sessionId;
				// Joins region, subscription and user with hyphens, e.g. region "EU", subscription
				// 7, user 42 gives "EU-7-42".
				this.AbsoluteUserIdentification = $"{regionCode}-{session.SubscriptionId}-{session.UserId}";
				this.SubscriptionDisplayText = session.SubscriptionName + ", " + Res.GetRoleDisplayText(session.Role);
				this.Language = session.Language;
			}

			public string RegionCode { get; private set; }
			public string SessionId { get; private set; }
			public string AbsoluteUserIdentification { get; private set; }
			public string SubscriptionDisplayText { get; private set; }
			/// <summary>
			/// Unlike the other properties, this one can be reassigned by callers after
			/// construction.
			/// </summary>
			public string Language { get; set; }
		}

		IViewModelWindowService _DialogParent;
		static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

		public SessionSelector(IViewModelWindowService dialogParent)
		{
			logger.Enter(".ctor");
			_DialogParent = dialogParent;
		}

		public event Action MultipleSessionsFound;

		/// <summary>
		/// Returns null whenever no usable session results, including a cancelled dialog. The token
		/// is only handed to the selection view model.
		/// </summary>
		public async Task<SessionInfo> GetSessionId(CancellationToken? cancellationToken = null)
		{
			logger.Enter();

			// Connection codes are grouped by region so each region's server gets one GetSession
			// call for all its codes. Task.WhenAll runs these calls concurrently, and any failing
			// call makes this await throw.
			var sessionResults = await Task.WhenAll(
					Configuration.Application.ConnectionCodes
						.GroupBy(cc => cc.ConnectionCode.GetRegionCode())
						.Select(region => new
						{
							RegionCode = region.Key,
							ConnectionCodes = region.Select(x => x.ConnectionCode).ToArray(),
						})
						.Select(async region =>
						{
							// A null response leaves both SessionId and Sessions null for that
							// region.
							var sessions = await (await WebAccessClient.GetByRegionCode(region.RegionCode)).GetSession(region.ConnectionCodes, null, null);
							return new
							{
								SessionId = sessions?.SessionId,
								RegionCode = region.RegionCode,
								Sessions = sessions?.Sessions,
							};
						})
				);

			#region Eingelogt in genau einer Session

			// Also true when no connection codes are configured, since All over an empty sequence
			// is true.
			if (sessionResults.All(x => x.Sessions == null))
			{
				logger.Info("no active session found");
				return null;
			}

			// Only when exactly one region reports exactly one session with a session id is it used
			// without asking; two such regions go to the selection dialog.
			var singleSessionRegions = sessionResults.Where(x => !string.IsNullOrEmpty(x.SessionId) && x.Sessions.Length == 1).ToArray();
			var regionSingleSession = singleSessionRegions.Length == 1 ? singleSessionRegions[0] : null;
			if (regionSingleSession != null)
			{
				logger.Info("single active session found");

				// genau eine Session -> diese benutzen
				var sessionInfo = regionSingleSession.Sessions.Single();
				return new SessionInfo(regionSingleSession.SessionId, regionSingleSession.RegionCode, sessionInfo);
			}

			#endregion
			#region Eingeloggt in mehreren Sessions -> User fragen, welche Session zur Verwendung soll

			logger.Info("multiple active sessions found");
			// Raised before the dialog is built, so subscribers are notified before the user is
			// prompted.
			MultipleSessionsFound?.Invoke();

			// Sessions from all regions are merged into one list, skipping regions that returned
			// none.
			var selectionVM = new SessionSelectionViewModel(
				sessionResults.Where(x => x.Sessions != null).SelectMany(x => x.Sessions),
				cancellationToken
			);

			var sessionSelection = new SessionSelectionWindow()
			{
				DataContext = selectionVM,
			};
			// Without a parent window the dialog centres on screen and gets its own taskbar entry
			// so it can still be found.
			if (_DialogParent == null)
			{
				sessionSelection.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
				sessionSelection.ShowInTaskbar = true;
			}
			// A false or null dialog result both count as cancellation.
			if (!(DialogService.ShowChildDialog(_DialogParent, sessionSelection) == true))
			{
				logger.Info("user canceled session selection");
				return null;
			}

			#endregion mehrere Sessions

			#region UserId und ConnectionCode aus dem LogOn entnehmen, get session info.
			//RegioId setzen, sonst funktioniert es nicht

			var filteredSessions = await (await WebAccessClient.GetByConnectionCode(selectionVM.SelectedSession.ConnectionCode)).GetSession(
															new[] { selectionVM.SelectedSession.ConnectionCode },
															selectionVM.SelectedSession.SubscriptionId,
															selectionVM.SelectedSession.UserId);

			// Treats an empty session list the same as a missing one, because All is true on an
			// empty array.
			if (filteredSessions?.Sessions == null || filteredSessions.Sessions.All(x => x == null))
			{
				logger.Info("no active session found after filtering");
				return null;
			}

			// Applies the same rule as the automatic path: a session id and exactly one session.
			if (!string.IsNullOrEmpty(filteredSessions.SessionId) && filteredSessions.Sessions.Length == 1)
			{
				logger.Info("single active session found after filtering");
				return new SessionInfo(filteredSessions.SessionId, selectionVM.SelectedSession.ConnectionCode.GetRegionCode(), filteredSessions.Sessions.Single());
			}

			// Reached when the filtered query still returns several sessions or lacks a session
			// id.
			logger.Error("filtered session query returned multiple sessions");
			return null;

			#endregion UserId und ConnectionCode aus dem LogOn entnehmen
		}
	}
}
