using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using UnityEngine;

/// <summary>
/// Parses the song once into patterns and per-numerator line durations, then replays them on a
/// coroutine and raises an event for each note.
/// </summary>
public class XMLParser : MonoBehaviour
{
  private const string NOTE_NODE = "Note";

  private const string LINE_NODE = "Line";

  private const string LINES_NODE = "Lines";

  private const string INDEX_ATTRIBUTE = "index";

  private const string PATTERN_ELEMENT = "//Pattern";

  private const string PATTERNS_ELEMENT = "//Patterns";

  private const string VALUE_NODE = "Value";

  private const string NUMBER_NODE = "Number";

  private const string ZL = "ZL";
  private const int DEFAULT_SIGNATURE_NUMERATOR = 4;
  // Text asset that holds the XML exported from the song.
  public TextAsset audioFileXml;

  public delegate void RenoiseNotePlaying(string note);

  public event RenoiseNotePlaying OnRenoiseNotePlaying;

  private const string NOTE_COLUMN_NODE = "NoteColumn";

  private const string NOTE_COLUMNS_NODE = "NoteColumns";

  private const string EFFECT_COLUMN_NODE = "EffectColumn";

  private const string EFFECT_COLUMNS_NODE = "EffectColumns";

  private const string NUMBER_OF_LINES_NODE = "NumberOfLines";

  private const string LINES_PER_BEAT_ATTRIBUTE = "LinesPerBeat";
  private const string TICKS_PER_LINE_ATTRIBUTE = "TicksPerLine";

  private const string BEATS_PER_MINUTE_ATTRIBUTE = "BeatsPerMin";

  private const string GLOBAL_SONGDATA_ELEMENT = "//GlobalSongData";

  private const string SIGNATURE_DENOMINATOR_ATTRIBUTE = "SignatureDenominator";

  /// <summary>
  /// Maps each signature numerator seen in the song to the seconds one line lasts; values stay 0
  /// until CalculateTempos runs.
  /// </summary>
  private readonly Dictionary<int, float> _timePerBeats = new Dictionary<int, float>();

  private readonly List<RenoisePattern> _renoisePatternsList = new List<RenoisePattern>();

  private int _linesPerBeat;

  private float _beatsPerMinute;

  private float _signatureDenominator;

  private DateTime _startPlayingTime;

