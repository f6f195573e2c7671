/// <summary>
/// Runs a cyclic state machine that lets a muted protective-device signal be overridden by a held
/// start/stop input for a bounded time, where each call to __SF_Override_V1_00 is one scan.
/// __coldstart must run first: it zeroes every field and the three child blocks, leaving
/// InternalState at 0 so the first active scan moves to StateWait. Each active scan copies the safe
/// inputs, clocks the two edge detectors, sets the timer from the state left by the previous scan,
/// and then makes one state transition. All outputs are then derived from the new state alone, and
/// dropping Activate forces the state back to 0.
/// </summary>
public class SF_Override_V1_00
{
	[__FieldAttribute(FieldType.Input, 0, 0, 0, false)]
	public bool Activate;
	[__FieldAttribute(FieldType.Input, 0, 0, 0, false)]
	public bool S_AOPD_In;
	[__FieldAttribute(FieldType.Input, 0, 0, 0, false)]
	public bool S_Muting_AOPD_OUT;
	[__FieldAttribute(FieldType.Input, 0, 0, 0, false)]
	public bool MutingError;
	[__FieldAttribute(FieldType.Input, 0, 0, 0, false)]
	public bool MutingSwitch11;
	[__FieldAttribute(FieldType.Input, 0, 0, 0, false)]
	public bool MutingSwitch12;
	[__FieldAttribute(FieldType.Input, 0, 0, 0, false)]
	public bool MutingSwitch21;
	[__FieldAttribute(FieldType.Input, 0, 0, 0, false)]
	public bool MutingSwitch22;
	[__FieldAttribute(FieldType.Input, 0, 0, 0, false)]
	public int MaxOverrideTime;
	[__FieldAttribute(FieldType.Input, 0, 0, 0, false)]
	public bool S_StartStopOverride;
	[__FieldAttribute(FieldType.Input, 0, 0, 0, false)]
	public bool Reset;
	[__FieldAttribute(FieldType.Output, 0, 0, 0, false)]
	public bool Ready;
	[__FieldAttribute(FieldType.Output, 0, 0, 0, false)]
	public bool S_AOPD_OUT;
	[__FieldAttribute(FieldType.Output, 0, 0, 0, false)]
	public bool OverridePossible;
	[__FieldAttribute(FieldType.Output, 0, 0, 0, false)]
	public bool OverrideActive;
	[__FieldAttribute(FieldType.Output, 0, 0, 0, false)]
	public bool SafetyDemand;
	[__FieldAttribute(FieldType.Output, 0, 0, 0, false)]
	public bool ResetRequest;
	[__FieldAttribute(FieldType.Output, 0, 0, 0, false)]
	public bool Error;
	/// <summary>
	/// Holds the raw InternalState read as unsigned, so negative state codes land in the upper
	/// half, e.g. StateWait -32766 reads as 32770; it is 0 while inactive and for the first scan.
	/// </summary>
	[__FieldAttribute(FieldType.Output, 0, 0, 0, false)]
	public ushort DiagCode;
	
