/*
 * Three enums whose members take implicit values from zero: UV mapping mode, feed kind and
 * rotation axis.
 */
using UnityEngine;

namespace LetterboxCamera
{
    public enum UVMappingMode
    {
        STRETCH_MATCH,
        TILING
    }

    public enum Feed
    {
        Meat,
        Fruit
    }

    public enum rotAxis
    {
        xAxis, yAxis, zAxis
    }
}
