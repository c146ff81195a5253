/*
 * Unity property attribute carrying a System.Type for a bitmask property.
 */
using UnityEngine;

public class BitMaskAttribute : PropertyAttribute
{
    public System.Type propType;
    public BitMaskAttribute(System.Type aType)
    {
        propType = aType;
    }
}