	[__FieldAttribute(FieldType.Var, 0, 0, 0, false)]
	public bool InternalS_Muting_AOPD_OUT;
	[__FieldAttribute(FieldType.Var, 0, 0, 0, false)]
	public bool InternalS_AOPD_In;
	[__FieldAttribute(FieldType.Var, 0, 0, 0, false)]
	public bool InternalS_StartStopOverride;
	[__FieldAttribute(FieldType.Var, 0, 0, 0, false)]
	public bool InternalMutingSwitch;
	[__FieldAttribute(FieldType.Var, 0, 0, 0, false)]
	public bool Q_R_TRIG_Reset;
	public R_TRIG R_TRIG_Reset;
	[__FieldAttribute(FieldType.Var, 0, 0, 0, false)]
	public bool Q_R_TRIG_S_StartStopOverride;
	public R_TRIG R_TRIG_S_StartStopOverride;
	[__FieldAttribute(FieldType.Var, 0, 0, 0, false)]
	public bool Q_TON_MaxOverrideTime;
	public TON TON_MaxOverrideTime;
	[__FieldAttribute(FieldType.Var, 0, 0, 0, false)]
	public bool InternalStartTimer;
	[__FieldAttribute(FieldType.Var, 0, 0, 0, false)]
	public short InternalState;
	[__FieldAttribute(FieldType.Constant, 0, 0, 0, false)]
	public static bool __CONST_BOOL_0;
	[__FieldAttribute(FieldType.Constant, 1, 0, 0, false)]
	public static bool __CONST_BOOL_1;
	/// <summary>
	/// State codes are given in the attribute's second argument; the logic only compares
	/// InternalState against them and copies it to DiagCode.
	/// </summary>
	[__FieldAttribute(FieldType.Constant, -15344, 0, 0, false)]
	public static short StateErrorOverrideTime;
	[__FieldAttribute(FieldType.Constant, -16367, 0, 0, false)]
	public static short StateErrorReset;
	[__FieldAttribute(FieldType.Constant, -16384, 0, 0, false)]
	public static short StateErrorParameter;
	[__FieldAttribute(FieldType.Constant, -30670, 0, 0, false)]
	public static short StateSafetyDemand;
	[__FieldAttribute(FieldType.Constant, -32512, 0, 0, false)]
	public static short StateMutingActive;
	[__FieldAttribute(FieldType.Constant, -32734, 0, 0, false)]
	public static short StateOverridePossible;
	[__FieldAttribute(FieldType.Constant, -32750, 0, 0, false)]
	public static short StateMutingError;
	[__FieldAttribute(FieldType.Constant, -32766, 0, 0, false)]
	public static short StateWait;
	[__FieldAttribute(FieldType.Constant, -32768, 0, 0, false)]
	public static short StateOverrideActive;
	[__FieldAttribute(FieldType.Constant, 0, 0, 0, false)]
	public static short __CONST_INT_0;
	[__FieldAttribute(FieldType.Constant, 0, 0, 0, false)]
	public static bool __CONST_SAFEBOOL_0;
	[__FieldAttribute(FieldType.Constant, 0, 0, 0, false)]
	public static int __CONST_TIME_0;
	[__FieldAttribute(FieldType.Constant, 600000, 0, 0, false)]
	public static int __CONST_TIME_600000;
	[__FieldAttribute(FieldType.Constant, 0, 0, 0, false)]
	public static ushort __CONST_WORD_0;
	
	/// <summary>
	/// Inputs are zeroed too, so until the caller writes them a scan sees Activate false and keeps
	/// the state at 0.
	/// </summary>
	public void __coldstart()
	{
		Activate = __CONST_BOOL_0;
		DiagCode = __CONST_WORD_0;
		Error = __CONST_BOOL_0;
		InternalMutingSwitch = __CONST_BOOL_0;
		InternalS_AOPD_In = __CONST_BOOL_0;
		InternalS_Muting_AOPD_OUT = __CONST_BOOL_0;
		InternalS_StartStopOverride = __CONST_BOOL_0;
		InternalStartTimer = __CONST_BOOL_0;
		InternalState = __CONST_INT_0;
		MaxOverrideTime = __CONST_TIME_0;
		MutingError = __CONST_BOOL_0;
		MutingSwitch11 = __CONST_BOOL_0;
		MutingSwitch12 = __CONST_BOOL_0;
		MutingSwitch21 = __CONST_BOOL_0;
		MutingSwitch22 = __CONST_BOOL_0;
		OverrideActive = __CONST_BOOL_0;
		OverridePossible = __CONST_BOOL_0;
		Q_R_TRIG_Reset = __CONST_BOOL_0;
		Q_R_TRIG_S_StartStopOverride = __CONST_BOOL_0;
		Q_TON_MaxOverrideTime = __CONST_BOOL_0;
		Ready = __CONST_BOOL_0;
		Reset = __CONST_BOOL_0;
		ResetRequest = __CONST_BOOL_0;
		S_AOPD_In = __CONST_SAFEBOOL_0;
		S_AOPD_OUT = __CONST_SAFEBOOL_0;
		S_Muting_AOPD_OUT = __CONST_SAFEBOOL_0;
		S_StartStopOverride = __CONST_SAFEBOOL_0;
		SafetyDemand = __CONST_BOOL_0;
		R_TRIG_Reset.__coldstart();
		R_TRIG_S_StartStopOverride.__coldstart();
		TON_MaxOverrideTime.__coldstart();
	}
	
