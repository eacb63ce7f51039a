/*
 * Declares shared contracts and enumerations for the App namespace, with no behaviour of its own.
 * Most interface members come in overload pairs: the parameterless form reads a value and the
 * one-argument form of the same name writes it, in place of C# properties.
 */
using System;
using System.Collections.Generic;

namespace App
{
  /// <summary>
  /// Because it extends IEnumerable&lt;IItem&gt;, a sequence can be walked with foreach as well as
  /// stepped through by position.
  /// </summary>
  internal interface IItemSequence : IEnumerable<IItem>
  {
    int StartIndex();
    /// <summary>
    /// EndIndex has a setter overload but StartIndex has none, so only the end of the range is
    /// writable through this interface.
    /// </summary>
    void EndIndex(int value);
    int EndIndex();
    void MoveTo(int value);
    IItem Current();
    void Record(IItem value);
    EntryRecord Destination();
    void Destination(EntryRecord value);
    bool IsCancelled();
    void IsCancelled(bool value);
  }
  internal interface IItem
  {
    Selection.EntryKind Category();
    void Category(Selection.EntryKind value);
    RecordTree Message();
    RecordTree Reply();
    int Index();
    void Index(int value);
    char[] ReplyText();
    void ReplyText(char[] value);
    TimeSpan Duration();
    void Duration(TimeSpan value);
  }
  public interface ILayout
  {
    RecordTree Message();
    Pipeline Path();
    void Path(Pipeline value);
    IList<NamedNode> Rows();
    void SelectAt(int value);
  }
  public interface IChunkBuffer
  {
    int MessageTotal();
    int Progress();
    bool IsEmpty();
    IList<char[]> GetChunks();
    void Start();
  }
  internal interface ITextBlock
  {
    string Title();
    int Occurrence();
    void Occurrence(int value);
    IList<IndentedNode> Items();
  }
  /// <summary>
  /// Any method taking one string and returning void can be attached.
  /// </summary>
  public delegate void LogHandler(string value);
  internal interface IRenderer
  {
    void Render(MainForm.UiFlags value);
  }
  public interface INode
  {
    string Label();
    void Label(string value);
    /// <summary>
    /// Parent and Depth are real properties, unlike the method pairs around them, and Depth has no
    /// setter.
    /// </summary>
    INode Parent { get; set; }
    IList<INode> Children();
    void Children(IList<INode> value);
    INode GetChildAt(int index);
    void SetChildAt(int index, INode value);
    int Depth { get; }
  }
  public interface IToken
  {
    char Separator();
    INode Node();
    string Text();
    int Offset();
    void Offset(int value);
    string Number();
    void Number(string value);
    int Length();
    IList<IToken> Members();
    void Members(IList<IToken> value);
    IToken FirstMember();
    IToken Parent();
    void Parent(IToken value);
  }
  /// <summary>
  /// SizeUnit starts at 1, so default(SizeUnit) is 0 and matches no named member; Alignment below
  /// does the same.
  /// </summary>
  public enum SizeUnit
  {
    Pixels = 1,
    Percent = 2,
  }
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
  public enum Alignment
  {
    Left = 1,
    Center = 2,
    Middle = 3,
    Right = 4,
  }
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
    /// Neutral (2) and None (3) are distinct values, so comparisons must treat them separately.
    /// </summary>
    Neutral = 2,
    None = 3,
  }
}
