/// <summary>
/// Rising-edge detector: each call makes Q true only when CLK is true now but was false on the
/// previous call, with M holding that previous CLK.
/// </summary>
public struct R_TRIG
{
	[__FieldAttribute(FieldType.Input, 0, 0, 0, false)]
	public bool CLK;
	[__FieldAttribute(FieldType.Output, 0, 0, 0, false)]
	public bool Q;
	[__FieldAttribute(FieldType.Var, 0, 0, 0, false)]
	public bool M;
	
	public void __coldstart()
	{
		CLK = false;
		Q = false;
		M = false;
	}
	
	public void __R_TRIG()
	{
		Q = CLK & !M;
		M = CLK;
	}
}
