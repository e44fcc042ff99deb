/*
 * Plain data for external-source settings, with no behaviour. ExternalSource names a selected type
 * and lists SourceType entries. Each entry has two option Hashtables and two interface-typed value
 * slots, which the limit classes and CurrentSense fill; those classes expose fixed Label text and
 * a string Value. ExternSource is a separate flat record of strings.
 */
using System.Collections;
using System.Collections.Generic;

namespace Model.ExternalSource;

/// <summary>
/// No code here ties SelectedSourceTypeName to an entry in SourceList, and SourceList stays null
/// until assigned.
/// </summary>
public class ExternalSource
{
  public string SelectedSourceTypeName { get; set; }
  public List<SourceType> SourceList { get; set; }
}

public class SourceType
{
  /// <summary>
  /// Starts both Hashtables empty so lookups work right after construction; the setters can still
  /// replace them with null.
  /// </summary>
  public SourceType()
  {
    SourceTypeLimitOptionSelected = new Hashtable();
    SenseOptionSelected = new Hashtable();
  }
  public string SourceTypeName { get; set; }
  public Hashtable SourceTypeLimitOptionSelected { get; set; }
  public IExternalSourceLimitOptionValue LimitOptionValue { get; set; }
  public Hashtable SenseOptionSelected { get; set; }
  public ISenseOptionValue SenseOptionValue { get; set; }
}

public class ManualSourceOrLineSupply : IExternalSourceLimitOptionValue, IFieldValueUnit
{
  public string Label { get { return "Trim Tolerance"; } }
  public string Value { get; set; }
  public string Note { get { return "%"; } }
}

public class AmplifierOrAnalogueControl : IExternalSourceLimitOptionValue, IFieldValueUnit
{
  public string Label { get { return "Voltage Gain"; } }
  public string Value { get; set; }
  public string Note { get { return "Output Volts / Conrtol Volts"; } }
}

public class ATOutputTransformer : IExternalSourceLimitOptionValue, IFieldValueUnit
{
  public string Label { get { return "Voltage or Turns Ratio"; } }
  public string Value { get; set; }
  public string Note { get { return "AT output : Interface AC input"; } }
}

/// <summary>
/// Unlike the limit classes, Note has a setter here, so the note can change while Label stays
/// fixed.
/// </summary>
public class CurrentSense : ISenseOptionValue, IFieldValueUnit
{
  public string Label { get { return "Current Sensing (Current Transformer ratio)"; } }
  public string Value { get; set; }
  public string Note { get; set; }
}

public class ExternSource
{
  /// <summary>
  /// Only Text gets a default; every other string stays null until set.
  /// </summary>
  public ExternSource()
  {
    Text = "[External Source]";
  }
  public string Text { get; set; }
  public string SourceType { get; set; }
  public string Type { get; set; }
  public string AmplifierVoltageGain { get; set; }
  public string TransformerPrimary { get; set; }
  public string TransformerSecondary { get; set; }
  public string ManualTrimTolerance { get; set; }
  public string CurrentTransformer { get; set; }
  public string CurrentTransformerTurnsRatio { get; set; }
  public string AmplifierDCCoupled { get; set; }
  public string VoltageGain { get; set; }
}
