/*
 * The twelve pitch classes from C up by semitones to B, sharps only.
 */
using UnityEngine;

public enum key {
    c,
    cSharp,
    d,
    dSharp,
    e,
    f,
    fSharp,
    g,
    gSharp,
    a,
    aSharp,
    b
}
