/*
 * Checks how SearchDictation derives StateGroup from State: Saved gives the pending group, Queued
 * the suspended group, PendingApproval 30 and Completed 0.
 */
using CyteTro.Service.Logic.DataAccess;
using CyteTro.Service.Web.Common.Types;
using Xunit;

namespace Enterprise.Tests
{
	public class ServiceLogicTests
	{
		[Fact]
		public void StateGroupFollowsTheDictationState()
		{
			Assert.Equal(DictationStates.StateGroupPending, new SearchDictation(null) { State = DictationState.Saved }.StateGroup);
			Assert.Equal(DictationStates.StateGroupSuspended, new SearchDictation(null) { State = DictationState.Queued }.StateGroup);
			Assert.Equal(30, new SearchDictation(null) { State = DictationState.PendingApproval }.StateGroup);
			Assert.Equal(0, new SearchDictation(null) { State = DictationState.Completed }.StateGroup);
		}
	}
}