  public void LoadData()
  {
    XmlDocument xmlDocument = new XmlDocument();

    // Loads the XML exported from the Renoise application.
    xmlDocument.LoadXml(audioFileXml.text);
    if (xmlDocument.DocumentElement == null)
    {
      Debug.LogError("XML document is null.  Make sure the referenced file is of the correct XML type");
      return;
    }

    // Get the general data of the song.
    XmlNode globalSongData = xmlDocument.DocumentElement.SelectSingleNode(GLOBAL_SONGDATA_ELEMENT);
    if (globalSongData == null)
    {
      Debug.LogError("Cannot find song data. Make sure the XML is a renoise output XML file.");
      return;
    }

    if (globalSongData.Attributes == null)
    {
      Debug.LogError("Cannot find song data Attributes");
      return;
    }

    // Get the Bpm attribute.
    XmlElement bpm = globalSongData[BEATS_PER_MINUTE_ATTRIBUTE];
    if (bpm != null)
    {
      _beatsPerMinute = float.Parse(bpm.InnerText, System.Globalization.CultureInfo.InvariantCulture);
      Debug.Log(string.Format("BPM: {0}", _beatsPerMinute));
    }

    // Get the SignatureDenominator attribute.
    XmlElement signatureDenominator = globalSongData[SIGNATURE_DENOMINATOR_ATTRIBUTE];
    if (signatureDenominator != null)
    {
      _signatureDenominator = float.Parse(signatureDenominator.InnerText, System.Globalization.CultureInfo.InvariantCulture);
      Debug.Log(string.Format("Signature Denominator: {0}", _signatureDenominator));
    }

    // Get the LinesPerBeat attribute.
    XmlElement linesPerBeat = globalSongData[LINES_PER_BEAT_ATTRIBUTE];
    if (linesPerBeat != null)
    {
      _linesPerBeat = int.Parse(linesPerBeat.InnerText);
      Debug.Log(string.Format("LinesPerBeat: {0}", _linesPerBeat));
    }

    // Get the TicksPerLine attribute.
    XmlElement ticksPerLine = globalSongData[TICKS_PER_LINE_ATTRIBUTE];
    if (ticksPerLine != null)
    {
      int ticksPerLineValue = int.Parse(ticksPerLine.InnerText);
      Debug.Log(string.Format("TicksPerLine: {0}", ticksPerLineValue));
    }

    // List of the patterns are under 'Patterns' element (list of pattern is the flattened list of all patterns played)
    XmlNode renoisePatterns = xmlDocument.DocumentElement.SelectSingleNode(PATTERNS_ELEMENT);
    if (renoisePatterns == null)
    {
      Debug.LogError("Patterns in XML doc are missing.");
      return;
    }

    // Gets each pattern.
    XmlNodeList loadedPatterns = xmlDocument.SelectNodes(PATTERN_ELEMENT);
    if (loadedPatterns == null)
    {
      Debug.LogError("There are no Pattern elements in this XML doc.");
      return;
    }

    // Iterates patterns.
    foreach (XmlElement loadedPattern in loadedPatterns)
    {
      // Patterns without a NumberOfLines element are skipped entirely and never added to the
      // playback list.
      RenoisePattern newRenoisePattern = new RenoisePattern() { notesInPattern = new Dictionary<int, Line>() };

      // Get the number of lines in a pattern.
      XmlNode numberOfLinesElement = loadedPattern.SelectSingleNode(NUMBER_OF_LINES_NODE);
      if (numberOfLinesElement == null)
      {
        continue;
      }

      newRenoisePattern.numberOfLines = int.Parse(numberOfLinesElement.InnerText);

      // Get the temporary 'Lines' element.
      XmlNodeList availableLines = loadedPattern.GetElementsByTagName(LINES_NODE);
      foreach (XmlElement availableLine in availableLines)
      {
        // Separate Lines with line nodes.
        XmlNodeList lineList = availableLine.SelectNodes(LINE_NODE);
        if (lineList == null)
        {
          continue;
        }

        foreach (XmlNode line in lineList)
        {
          // Line nodes must have "index" attribute.
          if (line.Attributes == null)
          {
            continue;
          }

          // Gets index of the line.
          int noteIndex = int.Parse(line.Attributes[INDEX_ATTRIBUTE].InnerText);

          #region Gets notes
          // NoteColumns: list of noteColumn in one Line.
          XmlNode noteColumns = line.SelectSingleNode(NOTE_COLUMNS_NODE);
          if (noteColumns == null)
          {
            continue;
          }

          // NoteColumn: only the first note column of the line is read.
          XmlNode noteColumn = noteColumns.SelectSingleNode(NOTE_COLUMN_NODE);
          if (noteColumn == null)
          {
            continue;
          }

          // Note: the note played in the note column.
          XmlNode xmlNote = noteColumn.SelectSingleNode(NOTE_NODE);
          if (xmlNote == null)
          {
            continue;
          }

          //Signature numerator defaults to 4 unless a 'ZL' effect sets another value.
          int signatureNumerator = DEFAULT_SIGNATURE_NUMERATOR;

          // The default numerator is always registered, because playback falls back to it for
          // lines with no notes.
          if (!_timePerBeats.ContainsKey(signatureNumerator))
          {
            _timePerBeats.Add(signatureNumerator, 0f);
          }

          //Get the signature numerator value
          XmlNode effectColumns = line.SelectSingleNode(EFFECT_COLUMNS_NODE);

          if (effectColumns != null)
          {
            XmlNode effectColumn = effectColumns.SelectSingleNode(EFFECT_COLUMN_NODE);

            if (effectColumn != null)
            {
              XmlNode number = effectColumn.SelectSingleNode(NUMBER_NODE);

              if (number != null)
              {
                // Value is read from the effect column, as a sibling of Number, matching the
                // layout shown below.
                XmlNode effectNumberValue = effectColumn.SelectSingleNode(VALUE_NODE);

                if (effectNumberValue != null)
                {
                  //<EffectColumn><Number>ZL</Number><Value>08</Value></EffectColumn>
                  //The 'ZL' value is the one that carries the value of the Signature Numerator
                  if (number.InnerText.Equals(ZL))
                  {
                    // Each new numerator gets a placeholder entry so CalculateTempos fills in its
                    // duration; without it playback would throw on the lookup.
                    signatureNumerator = int.Parse(effectNumberValue.InnerText);

                    if (!_timePerBeats.ContainsKey(signatureNumerator))
                    {
                      _timePerBeats.Add(signatureNumerator, 0f);
                    }
                  }
                }
              }
            }
          }
          #endregion

          #region Note Notification
          if (!newRenoisePattern.notesInPattern.ContainsKey(noteIndex))
          {
            // Add the <-note->
            List<string> notes = new List<string>();
            notes.Add(xmlNote.InnerText);
            Line newLine = new Line() { notes = notes };

            newRenoisePattern.notesInPattern.Add(noteIndex, newLine);
          }
          else
          {
            // Add the <-note->
            newRenoisePattern.notesInPattern[noteIndex].notes.Add(xmlNote.InnerText);
          }

          //The time for next Beat is calculated when the song is playing by checking the
          //Signature Numerator of the Line
            if (newRenoisePattern.notesInPattern[noteIndex].signatureNumerator ==
                DEFAULT_SIGNATURE_NUMERATOR)
            {
              newRenoisePattern.notesInPattern[noteIndex].signatureNumerator = signatureNumerator;
            }
          #endregion
        }
      }

      _renoisePatternsList.Add(newRenoisePattern);
    }

    // Must run after every line is parsed, since it only updates numerators already present as
    // keys.
    CalculateTempos();
  }

