/*
 * On-delay timer driven by repeated calls. While IN stays true, Q turns true once PT milliseconds
 * of Environment.TickCount have passed since IN was first seen true. Any call with IN false clears
 * Q and the running flag, so the next true IN starts timing again from zero.
 */
using System;

public struct TON
{
	[__FieldAttribute(FieldType.Input, 0, 0, 0, false)]
	public bool IN;
	[__FieldAttribute(FieldType.Input, 0, 0, 0, false)]
	public int PT;
	[__FieldAttribute(FieldType.Output, 0, 0, 0, false)]
	public bool Q;
	[__FieldAttribute(FieldType.Var, 0, 0, 0, false)]
	public bool Running;
	[__FieldAttribute(FieldType.Var, 0, 0, 0, false)]
	public int StartTime;
	
	public void __coldstart()
	{
		IN = false;
		PT = 0;
		Q = false;
		Running = false;
		StartTime = 0;
	}
	
	public void __TON()
	{
		if (!IN) {
			Running = false;
			Q = false;
		}
		else {
			// StartTime is latched only on the first true call, so later calls measure from that
			// moment. Example: PT=50 and StartTime=1000 give Q false at tick 1049 and true at
			// 1050.
			if (!Running) {
				Running = true;
				StartTime = Environment.TickCount;
			}
			Q = Environment.TickCount - StartTime >= PT;
		}
	}
}
