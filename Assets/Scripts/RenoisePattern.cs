using System.Collections.Generic;

/// <summary>
/// Data class to save the notes in a pattern (i.e. first Pattern)
/// </summary>
public class RenoisePattern
{
  /// <summary>
  /// Keyed by the line index from the XML, so rows with no note have no entry.
  /// </summary>
  public Dictionary<int, Line> notesInPattern;

  public int numberOfLines;
}


/// <summary>
/// Each line is the set of notes that happen at the same time
/// </summary>
public class Line
{
  public List<string> notes;

  public int signatureNumerator = 4;
}
