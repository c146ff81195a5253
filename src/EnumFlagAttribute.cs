/*
 * Marker attribute with no data; deriving from PropertyAttribute lets it tag serialized fields.
 */
using UnityEngine;

public class EnumFlagAttribute : PropertyAttribute {

	public EnumFlagAttribute()
    {
    }
}
