// Stand-in for the safety PLC runtime that hosts SF_Override_V1_00: it sets the constants, cold-starts the block,
// then runs one cycle for each line of standard input ("Name=Value" inputs) and prints the outputs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

public static class PlcRuntime
{
	static FieldInfo[] Fields(FieldType fieldType)
	{
		return typeof(SF_Override_V1_00).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(field => field.GetCustomAttribute<__FieldAttribute>()?.FieldType == fieldType).ToArray();
	}
	
	public static void Main()
	{
		__FieldAttribute.__init(typeof(SF_Override_V1_00));
		SF_Override_V1_00 block = new SF_Override_V1_00();
		block.__coldstart();
		Dictionary<string, FieldInfo> inputs = Fields(FieldType.Input).ToDictionary(field => field.Name);
		FieldInfo[] outputs = Fields(FieldType.Output);
		string line;
		while ((line = Console.ReadLine()) != null) {
			foreach (string pair in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
				string[] nameValue = pair.Split('=');
				object value = bool.TryParse(nameValue[1], out bool flag) ? flag : int.Parse(nameValue[1]);
				FieldInfo input = inputs[nameValue[0]];
				input.SetValue(block, Convert.ChangeType(value, input.FieldType));
			}
			block.__SF_Override_V1_00();
			Console.WriteLine(string.Join(" ", outputs.Select(field => field.Name + "=" + field.GetValue(block).ToString().ToUpperInvariant())));
		}
	}
}
