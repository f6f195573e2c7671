/*
 * Attribute that tags fields with a kind and an int value. __init scans a type's public static
 * fields and assigns the stored value to those tagged Constant, converted to the field's own type.
 */
using System;
using System.Reflection;

[AttributeUsage(AttributeTargets.Field)]
public class __FieldAttribute : Attribute
{
	public FieldType FieldType;
	public int Value;
	
	/// <summary>
	/// Only the first two arguments are stored; the last three are accepted and discarded.
	/// </summary>
	public __FieldAttribute(FieldType fieldType, int value, int unused1, int unused2, bool unused3)
	{
		FieldType = fieldType;
		Value = value;
	}
	
	public static void __init(Type type)
	{
		// Instance fields are not scanned, so a Constant tag on an instance field is never applied
		// here.
		foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static)) {
			__FieldAttribute attribute = field.GetCustomAttribute<__FieldAttribute>();
			if (attribute != null && attribute.FieldType == FieldType.Constant) {
				// Convert.ChangeType throws OverflowException when the int does not fit the field
				// type, such as a negative value for a ushort field.
				field.SetValue(null, Convert.ChangeType(attribute.Value, field.FieldType));
			}
		}
	}
}
