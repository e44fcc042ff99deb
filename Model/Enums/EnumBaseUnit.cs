namespace Model.Enums;

/// <summary>
/// Units are named by their symbols; Auto means no fixed unit is chosen.
/// </summary>
public enum EnumBaseUnit
{
/*Voltage*/ V,
/*Inductance*/ H,
/*Current*/ A,
/*Capacitance*/ F,
/*Power*/ W,
/*Frequency*/ Hz,
/*Magnitude*/ dB,
/*Impedance Resistance*/ Ohm,
/*Time*/ sec,
/*Volt-Seconds*/ Vsec,
/*Angle*/ Degs,
/*None*/ Auto
}
