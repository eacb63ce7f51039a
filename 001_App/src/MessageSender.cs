/*
 * Sends a sequence of items over one TCP connection and records each item's outcome back into the
 * sequence. Run opens the connection from the sequence's destination. A SocketException there
 * becomes a notification and a null connection, so the first SendMessage marks its item Queued and
 * returns false, which ends the loop. For a live socket, SendMessage resets the shared State to
 * Idle and sends one frame. OnReceive then feeds bytes to the parser and re-arms the receive until
 * the reply is Complete or a cancel arrives. With acknowledgement on, the sending thread polls
 * that State every 5 ms.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using App;

namespace App{ 
/// <summary>
/// Run sends items one at a time over a single connection, and it stops at the first send that
/// fails or when cancellation is requested. The finally block always disconnects and sets Finished.
/// </summary>
public class MessageSender : Notifier{private IItemSequence items;private bool isConnected;public int attempts;public int currentIndex;public int sentCount;private bool finished;private bool running;internal bool
 IsConnected{get{return isConnected;}set{isConnected=value;}}private byte[] BuildFrame(string text){byte[] payload=SocketConnection.Encoding.GetBytes(text);byte[] frame=new byte[payload.Length+3];
frame[0]=(byte)SocketConnection.ControlChar.StartByte;Array.Copy(payload,0,frame,1,payload.Length);frame[frame.Length-2]=(byte)SocketConnection.ControlChar.Separator;frame[frame.Length-1]=(byte)SocketConnection.ControlChar.EndByte;return
 frame;}internal SocketConnection Connect(EntryRecord settings){try{return new SocketConnection(settings,new LogHandler(LogIfEnabled));}catch(System.Net.Sockets.SocketException ex){Notify(TextResources.StringTable.Text230()+ ex.ErrorCode.ToString()
+ TextResources.StringTable.Text231() + settings.Host() + TextResources.StringTable.Text86() + settings.Port().ToString() + TextResources.StringTable.Text232());LogIfEnabled(ex.Message);return null;}catch(Exception other){throw other;}}private bool
 SendMessage(IItem item,SocketConnection connection){bool result=true;System.DateTime started=System.DateTime.Now;if(connection!=null){connection.State=SocketConnection.ConnectionState.Idle;}if(connection==null||connection.Socket==null){item.Category(Selection.EntryKind.Queued);items.Record(item);result=
false;}else{item.Category(Selection.EntryKind.Active);try{byte[] frame=BuildFrame(item.Message().BuildText());connection.Socket.Send(frame);LogIfEnabled(TextResources.StringTable.Text233()+ item.Message().ToString());connection.Socket.BeginReceive(connection.receiveBuffer,0,connection.receiveBuffer
.Length,System.Net.Sockets.SocketFlags.None,new AsyncCallback(this.OnReceive),connection);item.ReplyText(null);if(connection.Settings.WaitForAck()){LogIfEnabled(TextResources.StringTable.Text234()+ connection.Settings.Timeout()
+ TextResources.StringTable.Text235());System.DateTime deadline=System.DateTime.Now.AddSeconds(connection.Settings.Timeout());while(true){if(System.DateTime
.Now.Ticks>deadline.Ticks){LogIfEnabled(TextResources.StringTable.Text236());throw new System.TimeoutException(TextResources.StringTable.Text236());}if(connection.State == SocketConnection.ConnectionState.Complete){item.ReplyText(connection.ReadMessage().BuildText().ToCharArray()
);item.Category((item.Reply().FindEntry(TextResources.StringTable.Text238(),1).GetChildAt(1).Label()==TextResources.StringTable.Text237())?Selection.EntryKind.Failed:Selection.EntryKind.Passed);item.Duration(new System.TimeSpan(System.DateTime.
Now.Ticks-started.Ticks));if(item.Category() == Selection.EntryKind.Failed && connection.Settings.StopOnFailure()){result=false;}LogIfEnabled(TextResources.StringTable.Text239()+ item.Reply());break;}if(CancelRequested){item.Category(Selection.EntryKind.Blocked);break;}System.Threading.Thread.Sleep
(5);}}else{item.Category(Selection.EntryKind.Ignored);}}catch(System.TimeoutException ex){item.Category(Selection.EntryKind.Skipped);Notify(ex.Message);result=false;}catch(System.IO.IOException ex){item.
Category(Selection.EntryKind.Queued);Notify(TextResources.StringTable.Text240()+ connection.Settings.Host()+ TextResources.StringTable.Text86() + connection.Settings.Port().ToString() + TextResources.StringTable.Text232());LogIfEnabled(ex.Message);result=false;}catch(System.Net.Sockets.SocketException
 ex){item.Category(Selection.EntryKind.Queued);Notify(TextResources.StringTable.Text230()+ ex.ErrorCode.ToString()+ TextResources.StringTable.Text241() + connection.Settings.Host() + TextResources.StringTable.Text86() + connection.Settings.Port().ToString() + TextResources.StringTable.Text232());LogIfEnabled(ex
.Message);result=false;}catch(Exception ex){item.Category(Selection.EntryKind.Queued);Notify(TextResources.StringTable.Text242()+ ex.Message + TextResources.StringTable.Text243());LogIfEnabled(ex.Message);result=false;}items.Record(item);}return result;
}private void OnReceive(System.IAsyncResult asyncResult){try{SocketConnection connection=(SocketConnection)asyncResult.AsyncState;if(connection.Socket==null){return;}int received=connection.Socket.EndReceive(asyncResult);if(received!=0){connection.ProcessBytes(received);if(!CancelRequested&&connection.State!=SocketConnection.ConnectionState.Complete){connection.Socket.BeginReceive
(connection.receiveBuffer,0,connection.receiveBuffer.Length,System.Net.Sockets.SocketFlags.None,new AsyncCallback(this.OnReceive),connection);}}asyncResult.AsyncWaitHandle.WaitOne();}catch(ObjectDisposedException
){LogIfEnabled(TextResources.StringTable.Text244());}catch(System.Net.Sockets.SocketException ex){MessageBox.Show(ex.Message+ TextResources.StringTable.Text245() + ex.ErrorCode.ToString());}}internal
 MessageSender(IItemSequence sequence){items=sequence;}public bool Finished{get{return finished;}set{finished=value;}}public bool Running{get{return running;}set{running=value;}}internal bool CancelRequested
{get{return items.IsCancelled();}}internal void Run(){Finished=false;Running=true;sentCount=0;SocketConnection connection=null;try{connection=Connect(items.Destination());foreach(IItem item in items){currentIndex=item.Index();bool sent=SendMessage(item,connection);sentCount++;if
(!sent || CancelRequested){break;}}return;}catch(Exception ex){System.Console.Out.Write(ex.StackTrace);Notify(TextResources.StringTable.Text242()+ ex.Message + TextResources.StringTable.Text243());return;}finally{Finished=true;Running=false;if(connection!=null
){connection.Disconnect();}}}}}