  /// <summary>
  /// Requires LoadData to have produced at least one pattern; otherwise nothing starts.
  /// </summary>
  public void Play(bool loop)
  {
    //Stop any playback that is running before starting again.
    Stop();

    if (_renoisePatternsList.Count == 0)
    {
      Debug.LogError("Data is not loaded yet.  Load data first");
      return;
    }

    _startPlayingTime = DateTime.Now;
    // Started by name so Stop can end it with StopCoroutine by the same string.
    StartCoroutine("PlayRenoisePatterns", loop);
    Debug.Log(string.Format("Started playing at {0}. Loop is {1}", _startPlayingTime, loop));
  }

  public void Stop()
  {
    StopCoroutine("PlayRenoisePatterns");
    Debug.Log(string.Format("Stopped after {0}", (DateTime.Now - _startPlayingTime)));
  }

  private IEnumerator PlayRenoisePatterns(bool loop)
  {
    // Both are seconds since the coroutine began; t only moves forward in whole frames, so a line
    // fires on the first frame at or past its due time.
    float timeForNextEvent = 0f;
    float t = 0f;

    // Patterns are the parts of the Song, played in the order they were listed.
    foreach (RenoisePattern renoisePattern in _renoisePatternsList)
    {
      // Lines are the 'Beats' of the pattern.  Each line waits for the time of the previous one
      // before its notes are played.
      for (int i = 0; i < renoisePattern.numberOfLines; i++)
      {
        // Line 0 of the first pattern plays at once because both values start at 0.
        while (t < timeForNextEvent)
        {
          t += Time.deltaTime;
          yield return null;
        }

        if (renoisePattern.notesInPattern.ContainsKey(i))
        {
          //Get the signature number time depending on the current signatureNumerator
          int signatureNumerator = renoisePattern.notesInPattern[i].signatureNumerator;
          float timeForNextNote = _timePerBeats[signatureNumerator];

          // The duration of the line just played sets when the next line starts.
          timeForNextEvent += timeForNextNote;

          PlayNotes(renoisePattern.notesInPattern[i].notes);
        }
        else
        {
          //No notes played on this line
          timeForNextEvent += _timePerBeats[DEFAULT_SIGNATURE_NUMERATOR];
        }
      }
    }

    if (loop == true)
    {
      // The last line is waited out as the others are; the fresh coroutine then plays the first
      // line of the next pass in its first frame.
      while (t < timeForNextEvent)
      {
        t += Time.deltaTime;
        yield return null;
      }
      StartCoroutine("PlayRenoisePatterns", true);
    }

    Debug.Log(string.Format("Finished playing after {0}", (DateTime.Now - _startPlayingTime)));
  }

  private void PlayNotes(IEnumerable<string> notes)
  {
    foreach (string note in notes)
    {
      // Throws if no listener has subscribed to OnRenoiseNotePlaying.
      OnRenoiseNotePlaying.Invoke(note);
    }
  }

  /// <summary>
  /// Line duration is one beat divided by the numerator. At 120 BPM a beat is 0.5 s, so numerator 4
  /// gives 0.125 s per line and numerator 8 gives 0.0625 s.
  /// </summary>
  private void CalculateTempos()
  {
    //Calculate the beat of the song in seconds according to the BPM (Beats Per Minute)
    float beat = 1f / (_beatsPerMinute / 60f);

    // Keys are copied first because writing to a dictionary while enumerating its Keys would
    // throw.
    List<int> keys = _timePerBeats.Keys.ToList();

    foreach (int numerator in keys)
    {
      //Get the time for every note length
      _timePerBeats[numerator] = beat / numerator;
    }
  }
}
