/*
 * Writes formatted log lines to a file, the Windows event log, or both, depending on Mode. A call
 * to Log or LogFormatted skips entries whose level compares greater than Level. Otherwise it
 * builds the file path if it has not been built, rotates the file once it passes Threshold,
 * formats the line and writes it. Threshold counts kilobytes when Rotation is Backward and lines
 * when it is Neutral, and Rotation None turns off rotation and trimming. TrimFile cuts a file down
 * in place instead of renaming it.
 */
using System;
using System.Diagnostics;

using System.IO;

namespace App{ 
/// <summary>
/// Directory left empty means the process's current directory. Label and SourceName both default to
/// the app domain's friendly name; the first names the file and the second is the event log source.
/// </summary>
public class Logger{private Visibility mode;private Status datePattern;private Direction rotation;private int threshold;public Alignment Level{get{return level;}set{level = value;}}public
 Visibility Mode{get{return mode;}set{mode = value;}}public Theme StampPlacement{get{return stampPlacement;}set{stampPlacement = value;}}public Priority StampFormat{get{return stampFormat;}set
{stampFormat = value;}}public string Label{get{return label;}set{label = value;}}public string Directory{get{return directory;}set{directory = value;}}public
 string FilePath{get{return filePath;}set{filePath = value;}}public string SourceName{get{return sourceName;}set{sourceName = value;}}public Status DatePattern{get{return datePattern
;}set{datePattern = value;}}public Direction Rotation{get{return rotation;}set{rotation = value;}}public int Threshold{get{return threshold;}set{threshold = value;
}}public void DeleteFile(){if(FilePath != null){File.Delete(FilePath);}}private void WriteToFile(string path,string text){System.Threading.Monitor.Enter(this);
// Writes are serialized on this instance, and so is the rotation before each write, so two threads
// logging through the same Logger cannot interleave their appends or rotate the same files at once.
// Separate Logger instances that point at the same path are not covered by this lock.
try{StreamWriter writer = File.AppendText(path);try{writer.WriteLine(text);}finally{writer.Close();}}finally{System.Threading.Monitor.Exit(this);}}private void WriteToEventLog(string
 message,Alignment entryLevel){EventLogEntryType entryType;switch(entryLevel){case Alignment.Left:entryType = EventLogEntryType.Error;break;case Alignment.Center:entryType = EventLogEntryType.Warning;break;case
 Alignment.Middle:entryType = EventLogEntryType.Information;break;default:
        entryType = EventLogEntryType.Information;break;}EventLog eventLog = new EventLog();eventLog.Source = sourceName;eventLog.WriteEntry(message,entryType);eventLog.Close();}public void
 TrimCurrent(){TrimFile(FilePath);}public void TrimFile(string path){if(rotation == Direction.None){return;}long size = 0;long count = 0;long limit = 0;if(!File.Exists(path)){return;}switch(rotation)
{case Direction.Backward:try{FileInfo info = new FileInfo(path);size = info.Length;}catch(Exception ex){Console.WriteLine(TextResources.StringTable.Text45() + ex.Message);size = 0;}if
(size < threshold * 1024){return;}break;case Direction.Neutral:StreamReader counter = new StreamReader(path);while(counter.ReadLine() != null){count++;}counter.Close();if(count < threshold
)
{return;}break;}File.Delete(path+ TextResources.StringTable.Text46());StreamWriter writer=File.AppendText(path+ TextResources.StringTable.Text46());StreamReader reader=new StreamReader(path);try{switch(rotation){case Direction.Backward:char[] chunk=null
;long chunkSize=1024;long kilobyte=1024;limit=(long)(threshold*kilobyte*0.9);while(reader.Peek()>=0){chunk=new char[chunkSize];int read=reader.Read(chunk,0,chunk.Length);count++;if(count*chunkSize>limit)
{count=0;while(count<chunk.Length){if(chunk[count]==Convert.ToChar(13)&&count+1<chunk.Length&&chunk[count+1]==Convert.ToChar(10)){char[] head=new char[count+2];Array.Copy(chunk,0,head,0,count+2);
// Backward trimming copies the file from its start in 1024-char chunks until the running total
// passes 90% of the threshold. From that last chunk it writes only up to and including the first
// CR LF pair, and nothing if there is none. With Threshold 10 the limit is (long)(10*1024*0.9) =
// 9216, so chunks 1 to 9 are copied whole and chunk 10 is cut. Neutral trimming stops once more
// than 90% of Threshold lines are written, so Threshold 100 keeps 91 lines.
writer.Write(head);break;}count++;}break;}writer.Write(chunk,0,read);}break;case Direction.Neutral:limit=(long)(threshold*0.9);count=0;string line;while((line=reader.ReadLine())!=null){writer.WriteLine(line);
// The original is deleted and the copy moved into its place only after both streams close, so an
// exception while copying leaves the original in place. RotateFile repeats the size or line test,
// then ShiftFile frees each numbered slot recursively before moving into it. With copies 1 and 2
// present, copy 2 becomes 3, copy 1 becomes 2 and the live file becomes 1. At slot maxFiles (100)
// the existing copy is deleted instead.
count++;if(count>limit){break;}}break;}}finally{writer.Close();reader.Close();}File.Delete(path);File.Move(path+ TextResources.StringTable.Text46(),path);}public void RotateFile(string path){if(rotation == Direction.None)
{return;}long size = 0;long count = 0;if(!File.Exists(path)){return;}switch(rotation){case Direction.Backward:try{FileInfo info = new FileInfo(path);size = info.Length;}catch
(Exception ex){Console.WriteLine(TextResources.StringTable.Text45() + ex.Message);size = 0;}if(size < threshold * 1024){return;}break;case Direction.Neutral:StreamReader counter = new StreamReader
(path);while(counter.ReadLine() != null){count++;}counter.Close();if(count < threshold){return;}break;}ShiftFile(1,path);}private void ShiftFile(int index,string path){string target = path + 
TextResources.StringTable.Text47() + index.ToString();string source;if(index != 1){source = path + TextResources.StringTable.Text47() + (index - 1).ToString();}else{source = path;}if(File.Exists(target)){if(index >= maxFiles
)
{File.Delete(target);}else{ShiftFile(index + 1,path);}}File.Move(source,target);}private string GetWeekNumber(){System.Globalization.CultureInfo culture = new System.Globalization.
CultureInfo(TextResources.StringTable.Text48());System.Globalization.Calendar calendar = culture.Calendar;System.Globalization.CalendarWeekRule rule = culture.DateTimeFormat.CalendarWeekRule;
// The calendar and week rule come from the culture named in resources, but the first day of the
// week is fixed at Monday rather than taken from that culture.
DayOfWeek firstDay = System.DayOfWeek.Monday;string week;week = calendar.GetWeekOfYear(System.
DateTime.Now,rule,firstDay).ToString();return week;}public void BuildFilePath(){string stamp=TextResources.StringTable.Text3();string name=label;if(DatePattern!=Status.Pending){System.DateTime now=System.DateTime.Now;
// Any DatePattern other than Pending picks a stamp: a date format for Active and Closed, and for
// Paused a format with the week number appended before formatting. Dark puts the stamp before the
// label, Light after it, and Default drops it. LogFormatted calls this only while FilePath still
// holds its initial value, so the stamp is fixed when the path is first built.
switch(datePattern){case Status.Active:stamp=now.ToString(TextResources.StringTable.Text38());break;case Status.Paused:string week=this.GetWeekNumber();stamp=now.ToString(TextResources.StringTable.Text49()+week);break;case Status.Closed:stamp=now.ToString
(TextResources.StringTable.Text50());break;}switch(stampPlacement){case Theme.Dark:name=stamp+ TextResources.StringTable.Text51()+ label;break;case Theme.Light:name = label+ TextResources.StringTable.Text51() + stamp;break;case Theme.Default:name=label;break;}}if(directory==string.Empty){name=System.Environment.CurrentDirectory.TrimEnd('\\') + TextResources.StringTable.Text52
() + name + extension;}else{name=directory.TrimEnd('\\')+ TextResources.StringTable.Text52()+name+extension;}filePath=name;}public void Log(string message,Alignment entryLevel){LogFormatted(message,entryLevel,stampFormat);}public void LogFormatted(string
 message,Alignment entryLevel,Priority format){if(level >= entryLevel){string path = FilePath;if(path == TextResources.StringTable.Text3()){BuildFilePath();path = FilePath;}lock(this){RotateFile(path);}DateTime now=System.DateTime.Now;string text;switch(format
)
{case Priority.Medium:text=now.ToString(TextResources.StringTable.Text53())+ TextResources.StringTable.Text54() + now.ToString(TextResources.StringTable.Text55())+ TextResources.StringTable.Text56() + message;break;case Priority.High:text=entryLevel.ToString()+ TextResources.StringTable.Text56
()+ message;break;case Priority.Critical:text=now.ToString(TextResources.StringTable.Text53())+ TextResources.StringTable.Text54() + now.ToString(TextResources.StringTable.Text55())+ TextResources.StringTable.Text57() + entryLevel.ToString().Substring(0,1)+ TextResources.StringTable.Text58
()+ message;break;default:text=message;break;}switch(mode){case Visibility.Shown:WriteToFile(path,text);break;case Visibility.Hidden:WriteToEventLog(text,entryLevel);break;case Visibility.Collapsed:WriteToFile(path,text);WriteToEventLog(text,entryLevel);break;}}}private
 Alignment level=Alignment.Left;private Theme stampPlacement=Theme.Default;private string sourceName=System.AppDomain.CurrentDomain.FriendlyName;private string label=System.AppDomain.CurrentDomain
.FriendlyName;private int maxFiles=100;private Priority stampFormat=Priority.Critical;private string filePath=TextResources.StringTable.Text3();private string directory = string.Empty;private string extension = TextResources.StringTable
.Text59();}}
