/*
 * Eleven note lengths; SaveLoad stores their declaration order as codes 0 to 10.
 */
using UnityEngine;

public enum noteLength {
    whole,
    wholeDotted,
    half,
    halfDotted,
    quarter,
    quarterDotted,
    eighth,
    eighthDotted,
    sixteenth,
    sixteenthDotted,
    none
}
