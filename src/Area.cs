/*
 * Enumeration of seven labels, from Top through two corners to None.
 */
using UnityEngine;


public enum Area
{
    Top, Left, Right, Normal, CornerLeft, CornerRight, None
};
