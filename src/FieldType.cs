/// <summary>
/// Marks each block field as an input, output, internal variable or reflection-initialised
/// constant.
/// </summary>
public enum FieldType
{
	Input,
	Output,
	Var,
	Constant
}