	public void __SF_Override_V1_00()
	{
		if (Activate) {
			InternalS_Muting_AOPD_OUT = S_Muting_AOPD_OUT;
			InternalS_AOPD_In = S_AOPD_In;
			InternalS_StartStopOverride = S_StartStopOverride;
			// Both edge detectors are clocked on every active scan, even in states that ignore
			// them, so their stored previous input stays current and an edge shows only on the
			// scan its input rises.
			R_TRIG_Reset.CLK = Reset;
			R_TRIG_Reset.__R_TRIG();
			Q_R_TRIG_Reset = R_TRIG_Reset.Q;
			R_TRIG_S_StartStopOverride.CLK = InternalS_StartStopOverride;
			R_TRIG_S_StartStopOverride.__R_TRIG();
			Q_R_TRIG_S_StartStopOverride = R_TRIG_S_StartStopOverride.Q;
			// Any one of the four switches counts; with MutingError and S_AOPD_In this forms the
			// override condition, MutingError and (S_AOPD_In false or any switch), which several
			// states below re-test.
			InternalMutingSwitch = MutingSwitch11 | MutingSwitch12 | (MutingSwitch21 | MutingSwitch22);
			InternalStartTimer = __CONST_BOOL_0;
			// The timer input comes from the previous scan's state. In StateOverridePossible it
			// uses the same test as the move to StateOverrideActive, so timing starts on the very
			// scan the override begins. It stays on through StateOverrideActive and
			// StateSafetyDemand, so moving between them does not restart it and the limit covers
			// their combined time; any other state drops IN.
			if (InternalState == StateOverridePossible)
			{
				if (Q_R_TRIG_S_StartStopOverride & (MutingError & (!InternalS_AOPD_In | InternalMutingSwitch))) {
					InternalStartTimer = __CONST_BOOL_1;
				}
			}
			else if (InternalState == StateSafetyDemand) {
				InternalStartTimer = __CONST_BOOL_1;
			}
			else if (InternalState == StateOverrideActive) {
				InternalStartTimer = __CONST_BOOL_1;
			}
			TON_MaxOverrideTime.IN = InternalStartTimer;
			TON_MaxOverrideTime.PT = MaxOverrideTime;
			TON_MaxOverrideTime.__TON();
			Q_TON_MaxOverrideTime = TON_MaxOverrideTime.Q;
			// State 0 lasts one scan, during which every state output is false.
			if (InternalState == __CONST_INT_0) {
				InternalState = StateWait;
			}
			else if (InternalState == StateWait) {
				// The checks run in order of precedence: a bad time preset beats everything, then
				// a muting error with S_AOPD_In set and no switch, then the override condition,
				// then plain muting via S_Muting_AOPD_OUT.
				if (MaxOverrideTime > __CONST_TIME_600000) {
					InternalState = StateErrorParameter;
				}
				else if (MutingError & (InternalS_AOPD_In & !InternalMutingSwitch)) {
					InternalState = StateMutingError;
				}
				else if (MutingError & (!InternalS_AOPD_In | InternalMutingSwitch)) {
					InternalState = StateOverridePossible;
				}
				else if (InternalS_Muting_AOPD_OUT) {
					InternalState = StateMutingActive;
				}
				else {
					InternalState = StateWait;
				}
			}
			else if (InternalState == StateErrorParameter) {
				// This error is latched; only dropping Activate, which resets the state to 0,
				// leaves it.
				InternalState = StateErrorParameter;
			}
			else if (InternalState == StateMutingError) {
				if (!MutingError) {
					InternalState = StateWait;
				}
				else {
					InternalState = StateMutingError;
				}
			}
			else if (InternalState == StateOverridePossible) {
				// Losing the override condition returns to StateWait; to begin an override, the
				// start/stop input must rise, not merely be high.
				if (!(MutingError & (!InternalS_AOPD_In | InternalMutingSwitch))) {
					InternalState = StateWait;
				}
				else if (Q_R_TRIG_S_StartStopOverride) {
					InternalState = StateOverrideActive;
				}
				else {
					InternalState = StateOverridePossible;
				}
			}
			else if (InternalState == StateMutingActive) {
				if (!InternalS_Muting_AOPD_OUT) {
					InternalState = StateWait;
				}
				else {
					InternalState = StateMutingActive;
				}
			}
			else if (InternalState == StateOverrideActive) {
				// The timeout is tested first, so expiry wins even if the start/stop input is
				// released on the same scan; a release goes to StateSafetyDemand rather than
				// StateWait.
				if (Q_TON_MaxOverrideTime) {
					InternalState = StateErrorOverrideTime;
				}
				else if (!InternalS_StartStopOverride) {
					InternalState = StateSafetyDemand;
				}
				else if (!(MutingError & (!InternalS_AOPD_In | InternalMutingSwitch))) {
					InternalState = StateWait;
				}
				else {
					InternalState = StateOverrideActive;
				}
			}
			else if (InternalState == StateErrorOverrideTime) {
				// A Reset that is still high after its rising scan goes to StateErrorReset, which
				// waits for release and then returns here. Only a fresh rising edge acknowledges
				// the error, so a stuck-high Reset never clears it.
				if (Reset & !Q_R_TRIG_Reset) {
					InternalState = StateErrorReset;
				}
				else if (Q_R_TRIG_Reset) {
					InternalState = StateWait;
				}
				else {
					InternalState = StateErrorOverrideTime;
				}
			}
			else if (InternalState == StateErrorReset) {
				if (!Reset) {
					InternalState = StateErrorOverrideTime;
				}
				else {
					InternalState = StateErrorReset;
				}
			}
			else if (InternalState == StateSafetyDemand) {
				if (Q_TON_MaxOverrideTime) {
					InternalState = StateErrorOverrideTime;
				}
				else if (!(MutingError & (!InternalS_AOPD_In | InternalMutingSwitch))) {
					InternalState = StateWait;
				}
				else if (InternalS_StartStopOverride) {
					InternalState = StateOverrideActive;
				}
				else {
					InternalState = StateSafetyDemand;
				}
			}
		} else {
			// The edge detectors and timer are not clocked while inactive, so they keep their last
			// values.
			InternalState = __CONST_INT_0;
		}
		Ready = Activate;
		// S_AOPD_OUT passes only in plain muting or an active override, not in StateSafetyDemand.
		S_AOPD_OUT = StateMutingActive == InternalState | StateOverrideActive == InternalState;
		OverridePossible = StateOverridePossible == InternalState | StateSafetyDemand == InternalState | StateOverrideActive == InternalState;
		OverrideActive = StateOverrideActive == InternalState;
		SafetyDemand = StateSafetyDemand == InternalState;
		// ResetRequest is set only in StateErrorOverrideTime, the one state where a Reset edge is
		// accepted, and not in StateErrorReset.
		ResetRequest = StateErrorOverrideTime == InternalState;
		Error = StateErrorOverrideTime == InternalState | StateErrorReset == InternalState | StateErrorParameter == InternalState;
		DiagCode = (ushort)InternalState;
	}
}
