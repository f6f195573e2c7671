/*
 * xUnit tests that run SF_Override_V1_00 one scan at a time and check DiagCode and outputs through
 * activation, muting, override start and stop, override timeout with reset, and parameter
 * checking.
 */
using System.Threading;
using Xunit;

public class SF_OverrideTests
{
	const ushort Wait = 0x8002, MutingActive = 0x8100, MutingError = 0x8012, OverridePossible = 0x8022;
	const ushort OverrideActive = 0x8000, SafetyDemand = 0x8832, ErrorOverrideTime = 0xC410, ErrorReset = 0xC011, ErrorParameter = 0xC000;
	
	/// <summary>
	/// xUnit builds a new test class instance per test, so each test starts from a fresh block.
	/// </summary>
	readonly SF_Override_V1_00 block = new SF_Override_V1_00();
	
	public SF_OverrideTests()
	{
		// Constants are assigned before the block is cold-started and run.
		__FieldAttribute.__init(typeof(SF_Override_V1_00));
		block.__coldstart();
		// A 5000 ms limit keeps the override timeout from firing in tests that do not set their
		// own.
		block.MaxOverrideTime = 5000;
	}
	
	ushort Cycle()
	{
		block.__SF_Override_V1_00();
		return block.DiagCode;
	}
	
	/// <summary>
	/// Drives the block into an active override, asserting Wait, then OverridePossible once the
	/// muting error and switch are set, then OverrideActive on the start input.
	/// </summary>
	void StartOverride()
	{
		block.Activate = true;
		Assert.Equal(Wait, Cycle());
		block.MutingError = true;
		block.MutingSwitch11 = true;
		Assert.Equal(OverridePossible, Cycle());
		block.S_StartStopOverride = true;
		Assert.Equal(OverrideActive, Cycle());
	}
	
	[Fact]
	public void ActivationAndColdStart()
	{
		Assert.Equal(0, Cycle());
		Assert.False(block.Ready);
		block.Activate = true;
		Assert.Equal(Wait, Cycle());
		Assert.True(block.Ready);
		block.Activate = false;
		Assert.Equal(0, Cycle());
		Assert.False(block.Ready);
		StartOverride();
		// A cold start clears DiagCode and every output immediately, without running a scan.
		block.__coldstart();
		Assert.Equal(0, block.DiagCode);
		Assert.False(block.Ready | block.S_AOPD_OUT | block.OverridePossible | block.OverrideActive | block.SafetyDemand | block.ResetRequest | block.Error);
	}
	
	[Fact]
	public void Muting()
	{
		block.Activate = true;
		Cycle();
		// While muting, the muting input is passed straight through to S_AOPD_OUT.
		block.S_Muting_AOPD_OUT = true;
		Assert.Equal(MutingActive, Cycle());
		Assert.True(block.S_AOPD_OUT);
		block.S_Muting_AOPD_OUT = false;
		Assert.Equal(Wait, Cycle());
		Assert.False(block.S_AOPD_OUT);
	}
	
	[Fact]
	public void MutingErrorWithAopdFreeAndNoSwitch()
	{
		block.Activate = true;
		Cycle();
		block.MutingError = true;
		// With the guard free and no muting switch set, a muting error reports MutingError instead
		// of OverridePossible.
		block.S_AOPD_In = true;
		Assert.Equal(MutingError, Cycle());
		Assert.False(block.S_AOPD_OUT);
		block.MutingError = false;
		Assert.Equal(Wait, Cycle());
	}
	
	[Fact]
	public void OverrideStartsOnEdgeAndStopsToSafetyDemand()
	{
		block.Activate = true;
		Cycle();
		// Holding the start input before override becomes possible does not start it; a
		// false-then-true change is needed.
		block.S_StartStopOverride = true;
		Cycle();
		block.MutingError = true;
		Assert.Equal(OverridePossible, Cycle());
		Assert.Equal(OverridePossible, Cycle());
		block.S_StartStopOverride = false;
		Cycle();
		block.S_StartStopOverride = true;
		Assert.Equal(OverrideActive, Cycle());
		Assert.True(block.S_AOPD_OUT & block.OverrideActive);
		// Releasing the start input during override gives SafetyDemand and turns the output off.
		block.S_StartStopOverride = false;
		Assert.Equal(SafetyDemand, Cycle());
		Assert.False(block.S_AOPD_OUT);
		block.S_StartStopOverride = true;
		Assert.Equal(OverrideActive, Cycle());
	}
	
	[Fact]
	public void MaxOverrideTimeNeedsResetEdge()
	{
		block.MaxOverrideTime = 50;
		// Reset is already true before the timeout, so it is not counted as an edge.
		block.Reset = true;
		StartOverride();
		Assert.Equal(OverrideActive, Cycle());
		// Sleeping 300 ms leaves a wide margin over the 50 ms limit.
		Thread.Sleep(300);
		Assert.Equal(ErrorOverrideTime, Cycle());
		Assert.True(block.ResetRequest & block.Error);
		Assert.Equal(ErrorReset, Cycle());
		Assert.True(block.Error);
		// Only a false-then-true change of Reset clears the error back to Wait.
		block.Reset = false;
		Assert.Equal(ErrorOverrideTime, Cycle());
		block.Reset = true;
		Assert.Equal(Wait, Cycle());
		block.S_StartStopOverride = false;
		Assert.Equal(OverridePossible, Cycle());
		block.S_StartStopOverride = true;
		// The scan right after the new press is left unchecked; the following scan must report
		// OverrideActive.
		Cycle();
		Assert.Equal(OverrideActive, Cycle());
	}
	
	[Fact]
	public void MaxOverrideTimeAboveTenMinutesIsParameterError()
	{
		// 600001 ms is one above ten minutes; the error is reported on the second scan and stays.
		block.MaxOverrideTime = 600001;
		block.Activate = true;
		Cycle();
		Assert.Equal(ErrorParameter, Cycle());
		Assert.True(block.Error);
		Assert.Equal(ErrorParameter, Cycle());
	}
}
