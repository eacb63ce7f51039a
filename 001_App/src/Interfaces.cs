using System;
using System.Collections.Generic;

namespace App
{
  internal interface IItemSequence : IEnumerable<IItem>
  {
    int Width();
    void Width(int value);
    int Height();
    void Height(int value);
    IItem Next();
    void Next(IItem value);
    EntryRecord Style();
    void Style(EntryRecord value);
    bool IsVisible();
    void IsVisible(bool value);
  }
  internal interface IItem
  {
    Selection.EntryKind Category();
    void Category(Selection.EntryKind value);
    RecordTree Header();
    RecordTree Source();
    int Priority();
    void Priority(int value);
    char[] Code();
    void Code(char[] value);
    TimeSpan Duration();
    void Duration(TimeSpan value);
  }
  public interface ILayout
  {
    RecordTree Header();
    Pipeline Footer();
    void Footer(Pipeline value);
    IList<NamedNode> Rows();
    void Resize(int value);
  }
  public interface IChunkBuffer
  {
    int Capacity();
    int Position();
    bool IsEmpty();
    IList<char[]> GetChunks();
    void Flush();
  }
  internal interface ITextBlock
  {
    string Title();
    int Size();
    void Size(int value);
    IList<IndentedNode> Items();
  }
  public delegate void LogHandler(string value);
  internal interface IRenderer
  {
    void Render(MainForm.UiFlags value);
  }
  public interface INode
  {
    string Label();
    void Label(string value);
    INode Parent { get; set; }
    IList<INode> Children();
    void Children(IList<INode> value);
    INode GetChildAt(int index);
    void SetChildAt(int index, INode value);
    int Depth { get; }
  }
  public interface IToken
  {
    char Marker();
    INode Context();
    string Prefix();
    int Index();
    void Index(int value);
    string Suffix();
    void Suffix(string value);
    int Total();
    IList<IToken> Members();
    void Members(IList<IToken> value);
    IToken Previous();
    IToken Root();
    void Root(IToken value);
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
    Default = 3,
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
    None = 3,
  }
}
