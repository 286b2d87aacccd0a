/*
 * Empty marker attribute placed on inspector fields in the ad managers.
 */
using UnityEngine;

public class ReadOnly : PropertyAttribute {}
