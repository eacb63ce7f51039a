using System;
using System.Collections.Generic;

namespace App
{
  internal interface IItemSequence : IEnumerable<IItem>
  {
    int Width { get; set; }
    int Height { get; set; }
    IItem Next { get; set; }
    EntryRecord Style { get; set; }
    bool IsVisible { get; set; }
  }
  internal interface IItem
  {
    Selection.EntryKind Category { get; set; }
    RecordTree Header { get; }
    RecordTree Source { get; }
    int Priority { get; set; }
    char[] Code { get; set; }
    TimeSpan Duration { get; set; }
  }
  public interface ILayout
  {
    RecordTree Header { get; }
    Pipeline Footer { get; set; }
    IList<NamedNode> Rows { get; }
    void Resize(int value);
  }
  public interface IChunkBuffer
  {
    int Capacity { get; }
    int Position { get; }
    bool IsEmpty { get; }
    IList<char[]> GetChunks();
    void Flush();
  }
  internal interface ITextBlock
  {
    string Title { get; }
    int Size { get; set; }
    IList<IndentedNode> Items { get; }
  }
  public delegate void LogHandler(string value);
  internal interface IRenderer
  {
    void Render(MainForm.UiFlags value);
  }
  public interface INode
  {
    string Label { get; set; }
    INode Parent { get; set; }
    IList<INode> Children { get; set; }
    INode this[int index] { get; set; }
    int Depth { get; }
  }
  public interface IToken
  {
    char Marker { get; }
    INode Context { get; }
    string Prefix { get; }
    int Index { get; set; }
    string Suffix { get; set; }
    int Total { get; }
    IList<IToken> Members { get; set; }
    IToken Previous { get; }
    IToken Root { get; set; }
  }
  /// <summary>
  /// No member has the value 0, so default(SizeUnit), such as an unset field, holds a value that
  /// matches no name here; set it before use.
  /// </summary>
  public enum SizeUnit
  {
    Pixels = 1,
    Percent = 2,
  }
  /// <summary>
  /// Hidden is 0, so a field of this type that is never assigned reads as Hidden.
  /// </summary>
  public enum Visibility
  {
    Hidden = 0,
    Shown = 1,
    Collapsed = 2,
  }
  public enum Polarity
  {
    Negative = 0,
    Neutral = 1,
    Positive = 2,
  }
  public enum Theme
  {
    Light = 0,
    Dark = 1,
    System = 2,
  }
  /// <summary>
  /// Like SizeUnit, this starts at 1, so an unset Alignment is 0 and equals none of these names.
  /// </summary>
  public enum Alignment
  {
    Left = 1,
    Center = 2,
    Middle = 3,
    Right = 4,
  }
  /// <summary>
  /// Values rise with urgency, so priorities can be compared or sorted by their numeric value.
  /// </summary>
  public enum Priority
  {
    Low = 0,
    Medium = 1,
    High = 2,
    Critical = 3,
  }
  public enum Status
  {
    Pending = 0,
    Active = 1,
    Paused = 2,
    Closed = 3,
  }
  public enum Direction
  {
    Forward = 0,
    Backward = 1,
    /// <summary>
    /// Neutral comes after Backward, so numeric order here does not place it between the two
    /// directions.
    /// </summary>
    Neutral = 2,
  }
}
